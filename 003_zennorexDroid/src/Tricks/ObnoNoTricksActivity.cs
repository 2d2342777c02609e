/*
 * Hosts the video list screen. It sets the title and a one-line subtitle and removes the tablet
 * margins. It adds the list fragment under the tag "tricks" only when none exists yet, so a
 * recreated activity keeps the fragment the system restored.
 */
using Android.OS;
using Android.App;
using zennorex.Core.Resources;

namespace zennorex.Droid.Tricks
{
    /// <summary>
    /// Screen size and orientation changes are handled without recreating the activity.
    /// </summary>
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]
    public class ObnoNoTricksActivity : BaseActivity
    {
		public override zennorex.Core.ScreenName ScreenName => zennorex.Core.ScreenName.EnergieTippsUndTricks;

		protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Title = SideMenuResources.Mein_SELLALIX;
            // Newlines in the resource text are replaced with spaces, so the subtitle shows on one
            // line.
            SubTitle = MetanavigationResources.Tricks.Replace("\n", " ");
            RemoveTabletMargins();

            var tricksFragment = FragmentManager.FindFragmentByTag<EnergyTricksFragment>("tricks");
			if (tricksFragment == null)
			{
				tricksFragment = new EnergyTricksFragment();
				FragmentManager.BeginTransaction()
							   .Replace(Resource.Id.content, tricksFragment, "tricks")
							   .Commit();
			}
		}
    }
}
