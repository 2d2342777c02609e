/*
 * The change-reason input on the disagio edit screen. Bind loads the contract's current reason
 * and, once validation display is on, its error text. Typing writes the text into
 * SelectedContract.ChangeReason and asks the adapter to refresh the sum and submit rows, because
 * the submit icon depends on form validity. An initializing flag keeps the text set in Bind from
 * being written back.
 */
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using zennorex.Core.Models.Disagio;
using zennorex.Core.Resources;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio.Edit
{
    /// <summary>
    /// Container zum Anzeigen für den Grund der Abschlagsänderung
    /// </summary>
    public class ItemReason : RecyclerView.ViewHolder
    {
        private readonly TextInputLayout reasonTIL;
        private readonly StyleEditText reason;
        private readonly DisagioEditAdapter adapter;

        private DisagioViewModel model;
        private bool initializing;

        /// <summary>
        /// Erzeugt ein neues <see cref="ItemReason"/>
        /// </summary>
        public ItemReason(View itemView, DisagioEditAdapter adapter) : base(itemView)
        {
            this.adapter = adapter;

            // Ansichten suchen
            reasonTIL = (TextInputLayout) itemView;
            // The row's root view is itself the TextInputLayout; only the edit text inside it is
            // looked up.
            reason = itemView.FindViewById<StyleEditText>(Resource.Id.Input);

            // Konfigurieren
            reasonTIL.Hint = DisagioResources.ChangeReason;

            // Listener einrichten
            reason.TextChanged += ReasonOnTextChanged;
        }

        private void ReasonOnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            // This ignores the TextChanged event raised when Bind sets the text.
            if (initializing)
                return;

            if (model != null && model.SelectedContract != null)
            {
                // Every keystroke replaces ChangeReason with the full current text.
                model.SelectedContract.ChangeReason = textChangedEventArgs.Text.ToString();

                // Summe aktualisieren
                adapter.UpdateSum();
            }
        }

        public void Bind(DisagioViewModel model, bool showValidation)
        {
            this.model = model;

            initializing = true;

            reason.Text = model.SelectedContract.ChangeReason;
            // The reason error appears only after Submit has switched on validation; before that,
            // any error is cleared with null.
            reasonTIL.Error = showValidation ? model.SelectedContract.ChangeReasonValid : (string)null;

            initializing = false;
        }
    }
}
