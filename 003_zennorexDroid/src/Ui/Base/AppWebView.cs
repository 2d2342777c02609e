/*
 * Shows one web page in its own activity. The page address comes from the starting intent's data,
 * and without it the activity closes at once. The chrome client feeds load progress into the
 * toolbar progress bar and rebuilds the share intent when a page title arrives. The web client
 * reloads every followed link itself, so the Referer header from ExtraHeaders goes with each
 * request. The options menu offers share, forward and open-in-browser, and Back steps through the
 * web view's history before it leaves the activity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using Xamarin.Forms.Platform.Android;

namespace zennorex.Droid.Ui.Base
{
    [Activity]
    public class AppWebView : AppCompatActivity
    {
        /// <summary>
        /// Intent extra keys read by this activity: the analytics button name sent when a share
        /// target is chosen, and the text placed in the share intent.
        /// </summary>
        public const string EXTRA_ANALYTICS_BUTTON = "analytics_button";
        public const string EXTRA_SHARE_TEXT = "share_text";

        protected Android.Support.V7.Widget.Toolbar toolbar;
        protected StyleTextView toolbarTitle;
        protected ProgressBar progress;
        protected WebView webview;

        /// <summary>
        /// Held apart from the toolbar view; SetTitleToUi skips the copy while toolbarTitle is
        /// null, so a value set before the view exists is kept and shown later.
        /// </summary>
        private string titleTxt;
        /// <summary>
        /// Null until the options menu is created, and also null if the share item has no provider;
        /// UpdateShareUrl does nothing while it is null.
        /// </summary>
        private Android.Support.V7.Widget.ShareActionProvider shareActionProvider;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.AppWebView);

            // Toolbar
            toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            // The built-in action bar title is hidden because the title is shown in the styled
            // toolbarTitle view instead.
            SupportActionBar.SetDisplayShowTitleEnabled(false);
            SupportActionBar.SetHomeButtonEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.icon_back);

            toolbarTitle = FindViewById<StyleTextView>(Resource.Id.toolbarTitle);
            toolbarTitle.ApplyStyle(Core.Theme.Theme.Common.AppTitle);
            // The intent title is only read at the end of OnCreate, where the Title setter updates
            // this view again.
            SetTitleToUi();

            progress = FindViewById<ProgressBar>(Resource.Id.progress);

            webview = FindViewById<WebView>(Resource.Id.webview);
            webview.SetWebChromeClient(new MyChromeClient(this));
            webview.SetWebViewClient(new MyWebClient());
            // JavaScript is on, the page starts zoomed out to fit its width, and zoom is allowed.
            webview.Settings.JavaScriptEnabled = true;
            webview.Settings.LoadWithOverviewMode = true;
            webview.Settings.SetSupportZoom(true);

            // Phones stay in portrait and tablets in landscape, each following the sensor for
            // which way up. The isTablet flag is a boolean resource, so it can differ by device
            // configuration.
            if (!IsTablet)
            {
                RequestedOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait;
            }
            else
            {
                RequestedOrientation = Android.Content.PM.ScreenOrientation.SensorLandscape;
            }

            // Without a URL in the intent data there is nothing to show, so the activity closes;
            // the title extra is only read when a page is loaded.
            if (Intent.Data != null)
            {
                webview.LoadUrl(Intent.Data.ToString(), ExtraHeaders);
                Title = Intent.GetStringExtra(Android.Content.Intent.ExtraTitle);
            }
            else
            {
                Finish();
            }
        }

        /// <summary>
        /// Builds a new dictionary on each read, so a caller that changes it doesn't affect later
        /// loads. It is used for the first load and by MyWebClient for every followed link.
        /// </summary>
        public static Dictionary<string, string> ExtraHeaders
        {
            get
            {
                return new Dictionary<string, string>
                {
                    ["Referer"] = Constants.REFERER
                };
            }
        }

        public bool IsTablet
        {
            get
            {
                return Resources.GetBoolean(Resource.Boolean.isTablet);
            }
        }

        /// <summary>
        /// The setter stores the value and writes it into toolbarTitle; the getter only returns the
        /// stored value.
        /// </summary>
        public string Title
        {
            get
            {
                return titleTxt;
            }
            set
            {
                titleTxt = value;
                SetTitleToUi();
            }
        }

        void SetTitleToUi()
        {
            if (toolbarTitle == null)
            {
                return;
            }
            toolbarTitle.Text = titleTxt;
        }

        /// <summary>
        /// Write-only; MyChromeClient passes values from 0 to 100. Below 100 the bar is visible,
        /// and at 100 it is removed from the layout. For example, 45 shows a partly filled bar and
        /// 100 hides it.
        /// </summary>
        public int Progress
        {
            set
            {
                progress.Progress = value;
                progress.Visibility = value < 100 ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// Inflates the web menu, sets localized titles and hooks up the share provider. The
        /// closing UpdateShareUrl call gives the provider its first share intent, because page
        /// titles can arrive before the menu exists.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.MenuWeb, menu);

            var share = menu.FindItem(Resource.Id.menuWebShareButton);
            share.SetTitle(UIResources.Share);
            // The provider can be null, so share analytics and share intents are only set up when
            // one is found.
            shareActionProvider = (Android.Support.V7.Widget.ShareActionProvider)MenuItemCompat.GetActionProvider(share);
            if (shareActionProvider != null)
            {
                // Each chosen share target sends an analytics event, using the button name from
                // the intent extra.
                shareActionProvider.ShareTargetSelected += (sender, args) => {
                    Xamarin.Forms.DependencyService.Get<IAnalyticsService>().SendButtonEvent(Intent.GetStringExtra(EXTRA_ANALYTICS_BUTTON), ScreenName.Teilen.ToString());
                };
            }
            menu.FindItem(Resource.Id.menuWebForwardButton).SetTitle(UIResources.Forward);
            menu.FindItem(Resource.Id.menuWebBrowserButton).SetTitle(UIResources.OpenInBrowser);
            UpdateShareUrl();
            return true;
        }

        /// <summary>
        /// Runs before the menu is shown, so Forward is enabled only when the web view has forward
        /// history at that moment.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            menu.FindItem(Resource.Id.menuWebForwardButton).SetEnabled(webview.CanGoForward());
            return true;
        }

        /// <summary>
        /// Returns true for every item, including ones not handled here, so no item is passed on to
        /// base handling.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            switch (id)
            {
                case Resource.Id.menuWebForwardButton:
                    webview.GoForward();
                    break;
                case Resource.Id.menuWebBrowserButton:
                    // Opens the current page in an outside browser and closes this screen.
                    Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(webview.Url));
                    StartActivity(intent);
                    Finish();
                    break;

                // The toolbar's up arrow closes the activity instead of stepping back in web
                // history.
                case Android.Resource.Id.Home:
                    Finish();
                    break;
            }
            return true;
        }

        public override void OnBackPressed()
        {
            if (webview.CanGoBack())
            {
                webview.GoBack();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// Rebuilds the plain-text send intent. The current page title becomes the subject and the
        /// share text extra becomes the body. It is called from menu setup and whenever a new page
        /// title is received.
        /// </summary>
        public void UpdateShareUrl()
        {
            if (shareActionProvider != null)
            {
                Intent intent = new Intent(Intent.ActionSend);
                intent.SetType("text/plain");
                intent.PutExtra(Intent.ExtraSubject, webview.Title);
                intent.PutExtra(Intent.ExtraText, Intent.GetStringExtra(EXTRA_SHARE_TEXT));
                shareActionProvider.SetShareIntent(intent);
            }
        } 
    }

    /// <summary>
    /// Passes web view events on to the AppWebView given in the constructor, and keeps that
    /// reference for its whole lifetime.
    /// </summary>
    public class MyChromeClient : WebChromeClient
    {
        private AppWebView host;

        public MyChromeClient(AppWebView host) : base()
        {
            this.host = host;
        }

        public override void OnReceivedTitle(WebView view, string title)
        {
            base.OnReceivedTitle(view, title);
            // The page title is the share subject, so the share intent is rebuilt each time a
            // title arrives.
            host.UpdateShareUrl();
        }

        public override void OnProgressChanged(WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);
            host.Progress = newProgress;
        }

    }

    public class MyWebClient : WebViewClient
    {
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // Each navigation is reloaded by hand so the Referer header is sent again; returning
            // true stops the web view from starting its own load of the same URL.
            view.LoadUrl(url, AppWebView.ExtraHeaders);
            return true;
        }
    }
}
