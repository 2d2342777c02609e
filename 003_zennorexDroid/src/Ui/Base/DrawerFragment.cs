/*
 * Builds the navigation drawer: a header with login state, user name and region, buttons for
 * settings, info, logout and registration, and a list of navigation entries. Navigation is handed
 * to the host activity when it is a BaseActivity. UpdateDrawer redraws the header on resume, after
 * logout, on the host's UserDataUpdated event and on customer data messages. Those subscriptions
 * are only active between OnStart and OnStop. The list is a flat view over the top-level entries,
 * with an expanded entry's subitems placed right after it. An entry is highlighted when its
 * activity type equals the host's type.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidHUD;
using zennorex.Core;
using zennorex.Core.Common;
using zennorex.Core.Resources;
using zennorex.Core.Services.RegionService;
using zennorex.Core.Theme;
using zennorex.Droid.Contact;
using zennorex.Droid.Tricks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;
using ListView = Android.Widget.ListView;

namespace zennorex.Droid.Ui.Base
{
    public class DrawerFragment : Fragment
    {
        private ImageView userAvatar;
        private StyleTextView welcome;
        private StyleTextView userName;
        private StyleTextView region;
        private StyleTextView becomeCustomerLink;
        private StyleTextView logout;
        private ImageView logoutButton;
        private ImageView settingsButton;
        private ImageView infoButton;
        private ListView drawerList;
        private DrawerAdapter drawerAdapter;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var result = inflater.Inflate(Resource.Layout.DrawerFragment, container, false);

            result.SetBackgroundColor(Colors.HeaderBarBackground.ToAndroid());
            drawerList = result.FindViewById<ListView>(Resource.Id.drawerList);
            userAvatar = result.FindViewById<ImageView>(Resource.Id.userAvatar);
            userName = result.FindViewById<StyleTextView>(Resource.Id.userName);
            welcome = result.FindViewById<StyleTextView>(Resource.Id.userAnonymous);
            region = result.FindViewById<StyleTextView>(Resource.Id.userRegion);
            becomeCustomerLink = result.FindViewById<StyleTextView>(Resource.Id.becomeCustomerLink);
            logout = result.FindViewById<StyleTextView>(Resource.Id.logout);
            logoutButton = result.FindViewById<ImageView>(Resource.Id.logoutButton);
            settingsButton = result.FindViewById<ImageView>(Resource.Id.settingsButton);
            infoButton = result.FindViewById<ImageView>(Resource.Id.infoButton);

            drawerList.SetBackgroundColor(Colors.HeaderBarBackground.ToAndroid());
            // The header starts in the logged-out look; UpdateDrawer later sets the real text and
            // styles.
            userName.Configure(SideMenuResources.Login, Theme.Burgermenu.UsernameInactive);
            region.Configure("", Theme.Burgermenu.Region);
            becomeCustomerLink.Configure(SideMenuResources.BecomeCustomer, Theme.Burgermenu.RegionLink);
            logout.Configure(SideMenuResources.Logout, Theme.Burgermenu.Logout);

            // The logo returns to the start activity and clears the back stack; the other
            // navigation clicks keep the stack.
            result.FindViewById(Resource.Id.drawerSellalix).Click += OnLogoClick;
            userAvatar.Click += UserNameClicked;
            userName.Click += UserNameClicked;
            becomeCustomerLink.Click += (sender, args) => GoToRegisterUser();
            settingsButton.Click += (sender, args) => GoToSettings();
            infoButton.Click += (sender, args) => GoToInfo();
            logoutButton.Click += LogoutClicked;
            logout.Click += LogoutClicked;

            // Positions index the flattened list. A tap on an entry with subitems toggles it and
            // redraws the list; a tap on any other entry, subitems included, opens its activity.
            drawerList.ItemClick += (sender, e) => 
            {
                var item = drawerAdapter[e.Position];
                if (item != null)
                {
                    if (item.CanExpand)
                    {
                        item.ToggleExpanded();
                        drawerAdapter.NotifyDataSetChanged();
                    }
                    else
                    {
                        GoToActivity(item.activityType, false);
                    }
                }
            };

            // Items are built again each time the view is created, so expansion state starts fresh
            // with each view.
            AddDrawerItems();
            return result;
        }

        void OnLogoClick(object o, EventArgs eventArgs)
        {
            GoToActivity(typeof(Start.StartActivity), true);
        }

#region LifecycleMethods

        /// <summary>
        /// Each subscription here is matched by an unsubscribe in OnStop, so no updates arrive
        /// while the fragment is stopped; OnResume then redraws to catch up on anything missed.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            // MessagingCenter keys a subscription by sender type as well as message name, so this
            // subscription and the RegionService one below are separate even though they share a
            // name.
            MessagingCenter.Subscribe<CustomerDao>(this, MessagingConstants.CustomerDataUpdated.ToString(), (sender) =>
            {
                UpdateDrawer();
            });
            // The region service sends the same message, as itself, when the selected region changes.
            MessagingCenter.Subscribe<RegionService>(this, MessagingConstants.CustomerDataUpdated.ToString(), (sender) => UpdateDrawer());


            // Only a BaseActivity host raises UserDataUpdated; with any other host, the header
            // relies on the messages and on OnResume.
            var activity = Activity as BaseActivity;
            if (activity != null)
            {
                activity.UserDataUpdated += OnUserDataUpdated;
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            UpdateDrawer();
        }

        public override void OnStop()
        {
            var activity = Activity as BaseActivity;

            MessagingCenter.Unsubscribe<CustomerDao>(this, MessagingConstants.CustomerDataUpdated.ToString());
            MessagingCenter.Unsubscribe<RegionService>(this, MessagingConstants.CustomerDataUpdated.ToString());

            if (activity != null)
            {
                activity.UserDataUpdated -= OnUserDataUpdated;
            }

            base.OnStop();
        }

        void OnUserDataUpdated(object o, EventArgs eventArgs)
        {
            UpdateDrawer();
        }

#endregion LifecycleMethods

        /// <summary>
        /// These GoTo helpers do nothing when the host is not a BaseActivity.
        /// </summary>
        void GoToActivity(Type activityType, bool clearStack)
        {
            (Activity as BaseActivity)?.GoToActivity(activityType, clearStack);
        }

        void GoToInfo()
        {
            (Activity as BaseActivity)?.GoToInfo();
        }

        void GoToSettings()
        {
            (Activity as BaseActivity)?.GoToSettings();
        }

        void GoToRegisterUser()
        {
            (Activity as BaseActivity)?.GoToRegisterUser();
        }
            
        /// <summary>
        /// The avatar and the name share this handler: logged-in users go to their profile and
        /// everyone else goes to login.
        /// </summary>
        void UserNameClicked(object sender, EventArgs e)
        {
            BaseActivity activity = Activity as BaseActivity;
            if (activity != null)
            {
                if (activity.UserIsLoggedIn)
                {
                    activity.GoToUserProfile();
                }
                else
                {
                    activity.GoToLoginUser(false);
                }
            }
        }

        /// <summary>
        /// Shows a black loading overlay for the whole logout, then redraws the header before
        /// removing the overlay.
        /// </summary>
        async void LogoutClicked(object sender, EventArgs eventArgs)
        {
            AndHUD.Shared.Show(
                Activity,
                MoveResources.LoadingIndicator,
                maskType: MaskType.Black);
            await ((Activity as BaseActivity)?.Logout());
            UpdateDrawer();
            AndHUD.Shared.Dismiss();
        }

        /// <summary>
        /// Builds the four top-level entries in a fixed order and installs a new adapter over them.
        /// </summary>
        void AddDrawerItems()
        {
            var items = new List<DrawerItem>();

            DrawerItem obnoNo = new DrawerItem(SideMenuResources.Mein_SELLALIX, Resource.Drawable.nav_icon_obnono_dark, typeof(ObnoNoActivity));
            // Subitems are only added on tablets, so on phones the ObnoNo entry cannot expand and
            // opens its activity directly.
            if (((BaseActivity)Activity).IsTablet)
            {
                obnoNo.subitems = new List<DrawerItem>();
                obnoNo.subitems.Add(new DrawerItem(MetanavigationResources.Services, typeof(EnergyServicesActivity), true));
                obnoNo.subitems.Add(new DrawerItem(MetanavigationResources.Contact, typeof(ObnoNoContactActivity), true));
                obnoNo.subitems.Add(new DrawerItem(MetanavigationResources.Local, typeof(OnTheRoadActivity), true));
                obnoNo.subitems.Add(new DrawerItem(MetanavigationResources.Tricks, typeof(ObnoNoTricksActivity), true));

                // Expands the group when the host activity is one of its subitem targets, so the
                // current page is visible in the list.
                foreach (DrawerItem subitem in obnoNo.subitems)
                {
                    if (subitem.activityType == Activity.GetType())
                    {
                        obnoNo.Expanded = true;
                        break;
                    }
                }
            }
            items.Add(obnoNo);
            items.Add(new DrawerItem(SideMenuResources.RegioAktuell, Resource.Drawable.nav_icon_region_dark, typeof(RegionActivity)));
            items.Add(new DrawerItem(SideMenuResources.Unterwegs, Resource.Drawable.nav_icon_onroad_dark, typeof(OnTheRoadActivity)));
            items.Add(new DrawerItem(SideMenuResources.SELLALIX_Apps_und_Angebote, Resource.Drawable.nav_icon_sellalix_apps_dark, typeof(OffersActivity)));

            drawerAdapter = new DrawerAdapter(Activity, items);
            drawerList.Adapter = drawerAdapter;
        }

        /// <summary>
        /// async void, so it can be called from events and lifecycle methods without being awaited.
        /// Logged-out is assumed when the host isn't a BaseActivity.
        /// </summary>
        public async void UpdateDrawer()
        {
            bool loggedIn = false;
            var activity = Activity as BaseActivity;
            if (activity != null)
            {
                loggedIn = await activity.isUserLoggedIn();
            }
            if (loggedIn)
            {
                // A logged-in user without an available customer still gets the logged-in look,
                // with a placeholder name and an empty region.
                Customer customer = Xamarin.Forms.DependencyService.Get<ICustomerService>().GetAvailableCustomer();
                if (customer != null)
                {
                    userName.Text = customer.CustomerName;
                    region.Text = Core.Settings.Region;
                }
                else
                {
                    userName.Text = SideMenuResources.UnknownUsername;
                    region.Text = "";
                }
                userAvatar.SetImageResource(Resource.Drawable.icon_avatar_green);
                userName.ApplyStyle(Theme.Burgermenu.UsernameActive);
                welcome.Text = StringResources.MenuWelcome;
                welcome.ApplyStyle(Theme.Burgermenu.Welcome);
            }
            else
            {
                userAvatar.SetImageResource(Resource.Drawable.icon_avatar);
                userName.Text = SideMenuResources.Login;
                userName.ApplyStyle(Theme.Burgermenu.UsernameInactive);
                region.Text = SideMenuResources.OrNow;
                welcome.Text = "";
            }
            // Logout controls use Invisible rather than Gone, so they keep their space in the
            // layout; the register link is shown only when logged out.
            logout.Visibility = loggedIn ? ViewStates.Visible : ViewStates.Invisible;
            logoutButton.Visibility = logout.Visibility;
            becomeCustomerLink.Visibility = loggedIn ? ViewStates.Invisible : ViewStates.Visible;
        } 

        /// <summary>
        /// One drawer row. Top-level entries carry an icon and may hold subitems. Subitems have no
        /// icon, so iconResId stays 0, and they are flagged IsSubitem so they get their own row
        /// layout.
        /// </summary>
        private class DrawerItem
        {
            public string title;
            public int iconResId;
            public Type activityType;
            public List<DrawerItem> subitems;
            public bool Expanded;
            public bool IsSubitem;

            public DrawerItem(string title, int iconResId, Type activityType)
            {
                this.title = title;
                this.iconResId = iconResId;
                this.activityType = activityType;
            }

            public DrawerItem(string title, Type activityType, bool isSubitem)
            {
                this.title = title;
                this.activityType = activityType;
                IsSubitem = isSubitem;
            }

            /// <summary>
            /// True only when there is at least one subitem; ToggleExpanded does nothing otherwise.
            /// </summary>
            public bool CanExpand
            {
                get
                {
                    return subitems != null && subitems.Count > 0;
                }
            }

            public int SubItemCount
            {
                get
                {
                    return subitems != null ? subitems.Count : 0;
                }
            }

            public void ToggleExpanded()
            {
                if (CanExpand)
                {
                    Expanded = !Expanded;
                }
            }
        }

        /// <summary>
        /// Adapter over the two-level item list. Count and the indexer walk the top-level list on
        /// each call and include the subitems of expanded entries. For example, with four entries
        /// where the first is expanded with four subitems, Count is 8. Position 1 is then the first
        /// subitem, and position 5 is the second top-level entry.
        /// </summary>
        private class DrawerAdapter : BaseAdapter<DrawerItem>
        {
            private LayoutInflater layoutInflater;
            private List<DrawerItem> items;
            private Activity activity;

            public DrawerAdapter(Activity activity, List<DrawerItem> items)
            {
                layoutInflater = activity.LayoutInflater;
                this.activity = activity;
                this.items = items;
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            /// <summary>
            /// Type 0 is a top-level row and type 1 a subitem. With two types, the list only
            /// recycles a row into a view of the same kind, which GetView relies on when it reuses
            /// convertView.
            /// </summary>
            public override int GetItemViewType(int position)
            {
                if (this[position].IsSubitem)
                {
                    return 1;
                }
                return 0;
            }

            public override int ViewTypeCount
            {
                get
                {
                    return 2;
                }
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                if (convertView == null)
                {
                    convertView = layoutInflater.Inflate(GetItemViewType(position) == 0 ? Resource.Layout.DrawerEntry : Resource.Layout.DrawerSubentry, parent, false);
                }
                DrawerItem item = this[position];

                // A row is active when its target activity type is exactly the host activity's
                // type.
                bool isActive = activity != null && item.activityType == activity.GetType();
                StyleTextView title = convertView.FindViewById<StyleTextView>(Resource.Id.title);
                if (item.IsSubitem)
                {
                    title.ApplyStyle(isActive ? Theme.Burgermenu.NavEntrySubmenuActive : Theme.Burgermenu.NavEntrySubmenu);
                }
                else
                {
                    ImageView icon = convertView.FindViewById<ImageView>(Resource.Id.icon);
                    ImageView subitems = convertView.FindViewById<ImageView>(Resource.Id.subitems);
                    icon.SetImageResource(item.iconResId);
                    if (isActive)
                    {
                        icon.SetColorFilter(Colors.Yellow.ToAndroid());
                    }
                    else
                    {
                        // The filter is cleared on inactive rows because a recycled view may still
                        // carry the yellow tint.
                        icon.SetColorFilter(null);
                    }
                    subitems.SetImageResource(item.Expanded ? Resource.Drawable.icon_collapse_yellow : Resource.Drawable.icon_expand_white);
                    // The expand/collapse arrow is shown only for entries that have subitems.
                    subitems.Visibility = item.SubItemCount > 0 ? ViewStates.Visible : ViewStates.Gone;

                    title.ApplyStyle(isActive ? Theme.Burgermenu.NavEntryActive : Theme.Burgermenu.NavEntry);
                }
                // Titles may contain line breaks, which are replaced so each title shows on one
                // line.
                title.Text = item.title.Replace("\n", " ");
                return convertView;
            }

            /// <summary>
            /// Rebuilt on every indexer call; the subitems of each expanded entry are added right
            /// after their parent.
            /// </summary>
            private List<DrawerItem> FlatList
            {
                get
                {
                    List<DrawerItem> result = new List<DrawerItem>(Count);
                    for (int i = 0; i < items.Count; i++)
                    {
                        DrawerItem item = items[i];
                        result.Add(item);
                        if (item.Expanded)
                        {
                            result.AddRange(item.subitems);
                        }
                    }
                    return result;
                }
            }

            public override int Count
            {
                get
                {
                    if (items == null)
                    {
                        return 0;
                    }
                    int count = 0;
                    for (int i = 0; i < items.Count; i++)
                    {
                        count++;
                        DrawerItem item = items[i];
                        if (item.Expanded)
                        {
                            count += item.SubItemCount;
                        }
                    }
                    return count;
                }
            }

            public override DrawerItem this[int position]
            {
                get
                {
                    return FlatList[position];
                }
            }
        }
    }
}
