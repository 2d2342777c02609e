/*
 * Shows a screen with the standard section title and places a new ObnoNoFragment into the content
 * container each time the activity is created.
 */
using Android.App;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid.Ui.ObnoNo.EnergyServices;

namespace zennorex.Droid
{
    [Activity(Label = "ObnoNoActivity")]
    public class ObnoNoActivity : BaseActivity
    {
        public override ScreenName ScreenName
        {
            get { return ScreenName.None; }
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Title = SideMenuResources.Mein_SELLALIX;
            FragmentManager.BeginTransaction().Replace(Resource.Id.content, new ObnoNoFragment()).Commit();
        }
    }
}
