/*
 * Screen for entering meter readings: a spinner picks the contract, and a RecyclerView driven by
 * CounterAdapter shows its readings. LoadModel runs on every resume and on reload. It fetches the
 * model from ICounterService, restores the expanded section, fills the spinner and hands the model
 * to the adapter; its failures go to BaseFragment's error panel. When the adapter's submit row
 * fires, Submit pushes the model to the service, checks its validity and sends the selected
 * contract's readings. On success it shows CounterSuccessFragment and discards the model. The
 * service field is assigned in LoadModel, so the selection handler and Submit depend on a load
 * having run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidHUD;
using zennorex.Core;
using zennorex.Core.Resources;
using Xamarin.Forms;
using Fragment = Android.App.Fragment;
using View = Android.Views.View;
using Theme = zennorex.Core.Theme;

namespace zennorex.Droid
{
	public class CounterFragment : BaseFragment, CounterAdapter.ICounterAdapterListener
	{
		Spinner contracts;
		Android.Support.V7.Widget.RecyclerView list;

		ICounterService service;
		CounterDataModel model;
		CounterAdapter adapter;

		/// <summary>
		/// Expanded section to restore at the next load, or -1 for none; set from the instance state
		/// or from the model a reload replaces.
		/// </summary>
		int section = -1;

		public override ScreenName ScreenName => ScreenName.Zählerstand;

		public override View OnCreateFragmentView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View v = inflater.Inflate (Resource.Layout.CounterFragment, container, false);

			contracts = v.FindViewById<Spinner> (Resource.Id.contracts);
			list = (Android.Support.V7.Widget.RecyclerView) v.FindViewById (Resource.Id.list);

			// The handler returns early when the picked contract is already selected, leaving
			// error display unchanged.
			contracts.ItemSelected += ContractsOnItemSelected;

			SubTitle = CounterResources.Title;

			StyleTextView moveUnterzahlung = v.FindViewById<StyleTextView> (Resource.Id.moveUnterzahlung);
			moveUnterzahlung.Configure (CounterResources.ContractMeterNumber, Theme.Theme.Common.HintText);

			Android.Support.V7.Widget.LinearLayoutManager linearLayoutManager = new Android.Support.V7.Widget.LinearLayoutManager (v.Context);
			list.SetLayoutManager(linearLayoutManager);
			// The fragment is the adapter's listener, so the submit row ends up in Submit below.
			adapter = new CounterAdapter(linearLayoutManager, this);
			list.SetAdapter(adapter);

			return v;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			if (savedInstanceState != null)
			{
				// Restores the section saved in OnSaveInstanceState; LoadModel applies it once and
				// resets it to -1.
				section = savedInstanceState.GetInt("ExpandedSection");
			}
		}

		void ContractsOnItemSelected (object sender, AdapterView.ItemSelectedEventArgs itemSelectedEventArgs)
		{
			// Spinner positions match model.Contracts indexes because ContractsAdapter is built
			// from that same list.
			ContractViewModel selected = model.Contracts [itemSelectedEventArgs.Position];
			if (selected.Contract_Id.Equals (model.SelectedContractId)) {
				return;
			}

			model.SelectedContractId = selected.Contract_Id;
			// Writes the new selection back to the service, then hides errors and re-binds every
			// row for the new contract.
			service.UpdateCounterDataModel(model);
			adapter.ShowErrors = false;
			adapter.NotifyDataSetChanged();
		}

		public override async void OnResume ()
		{
			base.OnResume ();
			// As an async void override, the load finishes after OnResume returns; its exceptions
			// are handled inside LoadModel.
			await LoadModel ();
		}

		public override void OnSaveInstanceState (Bundle outState)
		{
			base.OnSaveInstanceState (outState);
			try
			{
				// A null model or selected contract throws here and is caught, so no section is
				// saved.
				outState.PutInt("ExpandedSection", model.SelectedContract.GetSectionExpanded());
			}
			catch (NullReferenceException e)
			{
				//It's okay.
			}
		}

		public override async void OnReloadClicked()
		{
			await LoadModel();
		}

		protected async Task LoadModel()
		{
			ShowNonModalLoading(true);

			try
			{
				service = DependencyService.Get<ICounterService>();
				// Auswählen des erweiterten Intervalls wieder übernehmen.
				if (model != null && model.SelectedContract != null && section == -1)
				{
					// The old model's expanded section is kept only when none came from saved
					// state, so the saved value wins.
					section = model.SelectedContract.GetSectionExpanded();
				}
				// Replaces the model; the section captured above is reapplied to the new one.
				model = await service.CreateOrGetCounterDataModel ();

				if (model.SelectedContract != null && section > -1)
				{
					model.SelectedContract.SetSectionExpanded(section, true);
				}
				// Reset so a later reload reads the section from the model again instead of
				// reusing this value.
				section = -1;

				contracts.Adapter = new ContractsAdapter (model.Contracts);
				for (int i = 0; i < model.Contracts.Count; i++) {
					if (model.Contracts [i].Contract_Id.Equals (model.SelectedContractId)) {
						// Selects the spinner row whose contract id equals the model's selected
						// id; with no match the spinner keeps its default row.
						contracts.SetSelection (i);
						break;
					}
				}
				// With a single contract the spinner is shown but disabled.
				contracts.Enabled = model.Contracts.Count > 1;

				adapter.Model = model;
				// Acts only when ShowErrors was set by an earlier submit on this adapter.
				adapter.JumpToFirstError();

				ShowNonModalLoading(false);
			}
			catch (ConnectionException e)
			{
				// Connection and authentication failures get their own panels with fixed texts;
				// any other exception shows its message with the contact button.
				ShowError(ErrorTypes.NetworkError);
			}
			catch (AuthenticationException e)
			{
				ShowError(ErrorTypes.AuthError);
			}
			catch (Exception e)
			{
				ShowError(ErrorTypes.Error, e.Message);
			}
		}

		/// <summary>
		/// Spinner adapter over the model's contract list. GetItem returns null, so rows are read
		/// through GetContractItem.
		/// </summary>
		public class ContractsAdapter : BaseAdapter
		{
			private List<ContractViewModel> contracts;

			public ContractsAdapter (List<ContractViewModel> contracts)
			{
				this.contracts = contracts;
			}

			public override Java.Lang.Object GetItem (int position)
			{
				return null;
			}

			public ContractViewModel GetContractItem (int position)
			{
				return contracts[position];
			}

			public override long GetItemId (int position)
			{
				return position;
			}

			public override View GetView (int position, View convertView, ViewGroup parent)
			{
				return GetContractView (position, convertView, parent, false);
			}

			public override View GetDropDownView (int position, View convertView, ViewGroup parent)
			{
				return GetContractView (position, convertView, parent, true);
			}

			public override int Count
			{
				get
				{
					if (contracts == null)
					{
						return 0;
					}
					return contracts.Count;
				}
			}
				
			View GetContractView (int position, View convertView, ViewGroup parent, bool isDropdown)
			{
				if (convertView == null)
				{
					convertView = LayoutInflater.From (parent.Context).Inflate (Resource.Layout.ContractMoveSpinnerItem, parent, false);
				}
				// Drop-down rows are indented by 50 px and are twice as tall, at 68 dp against 34
				// dp. Padding and height are set on every call, including for recycled views.
				convertView.SetPadding(isDropdown ? 50 : 0, convertView.PaddingTop, convertView.PaddingRight, convertView.PaddingBottom);
				ViewGroup.LayoutParams convertLayoutParams = convertView.LayoutParameters;
				// Example: at a display density of 2.0, 34 dp becomes 68 px and 68 dp becomes 136
				// px.
				var heightInPx = (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, isDropdown ? 68 : 34, convertView.Resources.DisplayMetrics);
				// set the height
				convertLayoutParams.Height = heightInPx;
				convertView.LayoutParameters = convertLayoutParams;

				ContractViewModel contract = GetContractItem (position);
				// Each consumption-type icon is shown only when the contract has that type.
				convertView.FindViewById (Resource.Id.moveGas).Visibility = contract.hasGasConsumptionType ? ViewStates.Visible : ViewStates.Gone;
				convertView.FindViewById (Resource.Id.moveStrom).Visibility = contract.hasEnergyConsumptionType ? ViewStates.Visible : ViewStates.Gone;
				convertView.FindViewById (Resource.Id.moveWasser).Visibility = contract.hasWaterConsumptionType ? ViewStates.Visible : ViewStates.Gone;
				((StyleTextView) convertView.FindViewById (Resource.Id.contractId))
					.Configure(contract.ContractTitle, Theme.Theme.Common.InputText);
				
				return convertView;
			}
		}
			
		public async void Submit()
		{
			// Pushes the edited model to the service before isValid is checked.
			service.UpdateCounterDataModel (model);
			if (model.isValid)
			{
				// A blocking HUD covers the send; each path below dismisses it before showing its
				// result.
				AndHUD.Shared.Show(Activity, MoveResources.LoadingIndicator);

				try
				{
					ServiceResult<bool> result = await service.ChangeMeterDataAsync (model.SelectedContract);
					AndHUD.Shared.Dismiss();
					if (result.Success)
					{
						Fragment fragment = CounterSuccessFragment.NewInstance(model.SelectedContract.Contract_Id);
						// The success screen goes on the back stack, so going back returns here
						// and OnResume loads again.
						FragmentManager.BeginTransaction ()
						               .AddToBackStack ("success")
						               .Replace (Resource.Id.content, fragment)
						               .Commit ();
						// The sent model is deleted in the service and dropped here and in the
						// adapter, so the list empties and the next LoadModel obtains a new one.
						service.DeleteCounterDataModel (model);
						model = null;
						adapter.Model = null;
					}
					else
					{
						// A rejected send is reported to analytics with the server's message text
						// and shown in an alert.
						DependencyService.Get<IAnalyticsService>().SendProcessFailure(ProcessAction.ZaehlerstandAnpassen, result.ModalMessage.MessageText);
						AlertSheet.ShowAlertSheet (Activity, StringResources.Error, CounterResources.ChangeMeterDataFailed + " " + result.ModalMessage.MessageText, false);
					}
				}
				catch (ConnectionException e)
				{
					AndHUD.Shared.Dismiss ();
					AlertSheet.ShowAlertSheet (Activity, StringResources.Error, e.Message, false);
				}
				catch
				{
					// Any other failure shows the generic error text instead of the exception
					// message.
					AndHUD.Shared.Dismiss ();
					AlertSheet.ShowAlertSheet (Activity, StringResources.Error, StringResources.ExceptionGenericError, false);
				}
			}
			else
			{
				// Invalid input is not sent; ShowErrors, already set by the adapter, marks the
				// fields.
				AlertSheet.ShowAlertSheet (Activity, StringResources.Error, CounterResources.ValidationErrorWarningSheetText, false);
			}
		}
	}
}
