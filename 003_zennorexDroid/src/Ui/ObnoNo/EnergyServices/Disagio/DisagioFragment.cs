/*
 * Shows a contract spinner and the payment list of the selected contract, both fed from one
 * DisagioViewModel that is fetched from IDisagioService on every resume and reload. A reload keeps
 * the previously selected contract when an equal one is still present, rebuilds the spinner
 * adapter and hands the model to DisagioAdapter. Choosing a contract in the spinner replaces
 * SelectedContract on that shared model and refreshes the list. Both buttons put the model into
 * IDataTransporterService and open EditDisagioActivity, the calculate button with an extra action.
 * OnCreateFragmentView must run before LoadModel, which writes into the spinner and adapter it
 * creates.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Models.Disagio;
using zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio.Edit;
using LinearLayoutManager = Android.Support.V7.Widget.LinearLayoutManager;
using DependencyService = Xamarin.Forms.DependencyService;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio
{
    public class DisagioFragment : BaseFragment
    {
        IDisagioService service;
        DisagioViewModel model;
        DisagioAdapter adapter;
        Spinner contracts;
        RecyclerView list;

        /// <summary>
        /// Set just before the code itself calls SetSelection, so that the next ItemSelected
        /// callback is skipped once; the handler clears it again.
        /// </summary>
        bool programmaticChange = false;

        public override ScreenName ScreenName => ScreenName.Abschlag;

        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var contentView = inflater.Inflate(Resource.Layout.fragment_disagio, container, false);

            SubTitle = Core.Resources.DisagioResources.Headline;

            var meterNumberText = contentView.FindViewById<StyleTextView>(Resource.Id.coutner_meterNumber_text);
            meterNumberText.Configure(Core.Resources.CounterResources.ContractMeterNumber,
                Core.Theme.Theme.Common.HintText);

            var btnCalculate = contentView.FindViewById<StyleButton>(Resource.Id.calculateDisagio);
            btnCalculate.Configure(Core.Resources.DisagioResources.Calculate, Core.Theme.Theme.Button.Colored);
            btnCalculate.Click += BtnCalculateOnClick;

            var btnManual = contentView.FindViewById<StyleButton>(Resource.Id.manualValues);
            btnManual.Configure(Core.Resources.DisagioResources.Manually, Core.Theme.Theme.Button.Colored);
            btnManual.Click += BtnManualOnClick;

            contracts = contentView.FindViewById<Spinner>(Resource.Id.meter_contracts);
            list = contentView.FindViewById<RecyclerView>(Resource.Id.list);

            contracts.ItemSelected += ContractsOnItemSelected;

            list.SetLayoutManager(new LinearLayoutManager(contentView.Context));

            // Starts without a model, so the list shows no rows until LoadModel assigns one.
            adapter = new DisagioAdapter();
            list.SetAdapter(adapter);

            btnManual.SetAnalyticsValues(ScreenName.Abschlag, ButtonName.zuAbschlagManuellAendern);
            btnCalculate.SetAnalyticsValues(ScreenName.Abschlag, ButtonName.zuAbschlagBerechnen);

            return contentView;
        }

        /// <summary>
        /// Fetches fresh data each time the fragment resumes, including when EditDisagioActivity
        /// closes and this screen is shown again.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            await LoadModel();
        }

        public override async void OnReloadClicked()
        {
            await LoadModel();
        }

        private void ContractsOnItemSelected(object sender, AdapterView.ItemSelectedEventArgs itemSelectedEventArgs)
        {
            // Skips the selection that LoadModel caused, so that restoring the selection neither
            // reassigns the contract nor refreshes the list twice.
            if (programmaticChange)
            {
                programmaticChange = false;
                return;
            }

            // Positions map directly onto model.Contracts because ContractsAdapter lists exactly
            // that collection. For example, picking the second entry selects Contracts[1].
            var newModel = model.Contracts[itemSelectedEventArgs.Position];
            if (newModel.Equals(model.SelectedContract)) return;

            model.SelectedContract = newModel;
            // SelectedContract was changed on the model that the adapter already holds, so the
            // Model setter does not run and the refresh is requested here.
            adapter.NotifyDataSetChanged();
        }

        private async Task LoadModel()
        {
            ShowNonModalLoading(true);

            try
            {
                service = DependencyService.Get<IDisagioService>();

                // The old selection is captured before the model is replaced, so the user's choice
                // survives a reload.
                var selected = model?.SelectedContract;
                model = await service.CreateDisagioViewModel();

                if (selected != null && model.Contracts.Contains(selected))
                {
                    // Equality already holds after Contains; this loop only swaps in the matching
                    // instance from the new list, so that SelectedContract belongs to the current
                    // model.
                    foreach (var contractModel in model.Contracts)
                    {
                        if (selected.Equals(contractModel))
                        {
                            model.SelectedContract = contractModel;
                            break;
                        }
                    }
                }

                // A new spinner adapter is created on every load, because the contract list
                // belongs to the newly fetched model.
                contracts.Adapter = new ContractsAdapter(model.Contracts);

                for (int i = 0; i < model.Contracts.Count; i++)
                {
                    if (model.Contracts[i].Equals(model.SelectedContract))
                    {
                        // The flag is set only when a matching index is found; if no contract
                        // equals SelectedContract, the spinner keeps whatever selection its new
                        // adapter gives it.
                        programmaticChange = true;
                        contracts.SetSelection(i);
                        break;
                    }
                }
                // With zero or one contract there is nothing to choose, so the spinner is
                // disabled.
                contracts.Enabled = model.Contracts.Count > 1;

                // Assigning through the property runs NotifyDataSetChanged in DisagioAdapter.
                adapter.Model = model;
                // The loading indicator is cleared here only on success; each failure is instead
                // mapped to an error type, and only the generic case passes its message on.
                ShowNonModalLoading(false);
            }
            catch (ConnectionException)
            {
                ShowError(ErrorTypes.NetworkError, null);
            }
            catch (AuthenticationException)
            {
                ShowError(ErrorTypes.AuthError, null);
            }
            catch (Exception e)
            {
                ShowError(ErrorTypes.Error, e.Message);
            }
        }

        private void BtnCalculateOnClick(object sender, EventArgs eventArgs)
        {
            var transporterService = DependencyService.Get<IDataTransporterService>();

            // The model is handed over through the shared transporter service rather than in the
            // intent, so EditDisagioActivity receives the same instance.
            transporterService.StoredObject = model;

            var intent = new Intent(Activity, typeof(EditDisagioActivity));
            // The action is what tells EditDisagioActivity to calculate; the manual button opens
            // the activity without any action.
            intent.SetAction(EditDisagioActivity.ACTION_CALCULATE);
            Activity.StartActivity(intent);
        }


        private void BtnManualOnClick(object sender, EventArgs eventArgs)
        {
            var transporterService = DependencyService.Get<IDataTransporterService>();

            transporterService.StoredObject = model;

            Activity.StartActivity(typeof(EditDisagioActivity));
        }

        /// <summary>
        /// Spinner adapter over the contract list. Count is 0 for a null list, an item id is simply
        /// its position, and GetContractItem gives GetContractView typed access to each contract.
        /// </summary>
        public class ContractsAdapter : BaseAdapter
        {
            List<DisagioContractViewModel> contracts;

            public ContractsAdapter(List<DisagioContractViewModel> contracts)
            {
                this.contracts = contracts;
            }

            public override Java.Lang.Object GetItem(int position)
            {
                return null;
            }

            public DisagioContractViewModel GetContractItem(int position)
            {
                return contracts[position];
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            public override int Count
            {
                get
                {
                    if (contracts == null) return 0;

                    return contracts.Count;
                }
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                return GetContractView(position, convertView, parent, false);
            }

            public override View GetDropDownView(int position, View convertView, ViewGroup parent)
            {
                return GetContractView(position, convertView, parent, true);
            }

            /// <summary>
            /// Serves both the closed spinner and its dropdown. Padding, height and icon visibility
            /// are set on every call, because a recycled view may still carry the other mode's
            /// values.
            /// </summary>
            private View GetContractView(int position, View convertView, ViewGroup parent, bool isDropdown)
            {
                if (convertView == null)
                {
                    LayoutInflater inflater = LayoutInflater.From(parent.Context);
                    convertView = inflater.Inflate(Resource.Layout.contract_list_item, parent, false);
                }

                // Only the left padding changes: 50 raw pixels in the dropdown and 0 in the closed
                // spinner; top, right and bottom are kept.
                convertView.SetPadding(isDropdown ? 50 : 0, convertView.PaddingTop, convertView.PaddingRight, convertView.PaddingBottom);

                ViewGroup.LayoutParams lp = convertView.LayoutParameters;
                // Dip values are converted to pixels for the screen density. At density 2.0, a
                // dropdown row becomes 136 px and the closed row 68 px; the cast drops any
                // fraction.
                lp.Height = (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, isDropdown ? 68 : 34, convertView.Resources.DisplayMetrics);
                convertView.LayoutParameters = lp;

                var contract = GetContractItem(position);

                var meterContractGasView = convertView.FindViewById(Resource.Id.meterContractGasView);
                var meterContractElectricityView = convertView.FindViewById(Resource.Id.meterContractElectricityView);
                var meterContractWaterView = convertView.FindViewById(Resource.Id.meterContractWaterView);

                // Each consumption flag drives its own icon independently, so a contract with gas
                // and water shows both icons.
                meterContractGasView.Visibility = contract.hasGasConsumptionType ? ViewStates.Visible : ViewStates.Gone;
                meterContractElectricityView.Visibility = contract.hasEnergyConsumptionType ? ViewStates.Visible : ViewStates.Gone;
                meterContractWaterView.Visibility = contract.hasWaterConsumptionType ? ViewStates.Visible : ViewStates.Gone;

                var contractId = convertView.FindViewById<StyleTextView>(Resource.Id.contract_id);
                contractId.Configure(contract.ContractTitle, Core.Theme.Theme.Common.InputText);

                return convertView;
            }
        }
    }
}
