/*
 * Hosts the energy services screen. When the user is logged in it builds a bottom bar with four
 * tabs and selects the tab named in the intent, falling back to the disagio tab. When the user is
 * logged out it disables the bar and shows a not-logged-in fragment instead. Fragments reach the
 * content container only through SwitchToFragment, which tags each one "content" so the other
 * methods can find the one on screen. UpdateContentView runs on every resume and on each
 * authentication change between resume and pause, and lastLoginState keeps it from rebuilding when
 * the login state has not changed.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Views;
using AndroidHUD;
using Java.Lang;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using zennorex.Droid.Ui.ObnoNo.EnergyServices;
using zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio;
using zennorex.Droid.Util;
    using Xamarin.Forms.Platform.Android;
using BottomNavigationView = Android.Support.Design.Widget.BottomNavigationView;
using Exception = System.Exception;
using Resource = zennorex.Droid.Resource;

namespace zennorex.Droid
{
    [Activity]
    public class EnergyServicesActivity : BaseActivity, BottomNavigationView.IOnNavigationItemSelectedListener
    {

        public override ScreenName ScreenName => ScreenName.None;

        /// <summary>
        /// The intent carries the menu item id of the tab to open under TAB_DEEPLINK, and
        /// UpdateContentView reads it back. With clearStack the activity starts as the root of a
        /// new task, and any activities already in that task are cleared.
        /// </summary>
        public static Intent NewIntent(Context context, int deeplink_to_tab, bool clearStack = false)
        {
            var intent = new Intent(context, typeof(EnergyServicesActivity));
            intent.PutExtra(TAB_DEEPLINK, deeplink_to_tab);
        
            if (clearStack)
            {
                intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            }
            return intent;
        }

        public bool OnNavigationItemSelected(IMenuItem item)
        {
            // The "content" tag is the one SwitchToFragment assigns, so this finds the fragment on
            // screen; null means nothing has been shown yet.
            Fragment currentFragment = FragmentManager.FindFragmentByTag("content");
            Fragment newFragment = null;

            // Selecting the tab that is already showing leaves newFragment null, so the existing
            // fragment and its state are kept. An unknown item id does the same.
            switch (item.ItemId)
            {
                case Resource.Id.action_dataProfile:
                    if (currentFragment == null || currentFragment.GetType() != typeof(DataProfileFragment))
                    {
                        newFragment = new DataProfileFragment();
                    }

                    break;
                case Resource.Id.action_counter:
                    if (currentFragment == null || currentFragment.GetType() != typeof(CounterFragment))
                    {
                        newFragment = new CounterFragment();
                    }

                    break;
                case Resource.Id.action_disagio:
                    if (currentFragment == null || currentFragment.GetType() != typeof(DisagioFragment))
                    {
                        newFragment = new DisagioFragment();
                    }

                    break;
                case Resource.Id.action_move:
                    if (currentFragment == null || currentFragment.GetType() != typeof(MoveFragment))
                    {
                        newFragment = new MoveFragment();
                    }

                    break;
            }

            if (newFragment != null)
            {
                SwitchToFragment(newFragment);
            }

            // Returning true lets the bottom bar show the item as selected, even when no fragment
            // was replaced.
            return true;
        }

        /// <summary>
        /// Holds the login state from the last UpdateContentView run. It is null until the first
        /// run, so the first call always builds the view.
        /// </summary>
        private bool? lastLoginState = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Title = SideMenuResources.Mein_SELLALIX;
       }

        protected override void OnResume()
        {
            base.OnResume();

            UpdateContentView();

            // The handler is attached only while resumed, paired with the removal in OnPause. A
            // login change made while paused is picked up instead by the UpdateContentView call
            // above on the next resume.
            AuthenticationChanged += OnAuthenticationChanged;
        }

        private void OnAuthenticationChanged(bool authenticated)
        {
            UpdateContentView();
        }

        protected override void OnPause()
        {
            AuthenticationChanged -= OnAuthenticationChanged;

            base.OnPause();
        }

        protected void UpdateContentView()
        {
            // Skips the rebuild when the login state equals the one already shown. For example,
            // logged in at one resume and still logged in at the next returns here without
            // touching the bar or the fragment.
            if (lastLoginState == UserIsLoggedIn && lastLoginState != null)
            {
                return;
            }

            if (UserIsLoggedIn)
            {
                // Tab ids are paired with their labels in the order disagio, counter, my data,
                // move, and handed to UseBottombar together with this activity.
                List<IdStringPair> items = new List<IdStringPair>();

                items.Add(new IdStringPair(Resource.Id.action_disagio, StringResources.DisagioTabEntry));
                items.Add(new IdStringPair(Resource.Id.action_counter, StringResources.CounterTabEntry));
                items.Add(new IdStringPair(Resource.Id.action_dataProfile, StringResources.MyDataTabEntry));
                items.Add(new IdStringPair(Resource.Id.action_move, StringResources.MoveTabEntry));
                UseBottombar(Resource.Menu.bottombar_menu, this, items);
                bottombar = FindViewById<BottomNavigationView>(Resource.Id.bottombar);
                bottombar.SetBackgroundColor(Colors.HeaderBarBackground.ToAndroid());

                // A tab id given through NewIntent takes precedence; without one the disagio tab
                // is selected.
                if (Intent.HasExtra(TAB_DEEPLINK))
                {
                    var deeplink = Intent.GetIntExtra(TAB_DEEPLINK, 0);
                    SelectBottombarItem(deeplink);
                }
                else
                {
                    SelectBottombarItem(Resource.Id.action_disagio);
                }

            }
            else
            {
                DisableBottombar();
                // The content is replaced only when the not-logged-in fragment is not already
                // showing, so repeated logged-out updates don't recreate it.
                Fragment currentFragment = FragmentManager.FindFragmentByTag("content");
                if (currentFragment == null || currentFragment.GetType() != typeof(EnergyServicesNotLoggedInFragment))
                {
                    SwitchToFragment(new EnergyServicesNotLoggedInFragment());
                }
            }

            lastLoginState = UserIsLoggedIn;
        }

        protected void SwitchToFragment(Fragment fragment)
        {
            // A null fragment is ignored and the container keeps what it shows.
            if (fragment == null)
            {
                return;
            }

            var transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.content, fragment, "content");

            // Commit can throw, for example after the activity's state has been saved. The
            // exception is only written to the console, so the previous fragment stays in place.
            try
            {
                transaction.Commit();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.StackTrace);
            }

        }
    }
}
