/*
 * A single holder class serves three text-and-button rows of the contact list: help, contact form
 * and local contact. onDetailsInflated only styles the text and button and hooks up the click.
 * Bind fills in the text, the button caption, the target and the analytics name according to the
 * row type. A click logs that name, then either opens the stored URL or, for the in-app marker,
 * switches to OnTheRoadActivity.
 */
using System;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using zennorex.Core;
using zennorex.Core.Theme;
using zennorex.Core.Resources;
using zennorex.Droid.Util;
using View = Android.Views.View;

namespace zennorex.Droid.Contact
{
    public class ContactSimpleTextButtonHolder : ContactBaseHolder
    {
        StyleTextView text;
        StyleButton button;
        /// <summary>
        /// Holds a URL or the marker "app:ontheroad" set by Bind; ButtonOnClick reads it at click
        /// time, so a click always uses the latest bind.
        /// </summary>
        string url = "";

        string analytics;

        public ContactSimpleTextButtonHolder(View itemView, ContactAdapter adapter) : base(itemView, adapter)
        {

        }

        protected override void onDetailsInflated(View details)
        {
            text = details.FindViewById<StyleTextView>(Resource.Id.content_simple_text);
            button = details.FindViewById<StyleButton>(Resource.Id.content_simple_button);

            text.ApplyStyle(Theme.OnTheRoad.BottomSheetCellText);
            button.ApplyStyle(Theme.Button.ColoredBlueish);
            button.Click += ButtonOnClick;
        }

        void ButtonOnClick(object sender, EventArgs eventArgs)
        {
            var analyticsService = DependencyService.Get<IAnalyticsService>();
            analyticsService.SendButtonEvent(analytics, ScreenName.Kontakt.ToString());

            // The marker is checked before opening because it must route to an activity inside the
            // app instead of being handed to OpenURL.
            if ("app:ontheroad".Equals(url))
            {
                ((BaseActivity)ItemView.Context).GoToActivity(typeof(OnTheRoadActivity), true);
            } else
            {
                OpenURL(url);
            }
        }

        protected override int getExpandLayout()
        {
            return Resource.Layout.content_simple_textbutton;
        }
    
        public override void Bind(int type)
        {
            base.Bind(type);

            // Each case sets all four values together; a type outside these three leaves them as
            // the previous bind left them.
            switch (type)
            {
                case ContactAdapter.HELP: //Hilfe Hotline
                    text.Text = ContactResources.HelpText;
                    button.Text = ContactResources.HelpButton;
                    url = Constants.CONTACT_HELP_URL;
                    analytics = ButtonName.Hilfe.ToString();
                    break;
                case ContactAdapter.FORM:
                    text.Text = ContactResources.ContactFormText;
                    button.Text = ContactResources.ContactFormButton;
                    url = Constants.CONTACT_FORM_URL;
                    analytics = ButtonName.Kontaktformular.ToString();
                    break;
                case ContactAdapter.EWELOCAL:
                    text.Text = ContactResources.SellalixLocalText;
                    button.Text = ContactResources.SellalixLocalButton;
                    url = "app:ontheroad";
                    analytics = ButtonName.SELLALIXVorOrt.ToString();
                    break;
            }
        }
    }
}
