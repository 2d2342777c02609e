/*
 * Runs the "calculate disagio" step: it shows the selected contract's meter readings in a
 * RecyclerView and, when the user submits, asks the disagio service to calculate a new amount. The
 * DisagioViewModel is taken from the shared IDataTransporterService slot on view creation and
 * again on every resume. The adapter calls back into OnSubmit after switching on its error
 * display. If validation passes and the service call succeeds, the fragment replaces itself with
 * EditDisagioFragment in calculation mode. Every failure is tracked through analytics and shown in
 * an alert sheet.
 */
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidHUD;
using zennorex.Core;
using zennorex.Core.Models.Disagio;
using zennorex.Core.Resources;
using Xamarin.Forms;
using static zennorex.Core.Resources.MoveResources;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio.Edit
{
    /// <summary>
    /// Fragment zum Berechnen der Abschlagshöhe
    /// </summary>
    public class CalculateDisagioFragment : BaseFragment, DisagioCalculateAdapter.IDisagioCalculateAdapterListener
    {
        private Android.Widget.ProgressBar progress;
        private RecyclerView list;

        private DisagioCalculateAdapter adapter;

        private DisagioViewModel model;

        public override ScreenName ScreenName => ScreenName.Abschlag_Berechnen;

        public override Android.Views.View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Android.Views.View view = inflater.Inflate(Resource.Layout.Progress_List, container, false);

            // Ansichten suchen
            progress = view.FindViewById<Android.Widget.ProgressBar>(Resource.Id.Progress);
            // The progress bar and list come from the shared Progress_List layout; this fragment
            // only toggles their visibility.
            list = view.FindViewById<RecyclerView>(Resource.Id.List);

            // RecyclerView einrichten
            var layoutManager = new LinearLayoutManager(view.Context);
            // The adapter gets the same layout manager as the list so that it can scroll to the
            // first invalid reading. It gets this fragment as its submit listener.
            adapter = new DisagioCalculateAdapter(layoutManager, this);
            list.SetLayoutManager(layoutManager);
            list.SetAdapter(adapter);

            return view;
        }

        public override void OnViewCreated(Android.Views.View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Daten laden
            model = (DisagioViewModel)DependencyService.Get<IDataTransporterService>().StoredObject;

            // No asynchronous load happens here; the model is already in the shared store, so the
            // progress bar is hidden and the list shown right away.
            progress.Visibility = ViewStates.Gone;
            list.Visibility = ViewStates.Visible;
            adapter.Model = model.SelectedContract;
        }

        public override void OnResume()
        {
            // The stored model is read again on every resume and handed to the adapter. This
            // rebinds the whole list to whatever object is in the shared slot at that moment.
            base.OnResume();

            // Daten laden
            model = (DisagioViewModel)DependencyService.Get<IDataTransporterService>().StoredObject;
            adapter.Model = model.SelectedContract;
        }

        /// <summary>
        /// This is async void and is called by the adapter's Submit after ShowErrors has been set.
        /// The awaited service call is inside the try, so its failures end up in the catch blocks
        /// below.
        /// </summary>
        public async void OnSubmit()
        {
            // Invalid meter data stops the flow before any network call; only a validation alert
            // is shown.
            if (model.SelectedContract.IsMeterDataValid)
            {
                // Status setzen
                AndHUD.Shared.Show(Activity, LoadingIndicator, maskType: MaskType.Black);

                try
                {
                    // The loading HUD shown before this call is dismissed on every path that
                    // follows: success, error result, and both exception kinds.
                    var result = await DependencyService.Get<IDisagioService>().CalculateBudgetBillingAmountAsync(model.SelectedContract);

                    AndHUD.Shared.Dismiss();

                    // On success the edit fragment replaces this one with fromCalculation true.
                    // Because the transaction disallows the back stack, pressing back does not
                    // return to the calculation step.
                    if (result.Success)
                    {
                        // Zum Ändern wechseln
                        FragmentManager.BeginTransaction()
                                       .DisallowAddToBackStack()
                                       .Replace(Resource.Id.fragment_container, EditDisagioFragment.NewInstance(true), "edit")
                                       .Commit();
                    }
                    else
                    {
                        // Tracking: Fehler
                        DependencyService.Get<IAnalyticsService>().SendProcessFailure(ProcessAction.AbschlagBerechnen, result.ModalMessage.MessageText);

                        // For an unsuccessful result, the server's modal message is both tracked
                        // and shown to the user.
                        AlertSheet.ShowAlertSheet(Activity, StringResources.Error, result.ModalMessage.MessageText);
                    }
                }
                catch (Core.ConnectionException ce)
                {
                    // A ConnectionException's own message is shown to the user, unlike the generic
                    // catch below.
                    AndHUD.Shared.Dismiss();

                    // Tracking: Fehler
                    DependencyService.Get<IAnalyticsService>().SendProcessFailure(ProcessAction.AbschlagBerechnen, ce.Message);

                    AlertSheet.ShowAlertSheet(Activity, StringResources.Error, ce.Message);
                }
                catch (System.Exception ex)
                {
                    // For any other exception, the message goes only to analytics; the user sees
                    // the generic error text.
                    AndHUD.Shared.Dismiss();

                    // Tracking: Fehler
                    DependencyService.Get<IAnalyticsService>().SendProcessFailure(ProcessAction.AbschlagBerechnen, ex.Message);

                    AlertSheet.ShowAlertSheet(Activity, StringResources.Error, StringResources.ExceptionGenericError);
                }
            }
            else
            {
                // Fehlermeldung anzeigen
                AlertSheet.ShowAlertSheet(Activity, StringResources.Error, CounterResources.ValidationErrorWarningSheetText);
            }
        }
    }
}
