/*
 * Builds the destinations list screen on top of EndlessScrollingListFragment. It supplies the
 * categories offered for filtering, a paged request provider built from the current region and the
 * selected categories, and a RegioAdapter whose item taps come back to OnItemClick. The toolbar
 * gets a search action that opens the leisure filter sheet. Both item taps and the search action
 * send an analytics button event before they act.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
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

namespace zennorex.Droid
{
	public class DestinationsFragment : EndlessScrollingListFragment<CDPItem>
		, IItemClickListener<CDPItem>
	{
		public override ScreenName ScreenName => ScreenName.FreizeitplanerAusflugsziele;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetHasOptionsMenu(true);
		}

		protected override List<string> GetAvailableCategories()
		{
			return DependencyService.Get<IRegioService>().GetDestinationCategories();
		}

		protected override PagedRequestProvider<CDPItem> createProvider()
		{
			// ?.Count == 0 is false for a null list, so a null selection goes on to the second
			// call. An empty selection is sent as a one-entry list holding "empty". Null is passed
			// only when all categories are selected.
			if (selectedCategories?.Count == 0)
			{
				var emptyCategories = new List<string> { "empty" };
				return DependencyService.Get<IRegioService>().GetDestinations(Region, emptyCategories);
			}
			return DependencyService.Get<IRegioService>().GetDestinations(Region, AllCategoriesSelected() ? null : selectedCategories);
		}

		protected override RecyclerView.Adapter createAdapter()
		{
			// The listener is set in the initializer, before the list creates any rows, because
			// RegioAdapter hands it to each holder when that holder is created.
			return new RegioAdapter(
			  data, Glide.With(this), "otherlocations", Resource.Layout.item_destinations)
			{ ItemClickListener = this };
		}

		public void OnItemClick(CDPItem item)
		{
			DependencyService.Get<IAnalyticsService>()
			  .SendButtonEvent(ButtonName.ListeAusflugsziele, ScreenName.Details);
			IntentUtil.OpenCDPItemInAppBrowser(Activity, item, ButtonName.ListeAusflugsziele.ToString());
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			menu.Add(0, Resource.Id.filter, 0, OnTheRoadResources.Search)
				.SetIcon(Resource.Drawable.ic_search_black_24dp)
				.SetShowAsAction(ShowAsAction.Always);
		}

		/// <summary>
		/// Every selected menu item is treated as the search action and consumed. Only that one
		/// item is added in OnCreateOptionsMenu.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			DependencyService.Get<IAnalyticsService>()
			  .SendButtonEvent(ButtonName.ListeAusflugsziele, ScreenName.Suchen);
			StartLeisureFilterSheet(ButtonName.FilterAusflugsziele.ToString());
			return true;
		}
	}
}
