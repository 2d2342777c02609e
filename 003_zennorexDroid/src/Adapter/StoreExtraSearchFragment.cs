/*
 * A filter panel for the stores map that works the same way as the parking panel, but with three
 * checkboxes: service points, partners and heat-plus. They start from the StoresMapAdapter's
 * flags, and label or click-area taps flip a box locally. Apply sends one analytics event per box,
 * then calls StoresMapAdapter.SetFilter with all three values. SetFilter only stores them for the
 * next GetMapMarkers call.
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
    /// The three checkbox fields are assigned in OnCreateView. Apply reads them, so it relies on
    /// the view already existing.
    /// </summary>
    public class StoreExtraSearchFragment : ExtraSearchFragment
    {
        private StoresMapAdapter adapter;
        private StyleCheckbox servicePoints;
        private StyleCheckbox partner;
        private StyleCheckbox heatPlus;

        public StoreExtraSearchFragment(StoresMapAdapter adapter)
        {
            this.adapter = adapter;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(R.Fragment_Store_Extra_Search, container, false);

            servicePoints = view.FindViewById<StyleCheckbox>(Resource.Id.Servicepoint_Checkbox);
            partner = view.FindViewById<StyleCheckbox>(Resource.Id.Partner_Checkbox);
            heatPlus = view.FindViewById<StyleCheckbox>(Resource.Id.HeatPlus_Checkbox);

            // Each option pairs a styled label with a separate click area. Both are wired to the
            // same toggle handler, so the whole row acts as a switch for its checkbox.
            var spText = view.FindViewById<StyleTextView>(Resource.Id.Servicepoint);
            spText.Configure(OnTheRoadResources.SELLALIXServicePoint, Theme.Common.PrimaryText);

            spText.Click += SpOnClick;
            view.FindViewById(Resource.Id.Servicepoint_Click_Area).Click += SpOnClick;

            var partnerText = view.FindViewById<StyleTextView>(Resource.Id.Partner);
            partnerText.Configure(OnTheRoadResources.SELLALIXPartner, Theme.Common.PrimaryText);

            partnerText.Click += PartnertOnClick;
            view.FindViewById(Resource.Id.Partner_Click_Area).Click += PartnertOnClick;

            var heatText = view.FindViewById<StyleTextView>(Resource.Id.HeatPlus);
            heatText.Configure(OnTheRoadResources.SELLALIXHeatPlus, Theme.Common.PrimaryText);

            heatText.Click += HeatOnClick;
            view.FindViewById(Resource.Id.HeatPlus_Click_Area).Click += HeatOnClick;

            // The initial states copy the adapter's current flags. On the first open all three
            // come up checked, because the adapter defaults each flag to true.
            servicePoints.Checked = adapter.ServicePoints;
            partner.Checked = adapter.Partner;
            heatPlus.Checked = adapter.HeatPlus;
            return view;
        }

        private void HeatOnClick(object sender, EventArgs eventArgs) => heatPlus.Checked = !heatPlus.Checked;

        private void PartnertOnClick(object sender, EventArgs eventArgs) => partner.Checked = !partner.Checked;

        private void SpOnClick(object sender, EventArgs eventArgs) => servicePoints.Checked = !servicePoints.Checked;

        /// <summary>
        /// One MapFilter event is sent per option, in the order service point, partner, heat-plus,
        /// each with its An or Aus screen name. The three values are then handed to SetFilter in
        /// that same order, which matches its parameter order.
        /// </summary>
        public override void Apply()
        {
            var service = DependencyService.Get<IAnalyticsService>();
            service.SendButtonEvent(ButtonName.MapFilter, servicePoints.Checked ? ScreenName.MapFilterServicePunktAn : ScreenName.MapFilterServicePunktAus);
            service.SendButtonEvent(ButtonName.MapFilter, partner.Checked ? ScreenName.MapFilterResellerAn : ScreenName.MapFilterResellerAus);
            service.SendButtonEvent(ButtonName.MapFilter, heatPlus.Checked ? ScreenName.MapFilterWaermePlusAn : ScreenName.MapFilterWaermePlusAus);

            adapter.SetFilter(servicePoints.Checked, partner.Checked, heatPlus.Checked);
        }
    }
}
