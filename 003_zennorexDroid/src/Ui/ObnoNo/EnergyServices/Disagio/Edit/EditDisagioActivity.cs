/*
 * Hosts the disagio workflow in a card activity. The intent action decides whether the calculation
 * step or the direct edit step is shown first. The left X button reports a cancel for the matching
 * process and closes the activity. Finish clears the shared IDataTransporterService slot that both
 * fragments read their DisagioViewModel from.
 */
using Android.App;
using Android.OS;
using zennorex.Core;
using zennorex.Core.Resources;
using Xamarin.Forms;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio.Edit
{
    [Activity(Theme = "@style/CardActivity")]
    public class EditDisagioActivity : BaseCardActivity
    {
        #region Fields

        /// <summary>
        /// These are the intent action strings that the starting code sets and OnCreate switches
        /// on.
        /// </summary>
        public const string ACTION_EDIT = "edit";
        public const string ACTION_CALCULATE = "calculate";

        #endregion

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // X-Button links
            SetLeftAction(Resource.Drawable.icon_cancel, CancelAction);

            // Every action other than ACTION_CALCULATE, including ACTION_EDIT and a null action,
            // opens the edit fragment without calculation mode.
            switch (Intent.Action)
            {
                case ACTION_CALCULATE:
                    // Berechnung des Abschlages
                    Title = DisagioResources.CalculateDisagio;
                    SetFragment(new CalculateDisagioFragment());
                    break;

                default:
                    // Anderung des Abschlages
                    Title = DisagioResources.ChangeDisagio;
                    SetFragment(EditDisagioFragment.NewInstance(false));
                    break;
            }
        }

        #region Finalizing / Cancel

        /// <summary>
        /// The cancel is tracked as a calculation or an edit, based on the intent action the
        /// activity was started with.
        /// </summary>
        private void CancelAction()
        {
            DependencyService.Get<IAnalyticsService>().SendProcessCancel(Intent.Action == ACTION_CALCULATE 
                                                                            ? ProcessAction.AbschlagBerechnen 
                                                                            : ProcessAction.AbschlagAendern);
            Finish();
        }

        /// <summary>
        /// Each finish, through any path, clears the shared StoredObject, so a later visit cannot
        /// pick up the old view model.
        /// </summary>
        public override void Finish()
        {
            // Tracking: Vorgang abgebrochen
            DependencyService.Get<IAnalyticsService>().SendProcessCancel(ProcessAction.AbschlagAendern);

            // Daten löschen
            DependencyService.Get<IDataTransporterService>().StoredObject = null;

            base.Finish();
        }

        #endregion
    }
}
