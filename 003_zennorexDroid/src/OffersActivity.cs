using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Views;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid.Util;
using zennorex.Droid.Apps;
using zennorex.Droid.Offers;
using BottomNavigationView = Android.Support.Design.Widget.BottomNavigationView;

namespace zennorex.Droid
{
    /// <summary>
    /// Hosts the company's apps and its offers as two bottom bar tabs; the apps tab opens first.
    /// </summary>
    [Activity]
    public class OffersActivity : BaseActivity, BottomNavigationView.IOnNavigationItemSelectedListener
    {
        public override ScreenName ScreenName => ScreenName.SELLALIXAngebote;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Title = SideMenuResources.SELLALIX_Apps_und_Angebote;

            var items = new List<IdStringPair>();
            items.Add(new IdStringPair(Resource.Id.action_apps, AppsOffersResources.TabApps));
            items.Add(new IdStringPair(Resource.Id.action_offers, AppsOffersResources.TabOffers));
            UseBottombar(Resource.Menu.bottombar_offers, this, items);
            SelectBottombarItem(Intent.GetIntExtra(TAB_DEEPLINK, Resource.Id.action_apps));
        }

        public bool OnNavigationItemSelected(IMenuItem item)
        {
            Fragment current = FragmentManager.FindFragmentByTag("content");
            Fragment next = null;
            if (item.ItemId == Resource.Id.action_apps && !(current is AppsFragment))
            {
                next = new AppsFragment();
            }
            else if (item.ItemId == Resource.Id.action_offers && !(current is OffersFragment))
            {
                next = new OffersFragment();
            }

            if (next != null)
            {
                FragmentManager.BeginTransaction().Replace(Resource.Id.content, next, "content").Commit();
            }
            return true;
        }
    }
}
