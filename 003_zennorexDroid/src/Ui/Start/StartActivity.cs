using Android.App;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Support.V7.Widget;
using zennorex.Core;

namespace zennorex.Droid.Ui.Start
{
    [Activity]
    public class StartActivity : BaseActivity
    {
        private StartFragment fragment;
        public override Core.ScreenName ScreenName => Core.ScreenName.Start;

        /// <summary>
        /// The handler is attached in OnResume and detached in OnStop, so the fragment is only
        /// updated while visible.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            AuthenticationChanged += OnAuthenticationChanged;
        }

        void OnAuthenticationChanged(bool authenticated)
        {
            fragment.UpdateView();
        }

        protected override void OnStop()
        {
            base.OnStop();
            AuthenticationChanged -= OnAuthenticationChanged;
        }

    }
}
