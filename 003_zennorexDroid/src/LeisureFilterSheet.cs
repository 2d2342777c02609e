/*
 * Bottom-sheet activity in which the user picks a region and a set of categories. The caller
 * supplies the available and selected categories, the current region and an analytics button name
 * as intent extras. Finish always stores a Result.Ok intent with the spinner's region and the
 * adapter's selected categories. The close button, the back key and the early exit for missing
 * extras all pass through Finish, so every way out returns that result. Analytics events are sent
 * when the spinner selection changes and for each category on exit.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using System.Collections.Generic;
using zennorex.Core;
using zennorex.Core.Resources;
using Xamarin.Forms;
using zennorex.Core.Theme;
using Android.Support.V7.App;
using Android.Support.V7.Widget;

namespace zennorex.Droid
{
    [Activity(Theme = "@style/CardActivity")]
    public class LeisureFilterSheet : AppCompatActivity
    {
        /// <summary>
        /// Extra keys are shared by the caller's request and this activity's result intent. Region
        /// and selected categories use the same keys in both directions.
        /// </summary>
        public const string EXTRA_ANALYTICS_BUTTON = "analytics_button";
        public const string EXTRA_SELECTED_REGION = "selected_region";
        public const string EXTRA_AVAILABLE_CATEGORIES = "available_filters";
        public const string EXTRA_SELECTED_CATEGORIES = "selected_filters";

        RecyclerView list;
        Spinner spinner;
        CategoryAdapter adapter;
        string region;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The slide-in transition is requested before the base OnCreate so it applies to this
            // activity's entrance.
            this.OverridePendingTransition(Resource.Animation.abc_slide_in_bottom, Resource.Animation.abc_slide_in_bottom);
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.filtersheet);
            
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                Window.SetStatusBarColor(Resources.GetColor(Resource.Color.white));
            }
            FindViewById(Resource.Id.close).Click += delegate
            {
                Finish();
            };

            FindViewById<StyleTextView>(Resource.Id.region_label).Configure(SettingsResources.RegionHeader, Core.Theme.Theme.Common.HintText);
            list = FindViewById<RecyclerView>(Resource.Id.list);
            spinner = FindViewById<Spinner>(Resource.Id.region_spinner);
            // Both category lists must be present. Otherwise the activity finishes at once, and
            // the empty adapter exists only so the result built in Finish can read its selection.
            if (Intent.HasExtra(EXTRA_SELECTED_CATEGORIES) && Intent.HasExtra(EXTRA_AVAILABLE_CATEGORIES))
            {
                List<string> all = new List<string>(Intent.GetStringArrayListExtra(EXTRA_AVAILABLE_CATEGORIES));
                List<string> selected = new List<string>(Intent.GetStringArrayListExtra(EXTRA_SELECTED_CATEGORIES));
                adapter = new CategoryAdapter(all, selected);
            }
            else
            {
                adapter = new CategoryAdapter(new List<string>(), new List<string>());
                Finish();
                return;
            }
            if (Intent.HasExtra(EXTRA_SELECTED_REGION))
            {
                region = Intent.GetStringExtra(EXTRA_SELECTED_REGION);
            }
            // Each selection change sends an event named by the caller's analytics button extra,
            // with the dropdown screen name as the second argument.
            spinner.ItemSelected += delegate { DependencyService.Get<IAnalyticsService>().SendButtonEvent(Intent.GetStringExtra(EXTRA_ANALYTICS_BUTTON), ScreenName.Dropdown.ToString()); };

            list.SetLayoutManager(new LinearLayoutManager(this));
            list.SetAdapter(adapter);

            // Not awaited, so the spinner has no items until the region list arrives.
            LoadRegions();
        }

        /// <summary>
        /// Fills the spinner and then preselects the first region equal to the one passed in. If
        /// the region is empty or not in the list, the spinner keeps its default first position.
        /// For example, a region matching index 2 of three entries selects index 2.
        /// </summary>
        protected async System.Threading.Tasks.Task LoadRegions()
        {
            var regions = await DependencyService.Get<zennorex.Core.Services.RegionService.IRegionService>().GetAllRegionsAsync();
            ArrayAdapter<string> regionAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, regions);
            spinner.Adapter = regionAdapter;
            if (!string.IsNullOrEmpty(region))
            {
                for (int i = 0; i < regions.Count; i++)
                {
                    if (region.Equals(regions[i]))
                    {
                        spinner.SetSelection(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The base implementation finishes the activity, which runs the overridden Finish and sets
        /// the result. The slide-out transition is then applied again.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            this.OverridePendingTransition(Resource.Animation.abc_slide_out_bottom, Resource.Animation.abc_slide_out_bottom);
        }

        /// <summary>
        /// Sends one event per selected category, followed by a submit event. It then packs the
        /// spinner's current region and the selected categories into the result intent.
        /// </summary>
        protected void UpdateResult()
        {
            IAnalyticsService analytics = DependencyService.Get<IAnalyticsService>();

            foreach (var filter in adapter.SelectedCategories)
            {
                analytics.SendButtonEvent(Intent.GetStringExtra(EXTRA_ANALYTICS_BUTTON), filter);
            }
            analytics.SendButtonEvent(Intent.GetStringExtra(EXTRA_ANALYTICS_BUTTON), ScreenName.SucheAbschicken.ToString());

            Intent data = new Intent();
            data.PutExtra(EXTRA_SELECTED_REGION, (string)spinner.SelectedItem);
            data.PutStringArrayListExtra(EXTRA_SELECTED_CATEGORIES, adapter.SelectedCategories);
            SetResult(Result.Ok, data);
        }

        /// <summary>
        /// The result must be set before base.Finish, or the caller would receive it without data.
        /// </summary>
        public override void Finish()
        {
            UpdateResult();
            base.Finish();
            this.OverridePendingTransition(Resource.Animation.abc_slide_out_bottom, Resource.Animation.abc_slide_out_bottom);
        }
    }
}
