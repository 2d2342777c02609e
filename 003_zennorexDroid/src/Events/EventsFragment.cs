/*
 * Shows an endlessly scrolling list of regional events, filtered by category. The base list
 * fragment asks createProvider for a paged source built from the current Region and the selected
 * categories, and asks createAdapter for the row adapter. Taps on a row send an analytics event
 * before opening the item in the in-app browser. Taps on the toolbar search entry send an
 * analytics event before opening the filter sheet.
 */
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Com.Bumptech.Glide;
using System.Collections.Generic;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Services;
using zennorex.Core.Services.RegioService;
using zennorex.Core.Services.RegioService.RestModel;
using zennorex.Droid.Ui.Base;
using zennorex.Droid.Util;
using Xamarin.Forms;

namespace zennorex.Droid.Events
{
    public class EventsFragment : EndlessScrollingListFragment<CDPItem>, IItemClickListener<CDPItem>
    {
        public override ScreenName ScreenName => ScreenName.FreizeitplanerEvents;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Without this the fragment's OnCreateOptionsMenu is not called, and the search entry
            // would not appear.
            SetHasOptionsMenu(true);
        }

        protected override List<string> GetAvailableCategories()
        {
            return DependencyService.Get<IRegioService>().GetEventCategories();
        }

        protected override PagedRequestProvider<CDPItem> createProvider()
        {
            // When every category is selected, the service gets null instead of the full category
            // list.
            return DependencyService.Get<IRegioService>().GetEvents(Region, AllCategoriesSelected() ? null : selectedCategories);
        }

        protected override RecyclerView.Adapter createAdapter()
        {
            return new RegioAdapter(data, Glide.With(this), "otherevents", Resource.Layout.list_item_lesuere) { ItemClickListener = this };
        }

        public void OnItemClick(CDPItem item)
        {
            DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.ListeEvents, ScreenName.Details);
            IntentUtil.OpenCDPItemInAppBrowser(Activity, item, ButtonName.ListeEvents.ToString());
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            var searchItem = menu.Add(0, Resource.Id.menuItemSearch, 0, OnTheRoadResources.Search);
            searchItem.SetIcon(Resource.Drawable.ico_search);
            searchItem.SetShowAsAction(ShowAsAction.Always);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.ListeEvents, ScreenName.Suchen);
            // Any menu item routed here, not only the search entry, opens the filter sheet and is
            // reported as handled.
            StartLeisureFilterSheet(ButtonName.FilterEvents.ToString());
            return true;
        }
    }
}
