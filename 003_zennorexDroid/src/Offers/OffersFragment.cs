/*
 * The offers tab: it inflates a RecyclerView and starts an async load that fills it with offers
 * from IAppsOffersService while a loading overlay is shown. Each row click logs an analytics event
 * and opens the offer's link with a view intent.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using AndroidHUD;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Services.AppsOffers;
using zennorex.Droid.Ui.Base;
using Xamarin.Forms;
using R = zennorex.Droid.Resource.Layout;
using View = Android.Views.View;

namespace zennorex.Droid.Offers
{
    public class OffersFragment : BaseFragment, IItemClickListener<OffersViewModel>
    {
        private RecyclerView list;
        private List<OffersViewModel> data;

        public override ScreenName ScreenName => ScreenName.TabAngebote;

        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View root = inflater.Inflate(R.Fragment_List, container, false);

            list = root.FindViewById<RecyclerView>(Resource.Id.list);
            LinearLayoutManager lm = new LinearLayoutManager(container.Context);
            list.SetLayoutManager(lm);
            SetAdapter(lm);

            // The empty view is hidden in every case, because an empty result is replaced by a
            // placeholder row instead.
            root.FindViewById(Resource.Id.empty).Visibility = ViewStates.Gone;

            return root;
        }

        /// <summary>
        /// This runs as async void, so the view is returned before the data arrives and the list
        /// stays without an adapter until the await completes.
        /// </summary>
        private async void SetAdapter(LinearLayoutManager lm)
        {
            AndHUD.Shared.Show(Activity, MoveResources.LoadingIndicator, -1, MaskType.Black);
            data = await DependencyService.Get<IAppsOffersService>().GetOffersListAsync();
            OffersAdapter adapter;

            // When no offers come back, one placeholder entry is added. Its ImageUrl holds the
            // string form of a drawable resource id, which the view holder recognises. Its adapter
            // gets a null listener and a null layout manager, so taps neither open a link nor
            // expand the row.
            if (data.Count == 0)
            {
                data.Add(new OffersViewModel() { ImageUrl = Resource.Drawable.iphonetwo.ToString() });
                adapter = new OffersAdapter(data, null, null);
            }
            else
            {
                adapter = new OffersAdapter(data, this, lm);
            }

            list.SetAdapter(adapter);
            AndHUD.Shared.Dismiss();
        }

        public void OnItemClick(OffersViewModel item)
        {
            DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.ListeAngebote, item.ScreenName);

            var uri = Android.Net.Uri.Parse(item.Link);
            var intent = new Intent(Intent.ActionView, uri);

            // If no installed app can handle the link, ActivityNotFoundException is caught and the
            // tap simply does nothing.
            try
            {
                Activity.StartActivity(intent);
            }
            catch (ActivityNotFoundException)
            {
            }
        }
    }
}
