/*
 * The apps tab: it fills a vertical RecyclerView with the list returned synchronously by
 * IAppsOffersService and acts as the click listener for every row. A click logs an analytics event
 * with the item's own screen name, then hands the item's Android package name to
 * IntentUtil.StartAppOrOpenPlaystore.
 */
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using zennorex.Core;
using zennorex.Core.Services.AppsOffers;
using zennorex.Droid.Ui.Base;
using zennorex.Droid.Util;
using Xamarin.Forms;
using R = zennorex.Droid.Resource.Layout;
using View = Android.Views.View;

namespace zennorex.Droid.Apps
{
    public class AppsFragment : BaseFragment, IItemClickListener<AppsViewModel>
    {
        private RecyclerView list;

        public override ScreenName ScreenName => ScreenName.TabApps;

        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View root = inflater.Inflate(R.Fragment_List, container, false);

            list = root.FindViewById<RecyclerView>(Resource.Id.list);
            list.SetLayoutManager(new LinearLayoutManager(container.Context));
            // The fragment passes itself as the listener, so OnItemClick below receives every row
            // tap.
            AppsAdapter adapter = new AppsAdapter(DependencyService.Get<IAppsOffersService>().GetAppsList(), this);
            list.SetAdapter(adapter);

            return root;
        }

        public void OnItemClick(AppsViewModel item)
        {
            DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.ListeApps, item.ScreenName);
            // Activity is the host activity. The call needs the fragment to still be attached when
            // the click happens.
            IntentUtil.StartAppOrOpenPlaystore(Activity, item.AndroidPackageName);
        }
    }
}
