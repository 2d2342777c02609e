/*
 * Wires the three social media icons in the contact list's expandable details: each tap logs that
 * platform's button event on the Kontakt screen, then opens the platform's page.
 */
using Android.Views;
using Xamarin.Forms;
using zennorex.Core;
using View = Android.Views.View;

namespace zennorex.Droid.Contact
{
    public class ContactSocialmediaHolder : ContactBaseHolder
    {
        public ContactSocialmediaHolder(View itemView, ContactAdapter adapter) : base(itemView, adapter)
        {
            
        }

        protected override void onDetailsInflated(View details)
        {
            var analyticsService = DependencyService.Get<IAnalyticsService>();

            // FindViewById is used without a type argument because only the Click event of the
            // base View is needed.
            details.FindViewById(Resource.Id.content_social_facebook).Click += delegate
            {
                analyticsService.SendButtonEvent(Core.ButtonName.SocialMediaFacebook, ScreenName.Kontakt);
                OpenURL(Constants.CONTACT_FACEBOOK_URL);
            };

            details.FindViewById(Resource.Id.content_social_twitter).Click += delegate
            {
                analyticsService.SendButtonEvent(Core.ButtonName.SocialMediaTwitter, ScreenName.Kontakt);
                OpenURL(Constants.CONTACT_TWITTER_URL);
            };

            details.FindViewById(Resource.Id.content_social_youtube).Click += delegate
            {
                analyticsService.SendButtonEvent(Core.ButtonName.SocialMediaYouTube, ScreenName.Kontakt);
                OpenURL(Constants.CONTACT_YOUTUBE_URL);
            };
        }

        /// <summary>
        /// Layout that must contain the facebook, twitter and youtube ids looked up above.
        /// </summary>
        protected override int getExpandLayout()
        {
            return Resource.Layout.content_socialmedia;
        }
    }
}
