using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Xamarin.Auth;

namespace zennorex.Droid.Ui.Auth
{
    /// <summary>
    /// Login screen in the app's web view frame: shows the sign-in pages of an OAuth2Authenticator
    /// and closes once the authenticator completes, is cancelled or fails.
    /// </summary>
    [Activity]
    public class StyleWebAuthenticatorActivity : AppCompatActivity
    {
        public const string EXTRA_STATE_KEY = "StateKey";
        public const string EXTRA_CLEAR_COOKIES = "ClearCookies";

        /// <summary>
        /// What the starter hands over; it cannot travel inside the intent, so it goes through
        /// StateRepo.
        /// </summary>
        public class State
        {
            public OAuth2Authenticator Authenticator { get; set; }
        }

        /// <summary>
        /// States by key. A state stays until its activity finishes, so a re-created activity
        /// finds it again.
        /// </summary>
        public static class StateRepo
        {
            static readonly Dictionary<string, State> states = new Dictionary<string, State>();

            public static string Add(State state)
            {
                var key = Guid.NewGuid().ToString("N");
                lock (states)
                {
                    states[key] = state;
                }
                return key;
            }

            public static State Get(string key)
            {
                lock (states)
                {
                    return key != null && states.TryGetValue(key, out var state) ? state : null;
                }
            }

            public static void Remove(string key)
            {
                lock (states)
                {
                    if (key != null)
                    {
                        states.Remove(key);
                    }
                }
            }
        }

        OAuth2Authenticator authenticator;
        WebView webview;
        ProgressBar progress;

        /// <summary>
        /// Without a state (e.g. after the process was restarted) there is nothing to sign in to,
        /// so the screen closes at once.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            authenticator = StateRepo.Get(Intent.GetStringExtra(EXTRA_STATE_KEY))?.Authenticator;
            if (authenticator == null)
            {
                Finish();
                return;
            }
            authenticator.Completed += OnCompleted;
            authenticator.Error += OnError;

            SetContentView(Resource.Layout.AppWebView);
            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayShowTitleEnabled(false);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.icon_back);
            var toolbarTitle = FindViewById<StyleTextView>(Resource.Id.toolbarTitle);
            toolbarTitle.ApplyStyle(Core.Theme.Theme.Common.AppTitle);
            toolbarTitle.Text = authenticator.Title;

            progress = FindViewById<ProgressBar>(Resource.Id.progress);
            webview = FindViewById<WebView>(Resource.Id.webview);
            webview.Settings.JavaScriptEnabled = true;
            webview.SetWebViewClient(new AuthWebClient(this));

            // A stored session would otherwise sign the previous user in without the form.
            if (Intent.GetBooleanExtra(EXTRA_CLEAR_COOKIES, false))
            {
                CookieManager.Instance.RemoveAllCookies(null);
            }

            var url = await authenticator.GetInitialUrlAsync();
            if (!IsFinishing)
            {
                webview.LoadUrl(url.AbsoluteUri);
            }
        }

        void OnCompleted(object sender, AuthenticatorCompletedEventArgs args)
        {
            RunOnUiThread(Finish);
        }

        /// <summary>
        /// The failure itself is reported by the authenticator service to the screen below.
        /// </summary>
        void OnError(object sender, AuthenticatorErrorEventArgs args)
        {
            RunOnUiThread(Finish);
        }

        /// <summary>
        /// Leaving the screen cancels the login; Finish also covers an authenticator that has
        /// already completed and so raises nothing.
        /// </summary>
        public override void OnBackPressed()
        {
            authenticator?.OnCancelled();
            if (!IsFinishing)
            {
                Finish();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnDestroy()
        {
            if (authenticator != null)
            {
                authenticator.Completed -= OnCompleted;
                authenticator.Error -= OnError;
            }
            if (IsFinishing)
            {
                StateRepo.Remove(Intent.GetStringExtra(EXTRA_STATE_KEY));
            }
            base.OnDestroy();
        }

        /// <summary>
        /// Hands every page to the authenticator, which acts on the redirect back to the app.
        /// </summary>
        class AuthWebClient : WebViewClient
        {
            readonly StyleWebAuthenticatorActivity host;

            public AuthWebClient(StyleWebAuthenticatorActivity host)
            {
                this.host = host;
            }

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                host.progress.Visibility = ViewStates.Visible;
                if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
                {
                    host.authenticator.OnPageLoading(uri);
                }
            }

            public override void OnPageFinished(WebView view, string url)
            {
                host.progress.Visibility = ViewStates.Gone;
                if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
                {
                    host.authenticator.OnPageLoaded(uri);
                }
            }
        }
    }
}
