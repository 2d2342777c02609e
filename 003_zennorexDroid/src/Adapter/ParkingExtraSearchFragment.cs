/*
 * A filter panel for parking on the map: it shows two checkboxes, garage and lot, and starts them
 * from the ParkingMapAdapter's current flags. Taps on a label or its click area only flip the
 * checkbox. Nothing reaches the adapter until Apply runs. Apply then logs the state of each box as
 * an analytics event and passes both values to adapter.SetFilter in one call.
 */
using System;

using Android.OS;
using Android.Support.V4.App;

using Android.Views;
using Com.Google.Maps.Android.Clustering.Algo;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using zennorex.Droid.Ui.OnTheRoad.Adapter;
using Xamarin.Forms;
using R = zennorex.Droid.Resource.Layout;
using View = Android.Views.View;

namespace zennorex.Droid.Adapter
{
    /// <summary>
    /// The checkbox fields are assigned only in OnCreateView, so Apply and the click handlers need
    /// the view to have been created first.
    /// </summary>
    public class ParkingExtraSearchFragment : ExtraSearchFragment
    {
        private ParkingMapAdapter adapter;
        private StyleCheckbox parkingGarage;
        private StyleCheckbox parkingLot;

        public ParkingExtraSearchFragment(ParkingMapAdapter adapter)
        {
            this.adapter = adapter;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(R.Fragment_Parking_Extra_Search, container, false);

            parkingGarage = view.FindViewById<StyleCheckbox>(Resource.Id.Parking_Garage_Checkbox);
            parkingLot = view.FindViewById<StyleCheckbox>(Resource.Id.Parking_Lot_Checkbox);

            var garageText = view.FindViewById<StyleTextView>(Resource.Id.Parking_Garage);
            // Each row has three tappable parts: the checkbox, its label and a larger click area.
            // The label and the click area share one handler, so a tap on either one flips the
            // same box.
            garageText.Configure(OnTheRoadResources.ParkingGarage, Theme.Common.PrimaryText);

            garageText.Click += GarageOnClick;
            view.FindViewById(Resource.Id.Parking_Garage_Click_Area).Click += GarageOnClick;

            var lotText = view.FindViewById<StyleTextView>(Resource.Id.Parking_Lot);
            lotText.Configure(OnTheRoadResources.ParkingLot, Theme.Common.PrimaryText);

            lotText.Click += LotOnClick;
            view.FindViewById(Resource.Id.Parking_Lot_Click_Area).Click += LotOnClick;

            // The boxes start from the adapter's stored flags rather than from layout defaults, so
            // reopening the panel shows the filter that was last applied.
            parkingGarage.Checked = adapter.ParkingGarage;
            parkingLot.Checked = adapter.ParkingLot;
            return view;
        }

        private void LotOnClick(object sender, EventArgs eventArgs) => parkingLot.Checked = !parkingLot.Checked;

        private void GarageOnClick(object sender, EventArgs eventArgs) => parkingGarage.Checked = !parkingGarage.Checked;

        /// <summary>
        /// Two analytics events are sent, one per box, each picking the on or off screen name. For
        /// example, garage checked and lot unchecked sends MapFilterParkhausAn and then
        /// MapFilterParkplatzAus. Only after that are the values written to the adapter.
        /// </summary>
        public override void Apply()
        {
            var service = DependencyService.Get<IAnalyticsService>();
            service.SendButtonEvent(ButtonName.MapFilter, parkingGarage.Checked ? ScreenName.MapFilterParkhausAn : ScreenName.MapFilterParkhausAus);
            service.SendButtonEvent(ButtonName.MapFilter, parkingLot.Checked ? ScreenName.MapFilterParkplatzAn : ScreenName.MapFilterParkplatzAus);

            adapter.SetFilter(parkingGarage.Checked, parkingLot.Checked);
        }
    }
}
