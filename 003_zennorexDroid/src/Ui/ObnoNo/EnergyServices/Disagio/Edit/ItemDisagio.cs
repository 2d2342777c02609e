/*
 * A RecyclerView row on the edit screen showing one payment's current amount next to an editable
 * new amount. In sum mode it shows the contract's current and new totals instead. Bind fills the
 * fields and records which model and payment index the row belongs to. The text-change handler
 * writes parsed input back into that payment's NewAmount, asks the adapter to refresh the sum and
 * submit rows, and shows the payment's validation error. An initializing flag keeps text set by
 * Bind from being treated as user input.
 */
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Extensions;
using zennorex.Core.Models.Disagio;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using static zennorex.Core.Components.Counter;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio.Edit
{
    /// <summary>
    /// Container zum Anzeigen eines Abschlagsbetrag
    /// </summary>
    public class ItemDisagio : RecyclerView.ViewHolder
    {
        /// <summary>
        /// The adapter is kept so that edits can trigger UpdateSum on the sum and submit rows.
        /// </summary>
        private readonly DisagioEditAdapter adapter;

        private readonly TextInputLayout currentTIL;
        private readonly TextInputLayout changedTIL;
        private readonly StyleEditText current;
        private readonly StyleEditText changed;
        private readonly StyleTextView headline;
        private readonly ImageView icon;

        /// <summary>
        /// Bind sets these so the text handler knows which payment a recycled holder currently
        /// edits.
        /// </summary>
        private DisagioViewModel model;
        private int paymentPosition;
        private bool sum;

        /// <summary>
        /// This is true only while Bind runs, so the TextChanged events caused by setting Text
        /// there are ignored.
        /// </summary>
        private bool initializing;

        /// <summary>
        /// Erzeugt ein neues <see cref="ItemDisagio"/>
        /// </summary>
        /// <param name="itemView">Ansicht</param>
        /// <param name="adapter">Adapter</param>
        /// <param name="sum">Summe anzeigen</param>
        public ItemDisagio(View itemView, DisagioEditAdapter adapter, bool sum) : base(itemView)
        {
            // The TextChanged handler is subscribed once here, so rebinding a recycled holder
            // never adds a second handler.
            this.adapter = adapter;
            this.sum = sum;

            // Ansichten suchen
            currentTIL = itemView.FindViewById<TextInputLayout>(Resource.Id.CurrentTIL);
            current = itemView.FindViewById<StyleEditText>(Resource.Id.Current);
            changedTIL = itemView.FindViewById<TextInputLayout>(Resource.Id.ChangedTIL);
            changed = itemView.FindViewById<StyleEditText>(Resource.Id.Changed);
            headline = itemView.FindViewById<StyleTextView>(Resource.Id.Headline);
            icon = itemView.FindViewById<ImageView>(Resource.Id.Icon);

            // Styles setzen
            headline.ApplyStyle(Theme.Counter.SectionText);

            // Texte
            currentTIL.Hint = DisagioResources.CurrentDisagio;

            // Event
            changed.TextChanged += ChangedOnTextChanged;
        }

        /// <summary>
        /// This is the path by which user input reaches the model: parse the text, store it,
        /// refresh dependent rows, then show validation.
        /// </summary>
        private void ChangedOnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            // Programmatic text changes are skipped, as are changes before the first Bind or when
            // no contract is selected.
            if (initializing || model == null || model.SelectedContract == null)
                return;

            var payment = model.SelectedContract.Payments[paymentPosition];

            // decimal.TryParse uses the current culture's number format. Text that does not parse,
            // including an empty field, is not an error here.
            if (decimal.TryParse(textChangedEventArgs.Text.ToString(), out decimal result))
            {
                payment.NewAmount = result;
            }
            else
            {
                // -1 marks "no valid entry". Bind later shows it as an empty field, because only
                // NewAmount > -1 is displayed.
                payment.NewAmount = -1;
            }

            // Summe aktualisieren
            adapter.UpdateSum();

            // The error text comes from the payment's own NewAmountValid, so it is recomputed
            // after every keystroke.
            changedTIL.Error = payment.NewAmountValid;
        }

        /// <summary>
        /// Daten an die Ansicht binden
        /// </summary>
        /// <param name="model"></param>
        /// <param name="paymentPosition"></param>
        /// <param name="calculated"></param>
        public void Bind(DisagioViewModel model, int paymentPosition, bool calculated)
        {
            // Every assignment to the fields between here and the reset at the end must stay
            // inside the initializing window, or it will be written back to the model.
            initializing = true;

            // Je nach Konfiguration die Texte für die Überschriften anpassen
            if (sum)
            {
                // The sum row uses sum captions. A payment row's new-value hint depends on whether
                // the amounts come from a calculation.
                currentTIL.Hint = DisagioResources.CurrentSum;
                changedTIL.Hint = DisagioResources.NewSum;
            }
            else
            {
                currentTIL.Hint = DisagioResources.CurrentDisagio;
                if (calculated)
                {
                    changedTIL.Hint = DisagioResources.CalculatedDisagio;
                }
                else
                {
                    changedTIL.Hint = DisagioResources.NewDisagio;
                }
            }

            this.model = model;
            this.paymentPosition = paymentPosition;

            // Typeface richtig setzen
            current.ApplyStyle(sum ? Theme.Disagio.SumTextBlack : Theme.Disagio.TextInputBlack);
            // Both fields are restyled on every Bind because the same holder type serves plain and
            // sum rows, with sum and input styles.
            changed.ApplyStyle(sum ? Theme.Disagio.SumTextBlue : Theme.Disagio.TextInputBlue);

            if (sum)
            {
                // The sum row has no headline and shows both totals formatted as euros.
                headline.Visibility = ViewStates.Gone;

                current.Text = model.SelectedContract.CurrentDisagioSum.ToEuroCurrency();
                changed.Text = model.SelectedContract.NewDisagioSum.ToEuroCurrency();
            }
            else
            {
                headline.Visibility = ViewStates.Visible;

                // Abschlagshöhe einsetzen
                var payment = model.SelectedContract.Payments[paymentPosition];
                // The icon is switched below on every Bind, falling back to no image, so a
                // recycled payment row cannot keep another type's icon.
                headline.Text = payment.ConsumptionDescription;

                // Icon setzen
                switch (payment.ConsumptionType)
                {
                    case PaymentsConsumptionType.Waerme:
                        icon.SetImageResource(Resource.Drawable.medium_disagio_icon_heat);
                        break;

                    case PaymentsConsumptionType.Strom:
                        icon.SetImageResource(Resource.Drawable.medium_disagio_icon_electricity);
                        break;

                    case PaymentsConsumptionType.Wasser:
                        icon.SetImageResource(Resource.Drawable.medium_disagio_icon_water);
                        break;

                    case PaymentsConsumptionType.WaermeWasser:
                        icon.SetImageResource(Resource.Drawable.medium_disagio_icon_heat_water);
                        break;

                    case PaymentsConsumptionType.Prozessenergie:
                        icon.SetImageResource(Resource.Drawable.medium_disagio_icon_propessenergy);
                        break;

                    default:
                        icon.SetImageDrawable(null);
                        break;
                }

                current.Text = payment.Amount.ToEuroCurrency();
                // A stored -1 shows as an empty field; 0 and any other non-negative amount are
                // shown as a currency string.
                changed.Text = payment.NewAmount > -1 ? payment.NewAmount.ToCurrencyString() : "";

                changedTIL.Error = payment.NewAmountValid;
            }


            // The flag is cleared only after all text is set, so that user edits from now on
            // update the model.
            initializing = false;
        }
    }
}
