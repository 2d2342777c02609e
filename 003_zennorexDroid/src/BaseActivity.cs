/*
 * Provides a common base for the main screens. It builds the toolbar title, an optional headline,
 * an optional left navigation drawer and an optional bottom bar, and it locks orientation by
 * device class. OnCreate resolves the authenticator service and queries the login state
 * asynchronously. OnStart and OnStop subscribe to and unsubscribe from the service's events, and
 * the handlers cache the result in isLoggedIn and re-raise it as UserDataUpdated and
 * AuthenticationChanged. Every drawer member checks hasDrawer, which InitializeDrawer sets from
 * whether the layout holds drawer_layout. Subclasses supply ScreenName, which OnResume reports to
 * the analytics service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using zennorex.Droid.Fingerprint;
using zennorex.Droid.Ui;
using zennorex.Droid.Ui.Base;
using zennorex.Droid.Util;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using zennorex.Core.Ui;
using ActionBarDrawerToggle = Android.Support.V7.App.ActionBarDrawerToggle;
using ColorExtensions = Xamarin.Forms.Platform.Android.ColorExtensions;
using DialogClickEventArgs = Android.Content.DialogClickEventArgs;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using View = Android.Views.View;

namespace zennorex.Droid
{
    public abstract class BaseActivity : AppCompatActivity, AnalyticsScreen
    {
        protected const string ICI_STATE = "ici_state";
        public static readonly string TAB_DEEPLINK = "tab_deeplink";

        /// <summary>
        /// The Start gravity is cast once, so opening, closing and the open check all use the same
        /// drawer edge.
        /// </summary>
        private readonly int GRAVITY_START = (int)GravityFlags.Start;

        /** during this navigation, the authenticator should perform initialization things on the first successful login **/
        private bool inInitialLoginFlow;

        protected Toolbar toolbar;
        protected StyleTextView toolbarTitle;
        /// <summary>
        /// Backing value for Title. A title assigned before OnCreate is kept here and pushed to the
        /// toolbar once the view exists.
        /// </summary>
        private string titleTxt;

        protected StyleTextView headline;
        private string headlineTxt;

        // left Navigation drawer vars
        private ActionBarDrawerToggle mDrawerToggle;
        private DrawerLayout mDrawerLayout;
        /// <summary>
        /// Set to true only when the layout contains drawer_layout. It guards every use of
        /// mDrawerLayout and mDrawerToggle, which stay null otherwise.
        /// </summary>
        private bool hasDrawer;

        // bottom
        protected BottomNavigationView bottombar;
        protected View bottombarContainer;
        protected BottomNavigationView.IOnNavigationItemSelectedListener bottombarListener;

        // drawer
        private DrawerFragment drawer;

        // authentication
        private IAuthenticatorService authenticatorService;

        /// <summary>
        /// Starts as false. OnCreate sets it once IsAuthenticatedAsync completes, and the
        /// authenticator handlers update it after that.
        /// </summary>
        private bool isLoggedIn;

        /// <summary>
        /// OnBackPressed consults this listener first, and a return of true consumes the press.
        /// </summary>
        public IOnBackPressedListener OnBackPressedListener;


        /// <summary>
        /// Android regains control at the await at the end of this method. All view, drawer and
        /// orientation setup therefore finishes synchronously, and only the login-state assignment
        /// and its event run later.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            // this call must happen before the superclass calls
            ThemeUtil.EnsureRuntimeTheme(this);

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_base);


            // When the soft keyboard opens, the window pans instead of resizing.
            Window.SetSoftInputMode(SoftInput.AdjustPan);

            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayShowTitleEnabled(false);
            toolbarTitle = FindViewById<StyleTextView>(Resource.Id.toolbar_title);
            toolbarTitle.ApplyStyle(Core.Theme.Theme.Common.AppTitle);
            // Applies any title or subtitle stored before these views were found.
            SetTitleToUi();
            toolbar.SetBackgroundColor(Colors.HeaderBarBackground.ToAndroid());

            headline = FindViewById<StyleTextView>(Resource.Id.headline);
            headline.ApplyStyle(Core.Theme.Theme.Common.HeadlineText);
            SetSubtitleToUi();

            // Looks up an existing drawer fragment by its tag, such as one the FragmentManager
            // restored after recreation, so a second fragment is not added.
            drawer = FragmentManager.FindFragmentByTag<DrawerFragment>("drawer");
            if (drawer == null)
            {
                drawer = new DrawerFragment();
                FragmentManager.BeginTransaction().Replace(Resource.Id.left_drawer, drawer, "drawer").Commit();
            }

            bottombar = FindViewById<BottomNavigationView>(Resource.Id.bottombar);
            bottombarContainer = FindViewById(Resource.Id.bottombarContainer);
            bottombarContainer.SetBackgroundColor(Colors.HeaderBarBackground.ToAndroid());
            bottombar.SetBackgroundColor(Colors.HeaderBarBackground.ToAndroid());

            // OnStart, OnStop, Logout and isUserLoggedIn all use this instance.
            authenticatorService = Xamarin.Forms.DependencyService.Get<IAuthenticatorService>();

            InitializeDrawer();

            // The isTablet resource picks the orientation: sensor-driven portrait on phones and
            // sensor-driven landscape on tablets.
            if (!IsTablet)
            {
                RequestedOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait;
            }
            else
            {
                RequestedOrientation = Android.Content.PM.ScreenOrientation.SensorLandscape;
            }

            // Left at false if the service reports no session; later changes arrive through the
            // Authenticated and Unauthenticated handlers. Screens already resumed hear the result.
            this.isLoggedIn = await authenticatorService.IsAuthenticatedAsync();
            if (isLoggedIn) AuthenticationChanged?.Invoke(true);
        }

        /// <summary>
        /// Zeroes only the left and right margins. The cast requires fragment_container's parent to
        /// be a RelativeLayout.
        /// </summary>
        protected void RemoveTabletMargins()
        {
            var fragmentContainer = FindViewById(Resource.Id.fragment_container);
            var tableMargins = (Android.Widget.RelativeLayout.LayoutParams)fragmentContainer.LayoutParameters;
            tableMargins.LeftMargin = 0;
            tableMargins.RightMargin = 0;
            fragmentContainer.LayoutParameters = tableMargins;
        }

        /// <summary>
        /// Subscribed only while started. Each failure opens an error-style alert sheet that shows
        /// the message of the event's Cause.
        /// </summary>
        private void AuthenticatorServiceOnAuthenticationFailed(object o, AuthenticationFailedEventArgs authenticationFailedEventArgs)
        {
            AlertSheet.ShowAlertSheet(this, StringResources.Error, authenticationFailedEventArgs.Cause.Message, false);
        }

        /// <summary>
        /// Subscribed while started, so a screen back from the login screen hears its result.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            authenticatorService.Authenticated += AuthenticatorServiceOnAuthenticated;
            authenticatorService.Unauthenticated += AuthenticatorServiceOnUnauthenticated;
            authenticatorService.AuthenticationFailed += AuthenticatorServiceOnAuthenticationFailed;
        }

        /// <summary>
        /// Removes exactly the handlers added in OnStart. After this the service's event delegates
        /// no longer reference this activity.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();

            authenticatorService.Authenticated -= AuthenticatorServiceOnAuthenticated;
            authenticatorService.Unauthenticated -= AuthenticatorServiceOnUnauthenticated;
            authenticatorService.AuthenticationFailed -= AuthenticatorServiceOnAuthenticationFailed;
        }

        /// <summary>
        /// Updates the activity title and the toolbar text from a resource. It leaves titleTxt
        /// untouched, so the Title getter keeps returning the last string that was assigned.
        /// </summary>
        public override void SetTitle(int titleId)
        {
            base.SetTitle(titleId);
            toolbarTitle.SetText(titleId);
        }

        public string Title
        {
            get => titleTxt;
            set
            {
                titleTxt = value;
                SetTitleToUi();
            }
        }

        /// <summary>
        /// Does nothing until OnCreate has found toolbarTitle. The stored text is applied there
        /// instead.
        /// </summary>
        private void SetTitleToUi()
        {
            if (toolbarTitle == null)
            {
                return;
            }

            toolbarTitle.Text = titleTxt;
        }


        public string SubTitle
        {
            get => headlineTxt;
            set
            {
                headlineTxt = value;
                SetSubtitleToUi();
            }
        }

        /// <summary>
        /// A null or empty subtitle sets the headline to Gone, so it takes no layout space. Any
        /// other value is shown.
        /// </summary>
        private void SetSubtitleToUi()
        {
            if (headline == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(headlineTxt))
            {
                headline.Visibility = ViewStates.Gone;
            }
            else
            {
                headline.Text = headlineTxt;
                headline.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Read from a resource boolean, so the value follows the resource qualifiers of the
        /// device.
        /// </summary>
        public bool IsTablet => Resources.GetBoolean(Resource.Boolean.isTablet);

        private void InitializeDrawer()
        {
            mDrawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            if (mDrawerLayout != null)
            {
                // we have a drawer
                hasDrawer = true;
                SupportActionBar.SetHomeButtonEnabled(true);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                // The toggle drives the home button's drawer indicator. Registering it as a drawer
                // listener lets it react as the drawer opens and closes.
                mDrawerToggle = new DrawerToggle(this, mDrawerLayout);
                mDrawerToggle.DrawerIndicatorEnabled = true;
                mDrawerLayout.AddDrawerListener(mDrawerToggle);
            }
            else
            {
                // no left drawer
                hasDrawer = false;
                SupportActionBar.SetHomeButtonEnabled(false);
                SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                SupportActionBar.SetDisplayShowHomeEnabled(false);
            }
        }

        /// <summary>
        /// Shows the bar and replaces its items with menuResource. Titles are then overridden by id
        /// from labels, so every label Id must name an item in that menu.
        /// </summary>
        protected void UseBottombar(int menuResource, BottomNavigationView.IOnNavigationItemSelectedListener listener, List<IdStringPair> labels)
        {
            bottombarContainer.Visibility = ViewStates.Visible;

            bottombar.Menu.Clear();
            bottombar.InflateMenu(menuResource);

            foreach (var labelPair in labels)
            {
                bottombar.Menu.FindItem(labelPair.Id).SetTitle(labelPair.String);
            }

            // A ColorStateList uses the first state set that matches. Checked items come first and
            // take yellow, and the negated attribute, meaning not checked, takes white.
            int[][] states = {
                new[] {Android.Resource.Attribute.StateChecked},
                new[] {-Android.Resource.Attribute.StateChecked}
            };

            int[] colors = {
                (int)Colors.Yellow.ToAndroid(),
                (int)Colors.White.ToAndroid()
            };

            var colorStateList = new global::Android.Content.Res.ColorStateList(states, colors);

            bottombar.ItemIconTintList = colorStateList;
            bottombar.ItemTextColor = colorStateList;


            // Black with an alpha of 11 out of 255, a faint translucent tint. It replaces the
            // solid HeaderBarBackground that OnCreate set on the bar.
            bottombar.SetBackgroundColor(new Android.Graphics.Color(0, 0, 0, 11));
            // Stored so that SelectBottombarItem can run the same handler for a selection made in
            // code.
            bottombarListener = listener;
            bottombar.SetOnNavigationItemSelectedListener(listener);


        }

        /**
         * can be used to disable the bottombar after screen transition by a contained view controller
         * the transition might have undone the bottombar show-effect performed by the preceding screen
         */
        protected void DisableBottombar()
        {
            bottombarContainer.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Walks every item and, for each one whose id matches, checks it and calls the stored
        /// listener directly, so the same handling as a tap runs. An unknown id changes nothing.
        /// </summary>
        public void SelectBottombarItem(int itemId)
        {
            var menu = bottombar.Menu;
            if (menu != null)
            {
                for (var i = 0; i < menu.Size(); i++)
                {
                    var item = menu.GetItem(i);
                    if (item.ItemId == itemId)
                    {
                        item.SetChecked(true);
                        bottombarListener?.OnNavigationItemSelected(item);
                    }
                }
            }
        }


        /// <summary>
        /// Caches the new state and raises both events. If GoToLoginUser(false) started this login,
        /// it offers fingerprint unlock only when the device supports it. The flag is then cleared
        /// either way, so later authentications do not ask again.
        /// </summary>
        private void AuthenticatorServiceOnAuthenticated(object o, EventArgs eventArgs)
        {
            isLoggedIn = true;
            UserDataUpdated?.Invoke(this, EventArgs.Empty);
            AuthenticationChanged?.Invoke(true);

            if (inInitialLoginFlow)
            {
                // ask for touchId
                if (FingerprintService.IsAvailable(this))
                {
                    var builder = new AlertDialog.Builder(this);
                    // The answer is stored in Settings.UserWantsTouchId. Dismissing the dialog
                    // without pressing a button leaves the setting unchanged.
                    builder.SetMessage(TouchIdResources.InitialAndroid).SetPositiveButton(StringResources.Yes, (sender, args) =>
                    {
                        Settings.UserWantsTouchId = true;
                    }).SetNegativeButton(StringResources.No, (sender, args) =>
                    {
                        Settings.UserWantsTouchId = false;
                    }).Show();
                }

                inInitialLoginFlow = false;
            }
        }

        public event AuthenticationChangedEventHandler AuthenticationChanged;


        /// <summary>
        /// Mirrors the authenticated handler with false, and never touches inInitialLoginFlow.
        /// </summary>
        private void AuthenticatorServiceOnUnauthenticated(object o, EventArgs eventArgs)
        {
            isLoggedIn = false;
            UserDataUpdated?.Invoke(this, EventArgs.Empty);
            AuthenticationChanged?.Invoke(false);
        }



        /// <summary>
        /// Returns the cached value at once. isUserLoggedIn below asks the service again on each
        /// call.
        /// </summary>
        public bool UserIsLoggedIn => isLoggedIn;

        public async Task<bool> isUserLoggedIn()
        {
            return await  authenticatorService.IsAuthenticatedAsync();
        }

        public delegate void AuthenticationChangedEventHandler(bool authenticated);

        public event EventHandler UserDataUpdated;


        /// <summary>
        /// Every launch through this Intent overload, including GoToActivity and GoToUserProfile,
        /// fades in the new screen and fades out this one.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
        }


        /// <summary>
        /// Asking for the current type only closes the drawer. clearStack clears the task and makes
        /// the target its new root. The drawer is left open when opening Settings or Imprint.
        /// </summary>
        public void GoToActivity(System.Type activity, bool clearStack)
        {
            if (activity != GetType())
            {
                var intent = new Intent(this, activity);
                if (clearStack)
                {
                    intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
                }
                this.StartActivity(intent);

                if (activity != typeof(SettingsActivity) && activity != typeof(ImprintActivity))
                {
                    CloseDrawer();
                }
            }
            else
            {
                CloseDrawer();
            }
        }
        public abstract ScreenName ScreenName { get; }

        /// <summary>
        /// Reports the screen to analytics before base.OnResume. The drawer contents are refreshed
        /// each time the screen resumes.
        /// </summary>
        protected override void OnResume()
        {
            DependencyService.Get<IAnalyticsService>().EnterScreen(this);

            base.OnResume();
            drawer.UpdateDrawer();
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);

            // Sync the toggle state after onRestoreInstanceState has occurred.
            if (hasDrawer)
            {
                // Syncing after restore lets the indicator match a drawer that was open before
                // recreation.
                mDrawerToggle.SyncState();
            }
        }

        /// <summary>
        /// Order of handling: the installed listener first, then closing an open drawer, then the
        /// default back behaviour.
        /// </summary>
        public override void OnBackPressed()
        {
            if (OnBackPressedListener != null && OnBackPressedListener.OnBackPressed())
            {
                return;
            }

            if (hasDrawer && mDrawerLayout.IsDrawerOpen(GRAVITY_START))
            {
                CloseDrawer();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            // pass any configuration change to the drawer toggle
            if (hasDrawer)
            {
                mDrawerToggle.OnConfigurationChanged(newConfig);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            //  back button pressed
            if (!hasDrawer && id == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }


            // The action bar home/up action should open or close the drawer.
            if (hasDrawer && mDrawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }


        public void OpenDrawer()
        {
            if (!hasDrawer)
            {
                return;
            }

            mDrawerLayout.OpenDrawer(GRAVITY_START);
        }

        public void CloseDrawer()
        {
            if (!hasDrawer)
            {
                return;
            }

            mDrawerLayout.CloseDrawer(GRAVITY_START);
        }

        public void CloseDrawerInstant()
        {
            if (!hasDrawer)
            {
                return;
            }

            mDrawerLayout.CloseDrawer(GRAVITY_START, false);
        }

        /// <summary>
        /// Invalidates the options menu on every open and close, so the menu is rebuilt for the new
        /// drawer state.
        /// </summary>
        private class DrawerToggle : ActionBarDrawerToggle
        {
            private readonly BaseActivity activity;

            public DrawerToggle(BaseActivity activity, DrawerLayout drawerLayout) : base(activity, drawerLayout, Resource.String.drawer_open, Resource.String.drawer_close)
            {
                this.activity = activity;
            }

            public override void OnDrawerOpened(View drawerView)
            {
                base.OnDrawerOpened(drawerView);
                activity.InvalidateOptionsMenu();
            }

            public override void OnDrawerClosed(View drawerView)
            {
                base.OnDrawerClosed(drawerView);
                activity.InvalidateOptionsMenu();
            }
        }

        public async Task Logout()
        {
            await authenticatorService.LogoutAsync();
        }

        /// <summary>
        /// Opens EnergyServicesActivity with the data-profile action id, which that activity
        /// receives as its start target.
        /// </summary>
        public void GoToUserProfile()
        {
            var intent = EnergyServicesActivity.NewIntent(this, Resource.Id.action_dataProfile);
            StartActivity(intent);
        }


        /// <summary>
        /// A fresh login, with reAuthenticate false, sets the flag. The next Authenticated event
        /// then offers fingerprint setup.
        /// </summary>
        public void GoToLoginUser(bool reAuthenticate)
        {
            if (!reAuthenticate)
            {
                inInitialLoginFlow = true;
            }
            IntentUtil.GoToLoginUser(this);
        }

        /// <summary>
        /// Opens the registration page in a Custom Tab with a white toolbar, then closes the
        /// drawer.
        /// </summary>
        public void GoToRegisterUser()
        {
            var builder = new global::Android.Support.CustomTabs.CustomTabsIntent.Builder();
            builder.SetToolbarColor((int)Colors.White.ToAndroid());
            builder.Build().LaunchUrl(this, Android.Net.Uri.Parse(Constants.RegisterCustomerUrl));
            CloseDrawer();
        }

        public void GoToSettings()
        {
            this.StartActivity(typeof(SettingsActivity));
        }
        public void GoToInfo()
        {
            this.StartActivity(typeof(ImprintActivity));
        }
    }
}
