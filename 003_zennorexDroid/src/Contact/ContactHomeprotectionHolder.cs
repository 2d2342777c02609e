/*
 * Builds the expandable home protection entry of the contact list. When the details view is
 * inflated, onDetailsInflated fills in the texts and wires a tappable hotline number and a web
 * link button, each of which logs an analytics event first. It also keeps references to the
 * customer number label and value. Bind then asks the customer service for the current customer
 * and shows the customer number only when one is known.
 */
using System;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using zennorex.Core;
using zennorex.Core.Theme;
using zennorex.Core.Resources;
using View = Android.Views.View;

namespace zennorex.Droid.Contact
{
    public class ContactHomeprotectionHolder : ContactBaseHolder
    {
        /// <summary>
        /// Kept as fields because Bind toggles their visibility after onDetailsInflated has
        /// assigned them; until then they are null.
        /// </summary>
        private StyleTextView customerLabel;
        StyleTextView customerNr;

        public ContactHomeprotectionHolder(View itemView, ContactAdapter adapter) : base(itemView, adapter)
        {
        }

        protected override void onDetailsInflated(View details)
        {
            // Resolved once per inflation and captured by both click handlers below.
            var analyticsService = DependencyService.Get<IAnalyticsService>();

            details.FindViewById<StyleTextView>(Resource.Id.content_homeprotection_text).Configure(ContactResources.HomeProtectionText, Theme.OnTheRoad.BottomSheetCellText);

            var infoNumber = details.FindViewById<StyleTextView>(Resource.Id.content_info_number);
            infoNumber.Configure(ContactResources.HomeProtectionNumber, Theme.OnTheRoad.CrazyLargeText);
            infoNumber.Click += delegate
            {
                analyticsService.SendButtonEvent(Core.ButtonName.SELLALIXZuHauseSchutzHotline, ScreenName.Kontakt);
                OpenTel(ContactResources.HomeProtectionNumber);
            };

            details.FindViewById<StyleTextView>(Resource.Id.content_info_text).Configure(ContactResources.HomeProtectionCustomerNumberReady, Theme.OnTheRoad.BottomSheetCellText);

            customerLabel = details.FindViewById<StyleTextView>(Resource.Id.content_info_customerid_label);
            customerLabel.Configure(ContactResources.HomeProtectionCustomerNumber, Theme.Contact.SmallLabel);

            customerNr = details.FindViewById<StyleTextView>(Resource.Id.content_info_customerid_number);
            // Starts empty; Bind writes the real customer id here.
            customerNr.Configure("", Theme.Disagio.TextInputBlack);

            details.FindViewById<StyleTextView>(Resource.Id.content_info_bottom_text).Configure(ContactResources.HomeProtectionInfoText, Theme.OnTheRoad.BottomSheetCellText);

            var link = details.FindViewById<StyleButton>(Resource.Id.content_button);

            link.Configure(ContactResources.HomeProtectionButton, Theme.Button.ColoredBlueish);
            link.Click += delegate
            {
                analyticsService.SendButtonEvent(Core.ButtonName.SELLALIXZuHauseSchutz, ScreenName.Kontakt);
                OpenURL(Constants.CONTACT_HOMEPROTECTION_URL);
            };
        }

        protected override int getExpandLayout()
        {
            return Resource.Layout.content_homeprotection;
        }

        public override void Bind(int type)
        {
            base.Bind(type);

            Customer customer = null;

            // Any failure from the customer service is swallowed and treated as having no
            // customer, so the rows are hidden rather than the bind failing.
            try
            {
                var customerService = DependencyService.Get<ICustomerService>();
                customer = customerService.GetAvailableCustomer();
            }
            catch (Exception) {}
            

            // Both a customer and a non-empty id are needed; for example, a customer whose
            // customer_Id is empty hides the label and number just as a missing customer does.
            if (customer != null && !string.IsNullOrEmpty(customer.customer_Id))
            {
                customerLabel.Visibility = ViewStates.Visible;
                customerNr.Visibility = ViewStates.Visible;
                customerNr.Text = customer.customer_Id;
            } else
            {
                customerLabel.Visibility = ViewStates.Gone;
                customerNr.Visibility = ViewStates.Gone;
            }
        }
    }
}
