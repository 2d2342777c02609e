/*
 * Card-styled activity that hosts the settings fragment under a settings title. The close icon in
 * the left action slot finishes the activity.
 */
using Android.App;
using Android.Util;
using zennorex.Core;
using zennorex.Core.Resources;
using Xamarin.Forms;

namespace zennorex.Droid
{
    [Activity(Label = "SettingsActivity", Theme = "@style/CardActivity")]
    public class SettingsActivity : BaseCardActivity
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Closing through Finish returns to the screen that started it, such as the leisure
            // screen, whose OnStart then runs again.
            SetLeftAction(Resource.Drawable.close, () => Finish());
            Title = SettingsResources.Title;
            SetFragment(new SettingsFragment());
        }

        private void Save()
        {
        }
    }
}
