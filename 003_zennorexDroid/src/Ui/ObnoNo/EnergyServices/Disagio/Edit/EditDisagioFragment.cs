/*
 * Runs the step where the user edits the disagio amounts and submits them. NewInstance records in
 * the fragment arguments whether the screen follows a calculation. That flag configures the
 * adapter and chooses which process is reported to analytics. The DisagioViewModel is taken from
 * the shared IDataTransporterService slot when the view is created. The adapter calls OnSubmit
 * only after its own form validation passes. A successful change clears the shared slot, finishes
 * the activity and shows a success sheet. Failures are tracked and shown in an alert sheet.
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

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio.Edit
{
    /// <summary>
    /// Fragment zum Ändern der Abschlagshöhe
    /// </summary>
    public class EditDisagioFragment : BaseFragment, DisagioEditAdapter.IDisagioEditAdapterListener
    {
        /// <summary>
        /// This is the argument key for the from-calculation flag. It is read both when the adapter
        /// is built and when analytics events are sent.
        /// </summary>
        public const string EXTRA_FROM_CALCULATION = "extra_calculation";

        private Android.Widget.ProgressBar progress;
        private RecyclerView list;

        private DisagioEditAdapter adapter;

        private DisagioViewModel model;

        public override ScreenName ScreenName => ScreenName.Abschlag_Anpassen;

        /// <summary>
        /// Erzeugt eine neue Instanz des EditDisagioFragments
        /// </summary>
        /// <param name="fromCalculation">Kommt aus der Berechnung</param>
        /// <returns>Neue Instanz</returns>
        public static EditDisagioFragment NewInstance(bool fromCalculation)
        {
            // The flag travels in Arguments rather than a field, so it survives the fragment being
            // recreated by the system.
            var fragment = new EditDisagioFragment();
            var arguments = new Bundle();
            arguments.PutBoolean(EXTRA_FROM_CALCULATION, fromCalculation);

            fragment.Arguments = arguments;

            return fragment;
        }

        public override Android.Views.View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Android.Views.View view = inflater.Inflate(Resource.Layout.Progress_List, container, false);

            // Ansichten suchen
            progress = view.FindViewById<Android.Widget.ProgressBar>(Resource.Id.Progress);
            list = view.FindViewById<RecyclerView>(Resource.Id.List);

            // RecyclerView einrichten
            adapter = new DisagioEditAdapter(this, Arguments.GetBoolean(EXTRA_FROM_CALCULATION, false));
            // The adapter created just above gets the calculation flag from Arguments, defaulting
            // to false when the key is absent.
            list.SetLayoutManager(new LinearLayoutManager(view.Context));
            list.SetAdapter(adapter);

            return view;
        }

        public override void OnViewCreated(Android.Views.View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Daten laden
            model = (DisagioViewModel) DependencyService.Get<IDataTransporterService>().StoredObject;

            // The model is already in the shared store, so the progress bar is hidden at once and
            // the whole view model is handed to the adapter.
            progress.Visibility = ViewStates.Gone;
            list.Visibility = ViewStates.Visible;
            adapter.Model = model;
        }

        /// <summary>
        /// This is async void and is reached only through the adapter's Submit when
        /// IsEditDisagioFormValid holds. It sends the selected contract's changed amounts and
        /// reason.
        /// </summary>
        public async void OnSubmit()
        {
            // Status setzen
            AndHUD.Shared.Show(Activity, MoveResources.LoadingIndicator, maskType: MaskType.Black);

            try
            {
                // The loading HUD is dismissed on each path after this await, before any sheet is
                // shown.
                var result = await DependencyService.Get<IDisagioService>().ChangeBudgetBillingAmountAsync(model.SelectedContract);

                AndHUD.Shared.Dismiss();

                // On success, the event is tracked as a calculation or an edit according to the
                // argument flag. The shared data is then cleared before the activity is finished.
                if (result.Success)
                {
                    // Tracking: Erfolgreich
                    DependencyService.Get<IAnalyticsService>().SendProcessSuccess(Arguments.GetBoolean(EXTRA_FROM_CALCULATION)
                                                                                    ? ProcessAction.AbschlagBerechnen
                                                                                    : ProcessAction.AbschlagAendern);

                    // Daten löschen
                    DependencyService.Get<IDataTransporterService>().StoredObject = null;

                    // Aktivity beenden
                    Activity.Finish();

                    // Erfolgs-Toast anzeigen
                    AlertSheet.ShowInfoSheet(Activity, DisagioResources.SubmitSuccessHeader, DisagioResources.SubmitSuccessBody);
                }
                else
                {
                    // Tracking: Fehler
                    DependencyService.Get<IAnalyticsService>().SendProcessFailure(Arguments.GetBoolean(EXTRA_FROM_CALCULATION)
                                                                                    ? ProcessAction.AbschlagBerechnen
                                                                                    : ProcessAction.AbschlagAendern, result.ModalMessage.MessageText);

                    // For an unsuccessful result, the server's message is shown under the
                    // submit-error header.
                    AlertSheet.ShowAlertSheet(Activity, Core.Resources.DisagioResources.SubmitErrorHeader, result.ModalMessage.MessageText);
                }
            }
            catch (Core.ConnectionException ce)
            {
                // A ConnectionException's message is shown directly to the user.
                AndHUD.Shared.Dismiss();

                // Tracking: Fehler
                DependencyService.Get<IAnalyticsService>().SendProcessFailure(ProcessAction.AbschlagAendern, ce.Message);

                AlertSheet.ShowAlertSheet(Activity, StringResources.Error, ce.Message);
            }
            catch (System.Exception ex)
            {
                // For any other exception, the user sees only the generic error text; the
                // exception message goes to analytics.
                AndHUD.Shared.Dismiss();

                // Tracking: Fehler
                DependencyService.Get<IAnalyticsService>().SendProcessFailure(ProcessAction.AbschlagAendern, ex.Message);

                AlertSheet.ShowAlertSheet(Activity, StringResources.Error, StringResources.ExceptionGenericError);
            }
        }
    }
}
