/*
 * Fills the expandable hotline entry of the contact list once its details view is inflated. Three
 * sections (service, fault support and energy support) each get a headline and a large number, and
 * the service and energy sections also get an explanatory text. Every number, and the closing
 * button, logs its own button event on the Kontakt screen before acting. A number then dials
 * through OpenTel, and the button opens the page listing all hotlines.
 */
using Android.Views;
using Xamarin.Forms;
using zennorex.Core;
using zennorex.Core.Theme;
using zennorex.Core.Resources;
using View = Android.Views.View;

namespace zennorex.Droid.Contact
{
    public class ContactHotlineHolder : ContactBaseHolder
    {
        public ContactHotlineHolder(View itemView, ContactAdapter adapter) : base(itemView, adapter)
        {
        }

        protected override void onDetailsInflated(View details)
        {
            // Fetched once here and captured by all four click handlers.
            var analyticsService = DependencyService.Get<IAnalyticsService>();

            details.FindViewById<StyleTextView>(Resource.Id.content_info_header_service).Configure(ContactResources.HotlineServiceHeadline, Theme.Contact.Subheadline);
            details.FindViewById<StyleTextView>(Resource.Id.content_info_text).Configure(ContactResources.HotlineServiceText, Theme.OnTheRoad.BottomSheetCellText);

            // The same resource string is both displayed and dialed, so the number shown is the
            // one called.
            var infoService = details.FindViewById<StyleTextView>(Resource.Id.content_info_number);
            infoService.Configure(ContactResources.HotlineServiceNumber, Theme.OnTheRoad.CrazyLargeText);
            infoService.Click += delegate
            {
                analyticsService.SendButtonEvent(Core.ButtonName.KostenloserServicehotline, ScreenName.Kontakt);
                OpenTel(ContactResources.HotlineServiceNumber);
            };

            // The fault support section has a headline and a number but no explanatory text,
            // unlike the service and energy sections.
            details.FindViewById<StyleTextView>(Resource.Id.content_info_header_support).Configure(ContactResources.HotlineSupportHeadline, Theme.Contact.Subheadline);

            var infoSupport = details.FindViewById<StyleTextView>(Resource.Id.content_info_support_number);
            infoSupport.Configure(ContactResources.HotlineSupportNumber, Theme.OnTheRoad.CrazyLargeText);
            infoSupport.Click += delegate
            {
                analyticsService.SendButtonEvent(Core.ButtonName.Stoerungshotline, ScreenName.Kontakt);
                OpenTel(ContactResources.HotlineSupportNumber);
            };

            details.FindViewById<StyleTextView>(Resource.Id.content_info_header_support_energy).Configure(ContactResources.HotlineEnergySupportHeadline, Theme.Contact.Subheadline);
            details.FindViewById<StyleTextView>(Resource.Id.content_info_energy_text).Configure(ContactResources.HotlineEnergySupportText, Theme.OnTheRoad.BottomSheetCellText);

            // Energy support number, logged under its own button name so the three hotlines can be
            // told apart in analytics.
            var infoSupportEnergy = details.FindViewById<StyleTextView>(Resource.Id.content_info_energy_number);
            infoSupportEnergy.Configure(ContactResources.HotlineEnergySupportNumber, Theme.OnTheRoad.CrazyLargeText);
            infoSupportEnergy.Click += delegate
            {
                analyticsService.SendButtonEvent(Core.ButtonName.EnergieSupportHotline, ScreenName.Kontakt);
                OpenTel(ContactResources.HotlineEnergySupportNumber);
            };

            // The closing text and button point to the full hotline list on the web rather than to
            // a single number.
            details.FindViewById<StyleTextView>(Resource.Id.content_info_bottom_text).Configure(ContactResources.HotlineAllNumbers, Theme.OnTheRoad.BottomSheetCellText);

            var link = details.FindViewById<StyleButton>(Resource.Id.content_button);
            link.Configure(ContactResources.HotlineButton, Theme.Button.ColoredBlueish);

            link.Click += delegate
            {
                analyticsService.SendButtonEvent(Core.ButtonName.AlleHotline, ScreenName.Kontakt);
                OpenURL(Constants.CONTACT_HOTLINES_URL);
            };
        }

        /// <summary>
        /// Layout that must contain every id looked up in onDetailsInflated.
        /// </summary>
        protected override int getExpandLayout()
        {
            return Resource.Layout.content_hotline;
        }
    }
}
