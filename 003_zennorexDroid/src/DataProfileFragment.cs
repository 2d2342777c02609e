/*
 * Shows the signed-in customer's profile: personal data, customer number, address and one row per
 * contract, with an icon for each consumption type the contract has. OnCreateFragmentView inflates
 * and styles the layout, keeps the views that change in fields, and wires three buttons that open
 * other activities. Each resume and each reload click runs LoadModel, which fetches the customer,
 * then the contracts, then each contract's meter data through the Xamarin.Forms dependency
 * service. Only once every fetch has succeeded does LoadModel build a CustomerViewModel into cvm
 * and call DisplayData, which writes it into those views. Connection, authentication and other
 * failures each map to their own error type in ShowError.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using zennorex.Core;

namespace zennorex.Droid
{
    public class DataProfileFragment : BaseFragment
    {
        /// <summary>
        /// Assigned only at the end of a fully successful LoadModel; DisplayData reads it, so
        /// DisplayData must not run before the first successful load.
        /// </summary>
        CustomerViewModel cvm;

		/// <summary>
		/// Found once in OnCreateFragmentView and filled later by DisplayData, so the view must
		/// exist before any load completes.
		/// </summary>
		StyleTextView profileData;
		StyleTextView Adress;
		StyleTextView CustomerNumber;
		LinearLayout ContractsContainer;

		Android.Views.View root;

        public override ScreenName ScreenName
        {
            get { return ScreenName.Datenprofil; }
        }

        /// <summary>
        /// The data is fetched again on every resume, so coming back to this screen, for example
        /// from the edit screen that buttonChangeData opens, shows the current server state.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            this.ShowNonModalLoading(true);

            this.LoadModel();
        }

        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            root = inflater.Inflate(Resource.Layout.user_profile, container, false);

            // Lets this fragment take part in the host activity's options menu.
            SetHasOptionsMenu(true);

            var privateDataLabel = (StyleTextView)root.FindViewById(Resource.Id.privateInformationsLabel);
            profileData = (StyleTextView)root.FindViewById(Resource.Id.customerPersonalDataContainer);
            var contractSummaryLabel = (StyleTextView)root.FindViewById(Resource.Id.contractSummaryLabel);
            var customerNumberLabel = (StyleTextView)root.FindViewById(Resource.Id.customerNumberLabel);
            CustomerNumber = (StyleTextView)root.FindViewById(Resource.Id.customerNumber);
            var contractNumberLabel = (StyleTextView)root.FindViewById(Resource.Id.contractNumberLabel);
            ContractsContainer = root.FindViewById<LinearLayout>(Resource.Id.contractsContainer);
            var addressLabel = (StyleTextView)root.FindViewById(Resource.Id.addressLabel);
            Adress = (StyleTextView)root.FindViewById(Resource.Id.address);
            var changeAdressLabel = (StyleTextView)root.FindViewById(Resource.Id.changeAdressText);
            var reportMoveButton = root.FindViewById<StyleButton>(Resource.Id.report_move_button);
            var paymentDataLabel = (StyleTextView)root.FindViewById(Resource.Id.paymentInformationsLabel);
            var changePaymentLabel = (StyleTextView)root.FindViewById(Resource.Id.changePaymentText);
            var contactServiceButton = root.FindViewById<StyleButton>(Resource.Id.contact_service_button);
            var buttonChangeData = root.FindViewById<StyleButton>(Resource.Id.meinewe_change_button);

            reportMoveButton.Configure(Core.Resources.ProfileResources.ReportMove, Core.Theme.Theme.Button.Colored);
            contactServiceButton.Configure(Core.Resources.ProfileResources.ContactService, Core.Theme.Theme.Button.Colored);
            buttonChangeData.Configure(Core.Resources.ProfileResources.Edit, Core.Theme.Theme.Button.Colored);

            reportMoveButton.SetAnalyticsValues(ScreenName.Datenprofil, ButtonName.ZuUmzug);
            contactServiceButton.SetAnalyticsValues(ScreenName.Datenprofil, ButtonName.ZuService);
            // The edit button reports the Datenprofil_Anpassen screen name, while the other two
            // buttons report Datenprofil.
            buttonChangeData.SetAnalyticsValues(ScreenName.Datenprofil_Anpassen, ButtonName.Bearbeiten);

            SubTitle = Core.Resources.ProfileResources.Title;
            privateDataLabel.Configure(Core.Resources.ProfileResources.PrivateData, Core.Theme.Theme.Profile.Headline);
            profileData.ApplyStyle(Core.Theme.Theme.Profile.Text);
            contractSummaryLabel.Configure(Core.Resources.ProfileResources.ContractSummary, Core.Theme.Theme.Profile.Headline);
            customerNumberLabel.Configure(Core.Resources.ProfileResources.CustomerNumber, Core.Theme.Theme.Profile.Text);
			CustomerNumber.ApplyStyle(Core.Theme.Theme.Profile.Text);
            contractNumberLabel.Configure(Core.Resources.ProfileResources.ContractNumber, Core.Theme.Theme.Profile.Text);
            addressLabel.Configure(Core.Resources.ProfileResources.Adress, Core.Theme.Theme.Profile.Headline);
			Adress.ApplyStyle(Core.Theme.Theme.Profile.Text);
            changeAdressLabel.Configure(Core.Resources.ProfileResources.ChangeAdressText, Core.Theme.Theme.Profile.Text);
            paymentDataLabel.Configure(Core.Resources.ProfileResources.PaymentData, Core.Theme.Theme.Profile.Headline);
            changePaymentLabel.Configure(Core.Resources.ProfileResources.ChangePaymentText, Core.Theme.Theme.Profile.Text);
         
            // Opens EnergyServicesActivity with the action_move id as its target section.
            reportMoveButton.Click += (sender, args) =>
            {
                Intent intent = EnergyServicesActivity.NewIntent(this.Activity, Resource.Id.action_move, false);
                StartActivity(intent);
            };

            contactServiceButton.Click += (sender, args) =>
            {
                Context.StartActivity(typeof(Contact.ObnoNoContactActivity));
            };

            buttonChangeData.Click += (sender, args) =>
            {
                 Context.StartActivity(typeof(Ui.ObnoNo.EnergyServices.Profile.ChangeProfileDataActivity));
            };

            return root;
        }

        public override void OnReloadClicked()
        {
            this.LoadModel();
        }

        /// <summary>
        /// The method is async void, so no caller can observe its exceptions; every failure must be
        /// caught here. The awaits run one after another: with 2 contracts there are 1 customer
        /// call, 1 contracts call and 2 meter calls, 4 in total.
        /// </summary>
        private async void LoadModel()
        {
			ShowNonModalLoading(true);

			try
			{
				Customer customer = await Xamarin.Forms.DependencyService.Get<ICustomerService>().GetCustomerAsync();
				var contractList = await Xamarin.Forms.DependencyService.Get<IContractsService>().LoadContractsDataAsync();
				var cvmList = new List<ContractViewModel>();

				foreach (var c in contractList)
				{
					ContractViewModel model = ContractViewModel.FromContract(c);

					// Each contract's meter data is awaited before the next contract is started,
					// so the load time grows with the number of contracts.
					Meter meter = await Xamarin.Forms.DependencyService.Get<IMeterService>().LoadMeterDataAsync(c.Contract_ID);
					var mdvmList = new List<MeterDataViewModel>();

					// If meter or its MeterData were null, the resulting NullReferenceException
					// would land in the general catch below.
					foreach (var m in meter.MeterData)
					{
						mdvmList.Add(MeterDataViewModel.FromMeterData(m));
					}

					model.MeterData = mdvmList;
					cvmList.Add(model);
				}

				// The model is replaced only after every fetch has succeeded, so a failed reload
				// leaves the previously displayed data in place.
				cvm = new CustomerViewModel();
				cvm.customer = customer;
				cvm.Contracts = cvmList;

				DisplayData();
				// The indicator is cleared here only on success; on failure the catches call
				// ShowError instead.
				ShowNonModalLoading(false);

            }
			catch (ConnectionException)
			{
				// The catch order matters: the two specific exception types must come before
				// Exception, or they would never reach their own error type.
				ShowError(BaseFragment.ErrorTypes.NetworkError, null);
			}
			catch (AuthenticationException)
			{
			  ShowError(BaseFragment.ErrorTypes.AuthError, null);
			}
			catch (Exception ex)
			{
			  // Any other failure shows its exception message to the user.
			  ShowError(BaseFragment.ErrorTypes.Error, ex.Message);
			}
        }

		private void DisplayData()
		{
			profileData.Text = cvm.PersonalData;
			CustomerNumber.Text = cvm.customer.customer_Id;

			// Create Contract items
			LayoutInflater inflater = LayoutInflater.From(ContractsContainer.Context);
			// Clearing first keeps repeated loads, one per resume, from stacking duplicate
			// contract rows.
			ContractsContainer.RemoveAllViews();

			foreach (var c in cvm.Contracts)
			{
				ContractsContainer.AddView(CreateContractView(inflater, c));
			}

			Adress.Text = cvm.AddressData;
		}

        /// <summary>
        /// The row is inflated against ContractsContainer for its layout parameters but not
        /// attached; DisplayData adds it. The icons are only ever switched to visible here, so
        /// their starting state comes from the freshly inflated layout.
        /// </summary>
        private View CreateContractView(LayoutInflater inflater, ContractViewModel contractViewModel)
        {
            View contract = inflater.Inflate(Resource.Layout.EnergyServicesTab_ProfileData_contract, ContractsContainer, false);

            StyleTextView number = (StyleTextView)contract.FindViewById(Resource.Id.contractNumberValueLabel);
            number.ApplyStyle(Core.Theme.Theme.Profile.Text);
            ImageView power = (ImageView)contract.FindViewById(Resource.Id.contract_power);
            ImageView water = (ImageView)contract.FindViewById(Resource.Id.contract_water);
            ImageView gas = (ImageView)contract.FindViewById(Resource.Id.contract_gas);

            number.Text = contractViewModel.Contract_Id;

            if (contractViewModel.hasEnergyConsumptionType)
            {
                power.Visibility = ViewStates.Visible;
            }

            if (contractViewModel.hasGasConsumptionType)
            {
                gas.Visibility = ViewStates.Visible;
            }

            if (contractViewModel.hasWaterConsumptionType)
            {
                water.Visibility = ViewStates.Visible;
            }

            return contract;
        }
	}
}
