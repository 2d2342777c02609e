using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Support.V7.App;
using zennorex.Core;
using zennorex.Core.Resources;
using Xamarin.Forms;

namespace zennorex.Droid
{
    /// <summary>
    /// Search sheet of the map: the user types an address, which is geocoded; the result is a box
    /// around the place found (extras swlat, swlng, nelat, nelng). The current map adapter's filter
    /// panel, if any, sits below the address and is applied when the sheet is confirmed.
    /// </summary>
    [Activity(Theme = "@style/CardActivity")]
    public class FilterSearchSheet : AppCompatActivity
    {
        /// <summary>
        /// Half the height of the returned box in degrees, about 1.1 km, so the box stays well
        /// inside the area for which parking spaces are loaded.
        /// </summary>
        private const double HALF_BOX = 0.01;

        private StyleEditText address;
        private StyleButton searchButton;
        private ExtraSearchFragment extraSearch;
        private IAnalyticsService analytics;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            OverridePendingTransition(Resource.Animation.abc_slide_in_bottom, Resource.Animation.abc_slide_in_bottom);
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.filter_search_sheet);
            analytics = DependencyService.Get<IAnalyticsService>();
            var adapter = DependencyService.Get<IMapAdapterService>().CurrentAdapter;

            FindViewById(Resource.Id.close).Click += delegate
            {
                analytics.SendButtonEvent(ButtonName.SucheSchliessen, adapter?.ScreenName ?? ScreenName.None);
                Finish();
            };
            FindViewById<StyleTextView>(Resource.Id.headline).Configure(adapter?.SearchTitle ?? OnTheRoadResources.Search, Core.Theme.Theme.Common.HeadlineText);
            address = FindViewById<StyleEditText>(Resource.Id.address);
            address.ApplyStyle(Core.Theme.Theme.Common.InputText);
            address.Hint = OnTheRoadResources.SearchHint;
            searchButton = FindViewById<StyleButton>(Resource.Id.search_button);
            searchButton.Configure(OnTheRoadResources.Search, Core.Theme.Theme.Button.Colored);
            searchButton.Click += async delegate { await SearchAsync(); };

            // A fresh panel replaces one the fragment manager may have restored, so it always
            // belongs to the adapter that is current now.
            extraSearch = adapter?.ExtraSearchFragment;
            if (extraSearch != null)
            {
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.container, extraSearch).Commit();
            }
        }

        /// <summary>
        /// An empty address only applies the filter and returns Canceled, so the map reloads in
        /// place. A place that cannot be found keeps the sheet open with an alert and applies
        /// nothing.
        /// </summary>
        private async Task SearchAsync()
        {
            analytics.SendButtonEvent(ButtonName.Adresssuche, ScreenName.SucheAbschicken);
            var text = address.Text?.Trim();
            if (string.IsNullOrEmpty(text))
            {
                extraSearch?.Apply();
                SetResult(Result.Canceled);
                Finish();
                return;
            }

            searchButton.Enabled = false;
            Address place = null;
            try
            {
                place = (await new Geocoder(this).GetFromLocationNameAsync(text, 1))?.FirstOrDefault();
            }
            catch (Exception)
            {
                // No network or no geocoder: handled like a place that was not found.
            }
            searchButton.Enabled = true;

            if (place == null)
            {
                AlertSheet.ShowAlertSheet(this, OnTheRoadResources.SearchDidFailAlertHeader, OnTheRoadResources.SearchDidFailAlertBody);
                return;
            }

            extraSearch?.Apply();
            // Degrees of longitude shrink towards the poles, so the box is widened to stay square.
            double halfWidth = HALF_BOX / Math.Cos(place.Latitude * Math.PI / 180);
            var data = new Intent();
            data.PutExtra("swlat", place.Latitude - HALF_BOX);
            data.PutExtra("swlng", place.Longitude - halfWidth);
            data.PutExtra("nelat", place.Latitude + HALF_BOX);
            data.PutExtra("nelng", place.Longitude + halfWidth);
            SetResult(Result.Ok, data);
            Finish();
        }

        public override void Finish()
        {
            base.Finish();
            OverridePendingTransition(Resource.Animation.abc_slide_out_bottom, Resource.Animation.abc_slide_out_bottom);
        }
    }
}
