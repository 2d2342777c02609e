/*
 * Settings screen with a region picker, a notification checkbox, a link to the app's system
 * settings page and the version name. OnCreateView binds the views and wires up the checkbox and
 * the link. OnResume calls LoadModel on every resume to fetch the regions, fill the spinner and
 * select the saved region. The content stays hidden behind the progress bar until LoadModel
 * finishes, and only a user's change of spinner selection is sent to the region service.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using zennorex.Core.Resources;
using zennorex.Core.Services.RegionService;
using zennorex.Core.Theme;
using Theme = zennorex.Core.Theme.Theme;
using SettingsResources = zennorex.Core.Resources.SettingsResources;
using DependencyService = Xamarin.Forms.DependencyService;
using Settings = zennorex.Core.Settings;

namespace zennorex.Droid
{
    public class SettingsFragment : Fragment
    {
        StyleTextView regionHeader;
        StyleTextView regionDescription;
        StyleTextView pushHeader;
        StyleTextView pushDescription;
        StyleTextView locationHeader;
        StyleTextView locationDescription;
        StyleTextView locationChangeBeginning;
        StyleTextView locationChangeEnd;
        StyleCheckbox notificationCheckbox;

        List<string> regions;

        Spinner RegionSpinner;

        /// <summary>
        /// Holds the ItemSelected handler attached by the latest LoadModel.
        /// </summary>
        EventHandler<AdapterView.ItemSelectedEventArgs> regionSelectedHandler;

        private ProgressBar bar;

        private LinearLayout containerLayout;

        public override void OnResume()
        {
            base.OnResume();

            LoadModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_y_settings, container, false);
            regionHeader = view.FindViewById<StyleTextView>(Resource.Id.regionHeader);
            regionDescription = view.FindViewById<StyleTextView>(Resource.Id.regionDescription);
            RegionSpinner = view.FindViewById<Spinner>(Resource.Id.RegionSpinner);
            StyleTextView versionView = view.FindViewById<StyleTextView>(Resource.Id.VersionView);
            containerLayout = view.FindViewById<LinearLayout>(Resource.Id.settings_container);
            bar = view.FindViewById<ProgressBar>(Resource.Id.Settings_LoadingBar);
            pushHeader = view.FindViewById<StyleTextView>(Resource.Id.pushHeader);
            pushDescription = view.FindViewById<StyleTextView>(Resource.Id.pushDescription);
            locationHeader = view.FindViewById<StyleTextView>(Resource.Id.locationHeader);
            locationDescription = view.FindViewById<StyleTextView>(Resource.Id.locationDescription);
            locationChangeBeginning = view.FindViewById<StyleTextView>(Resource.Id.locationChangeBeginning);
            locationChangeEnd = view.FindViewById<StyleTextView>(Resource.Id.locationChangeLinkText);
            notificationCheckbox = view.FindViewById<StyleCheckbox>(Resource.Id.notificationCheckbox);

            // The checkbox starts from the stored setting, and every change writes the new state
            // straight back to Settings.AndroidNotification.
            notificationCheckbox.Checked = Settings.AndroidNotification;
            notificationCheckbox.CheckedChange += (s, e) =>
            {
                if(notificationCheckbox.Checked)
                {
                    Settings.AndroidNotification = true;
                }
                else
                {
                    Settings.AndroidNotification = false;
                }
            };

            regionHeader.Configure(SettingsResources.RegionHeader, Theme.Settings.HeadlineText);
            regionDescription.Configure(SettingsResources.RegionDescription, Theme.Settings.DescriptionText);
            pushHeader.Configure(SettingsResources.PushHeader, Theme.Settings.HeadlineText);
            pushDescription.Configure(SettingsResources.PushDescription, Theme.Settings.DescriptionText);
            locationHeader.Configure(SettingsResources.AllowLocationHeader, Theme.Settings.HeadlineText);
            locationDescription.Configure(SettingsResources.AllowLocationDescription, Theme.Settings.DescriptionText);
            locationChangeBeginning.Configure(SettingsResources.AllowLocationLinkBeginning, Theme.Settings.DescriptionText);
            locationChangeEnd.Configure(SettingsResources.AllowLocationLink, Theme.Settings.LinkText);
            locationChangeEnd.Click += (object sender, System.EventArgs args) =>
            {
                // Opens the system app details screen for this package. On a device with no
                // activity for that intent, the tap does nothing.
                var intent = new Intent();
                intent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
                var uri = Android.Net.Uri.FromParts("package", Activity.PackageName, null);
                intent.SetData(uri);
                try
                {
                    StartActivity(intent);
                }
                catch (ActivityNotFoundException)
                {
                }
            };

            // GetPackageInfo is called with flags 0, since only VersionName is read.
            String version = Android.App.Application.Context.ApplicationContext.PackageManager.GetPackageInfo(Android.App.Application.Context.ApplicationContext.PackageName, 0).VersionName;
            versionView.Text = SettingsResources.Version + ": " + version;
            return view;
        }

        /// <summary>
        /// async void: exceptions from GetAllRegionsAsync are not observed by any caller. If the
        /// fragment's views or Activity are gone when the await resumes, nothing further is done.
        /// </summary>
        private async void LoadModel()
        {
            IRegionService regionService = DependencyService.Get<IRegionService>();
            regions = await regionService.GetAllRegionsAsync();
            // The fragment may have been detached, or its view destroyed, while the regions were
            // loading, so RegionSpinner is not touched in that case.
            if (Activity == null || View == null)
            {
                return;
            }

            ArrayAdapter<string> dataAdapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, regions);
            RegionSpinner.Adapter = dataAdapter;

            string currentRegion = Settings.Region;
            // Every entry is checked, so if the saved region appears more than once the last match
            // is selected. With no match the spinner keeps its current position.
            for (int i = 0; i < regions.Count; i++)
            {
                if (regions[i] == currentRegion)
                {
                    RegionSpinner.SetSelection(i);
                }
            }

            // Remembers the position after the adapter is set and the saved region selected, so
            // the ItemSelected event the spinner raises for that position is not taken as a user
            // choice.
            var initialSpinnerPosition = RegionSpinner.SelectedItemPosition;

            // The handler from an earlier load is removed first, so only one stays attached.
            if (regionSelectedHandler != null)
            {
                RegionSpinner.ItemSelected -= regionSelectedHandler;
            }
            regionSelectedHandler = (sender, args) =>
            {
                // Only a position different from the last known one counts as a change. For
                // example, with the saved region at index 2, the first event for position 2 is
                // ignored, while picking index 4 saves that region and makes 4 the new reference.
                if (args.Position != initialSpinnerPosition)
                {
                    initialSpinnerPosition = args.Position;
                    // The returned task is not awaited, so the handler returns before the region
                    // is stored and a failure is not seen here.
                    regionService.SetRegionForNameAsync(RegionSpinner.SelectedItem.ToString());
                }
            };
            RegionSpinner.ItemSelected += regionSelectedHandler;

            // Only now is the loaded content shown in place of the progress bar.
            bar.Visibility = ViewStates.Gone;
            containerLayout.Visibility = ViewStates.Visible;
        }
    }
}
