/*
 * Shows one row of the disagio overview list: either a single payment of the selected contract or
 * the contract's total. The constructor looks up the child views once, and Bind fills them each
 * time RecyclerView hands this holder a position. For a payment row, Bind picks an icon by
 * consumption type and shows the description and the amount in euros. For the total row, it shows
 * the contract's current disagio sum and hides the icon and headline. The caller decides which
 * kind of row it is through isSum, and whether a divider follows through needsDivider.
 */
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Extensions;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using zennorex.Droid.Ui.ObnoNo.Move;
using static zennorex.Core.Components.Counter;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio
{
    /// <summary>
    /// Container zum Anzeigen der Zählerstände
    /// </summary>
    public class DisagioOverviewSection : RecyclerView.ViewHolder
    {
        /// <summary>
        /// These view references are resolved once in the constructor, so every later Bind call on
        /// a recycled holder only updates their content.
        /// </summary>
        private readonly ImageView icon;
        private readonly StyleTextView headline;
        private readonly StyleTextView label;
        private readonly StyleTextView disagio;
        private readonly View divider;

        /// <summary>
        /// Erzeugt ein neues <see cref="DisagioOverviewSection"/>
        /// </summary>
        /// <param name="adapter">Der Adapter</param>
        /// <param name="itemView"></param>
        public DisagioOverviewSection(DisagioAdapter adapter, View itemView) : base(itemView)
        {
            icon = itemView.FindViewById<ImageView>(Resource.Id.Icon);
            headline = itemView.FindViewById<StyleTextView>(Resource.Id.Headline);
            label = itemView.FindViewById<StyleTextView>(Resource.Id.Label);
            disagio = itemView.FindViewById<StyleTextView>(Resource.Id.Disagio);
            divider = itemView.FindViewById<View>(Resource.Id.Divider);
        }

        /// <summary>
        /// Bindet die Abschlagsposition für einen Vertrag
        /// </summary>
        /// <param name="model"></param>
        /// <param name="paymentPosition"></param>
        /// <param name="needsDivider"></param>
        /// <param name="isSum"></param>
        public void Bind(Core.Models.Disagio.DisagioViewModel model, int paymentPosition, bool needsDivider, bool isSum)
        {
            // Payment rows read from the Payments list; the total row never touches that list, so
            // paymentPosition is ignored when isSum is true.
            if (!isSum)
            {
                // paymentPosition must be a valid index into SelectedContract.Payments, because
                // the list indexer is used directly with no range check.
                var payment = model.SelectedContract.Payments[paymentPosition];

                // Icon / Beschreibung setzen
                switch (payment.ConsumptionType)
                {
                    // Each known consumption type maps to its large icon. The default branch
                    // clears the image so that a recycled holder does not keep the icon of the row
                    // it showed before.
                    case PaymentsConsumptionType.Waerme:
                        icon.SetImageResource(Resource.Drawable.xlarge_disagio_icon_heat);
                        break;

                    case PaymentsConsumptionType.Strom:
                        icon.SetImageResource(Resource.Drawable.xlarge_disagio_icon_electricity);
                        break;

                    case PaymentsConsumptionType.Wasser:
                        icon.SetImageResource(Resource.Drawable.xlarge_disagio_icon_water);
                        break;

                    case PaymentsConsumptionType.WaermeWasser:
                        icon.SetImageResource(Resource.Drawable.xlarge_disagio_icon_heat_water);
                        break;

                    case PaymentsConsumptionType.Prozessenergie:
                        icon.SetImageResource(Resource.Drawable.xlarge_disagio_icon_propessenergy);
                        break;

                    default:
                        icon.SetImageDrawable(null);
                        break;
                }

                headline.Configure(payment.ConsumptionDescription, Theme.Counter.SectionText);
                // The payment's amount is formatted as a euro string before it is shown in the
                // amount field.
                disagio.Configure(payment.Amount.ToEuroCurrency(), Theme.Counter.SectionText);
            }
            else
            {
                // The total row shows CurrentDisagioSum from the contract, not a sum calculated
                // here from the payments.
                disagio.Configure(model.SelectedContract.CurrentDisagioSum.ToEuroCurrency(), Theme.Counter.SectionText);
            }

            // The label text is the only content both row kinds set in the same way, choosing the
            // sum or disagio caption.
            label.Configure(isSum ? DisagioResources.Sum : DisagioResources.Disagio, Theme.Move.MultilineText);
            // Invisible rather than Gone keeps the icon and headline space reserved, so total rows
            // line up with payment rows.
            icon.Visibility = headline.Visibility = isSum ? ViewStates.Invisible : ViewStates.Visible;
            // The divider is also hidden with Invisible, so rows with and without a divider have
            // the same height.
            divider.Visibility = needsDivider ? ViewStates.Visible : ViewStates.Invisible;
        }
    }
}
