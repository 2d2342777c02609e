/*
 * Static helpers that start other screens: launching another app or its store page, opening a
 * content item in the in-app web view, opening a URL in a Custom Tab, and starting the OAuth2
 * login activity. Only StartAppOrOpenPlaystore catches a missing target. The other helpers call
 * StartActivity or LaunchUrl directly.
 */
using System;
using Android.Content;
using static Android.Content.Res.ColorStateList;
using Android.Util;
using AndroidNet = Android.Net;
using Android.Widget;
using Refractored.Controls;
using zennorex.Core;
using zennorex.Core.Theme;
using Android.Support.CustomTabs;
using Xamarin.Forms.Platform.Android;
using zennorex.Core.Services.RegioService.RestModel;
using zennorex.Droid.Ui.Base;
using zennorex.Droid.Ui.Auth;
using Xamarin.Auth;
using Xamarin.Forms;

namespace zennorex.Droid.Util
{
    public class IntentUtil
    {
        //only used for 3rd party apps
        public static void StartAppOrOpenPlaystore(Context context, string packageName)
        {
            Intent i = context.PackageManager.GetLaunchIntentForPackage(packageName);
            bool activityFound = false;
            // A null launch intent means the package has no launchable activity here, so the store
            // page is tried instead.
            if (i != null)
            {
                try
                {
                    context.StartActivity(i);
                    activityFound = true;
                }
                catch (ActivityNotFoundException){}
            }

            if(!activityFound)
            {
                // The package name is appended to the store URL constant to form the listing
                // address.
                AndroidNet.Uri webPackage = AndroidNet.Uri.Parse(Constants.APP_PLAYSTORE_URL + packageName);
                Intent webIntent = new Intent(Intent.ActionView, webPackage);
                // If nothing can open the store link either, the call ends without any feedback.
                try
                {
                    context.StartActivity(webIntent);
                }
                catch (ActivityNotFoundException){}
            }
        }

        public static void OpenCDPItemInAppBrowser(Context context, CDPItem item, string buttonName)
        {
            // Items without a link are ignored.
            if (item != null && !string.IsNullOrEmpty(item.link))
            {
                Intent i = new Intent(Intent.ActionView, AndroidNet.Uri.Parse(item.link));
                // The explicit class opens the link in the app's own AppWebView rather than in an
                // external browser.
                i.SetClass(context, typeof(AppWebView));
                i.PutExtra(AppWebView.EXTRA_ANALYTICS_BUTTON, buttonName);
                i.PutExtra(AppWebView.EXTRA_SHARE_TEXT, item.ShareText());
                // The provider URL travels as the title extra.
                i.PutExtra(Intent.ExtraTitle, item.ProviderUrl());
                context.StartActivity(i);
            } 
        }

        public static void OpenUrlInChromeTab(Context context, string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                var builder = new CustomTabsIntent.Builder();
                builder.SetToolbarColor(Colors.White.ToAndroid());
                builder.AddDefaultShareMenuItem();
                builder.SetShowTitle(true);
                CustomTabsIntent customTabsIntent = builder.Build();
                customTabsIntent.Intent.PutExtra(Intent.ExtraReferrer, AndroidNet.Uri.Parse("app.example"));
                customTabsIntent.LaunchUrl(context, AndroidNet.Uri.Parse(url));
            }
        }

        public static void GoToLoginUser(Context context)
        {
            // Start login flow
            OAuth2Authenticator oAuth2Authenticator = DependencyService.Get<IAuthenticatorService>().GetOAuth2Authenticator();
            Intent intent = new Intent(context, typeof(StyleWebAuthenticatorActivity));
            intent.PutExtra(StyleWebAuthenticatorActivity.EXTRA_CLEAR_COOKIES, oAuth2Authenticator.ClearCookiesBeforeLogin);
            var state = new StyleWebAuthenticatorActivity.State { Authenticator = oAuth2Authenticator };
            // The authenticator itself is not put into the intent. The state is stored in
            // StateRepo, and only the value that Add returns travels as an extra for the activity
            // to look up.
            intent.PutExtra(StyleWebAuthenticatorActivity.EXTRA_STATE_KEY, StyleWebAuthenticatorActivity.StateRepo.Add(state));
            context.StartActivity(intent);
        }
    }
}
