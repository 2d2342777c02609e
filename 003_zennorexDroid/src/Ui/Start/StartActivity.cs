/*
 * Hosts StartFragment and refreshes it whenever the inherited AuthenticationChanged event fires.
 */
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
        /// <summary>
        /// Kept so the authentication handler can reach the fragment found or created in OnCreate.
        /// </summary>
        private StartFragment fragment;
        public override Core.ScreenName ScreenName => Core.ScreenName.Start;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Looked up by tag first so a fragment restored after recreation is reused.
            fragment = FragmentManager.FindFragmentByTag<StartFragment>("start");
            if (fragment == null)
            {
                fragment = new StartFragment();
                FragmentManager.BeginTransaction().Replace(Resource.Id.content, fragment, "start").Commit();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Subscribing here and unsubscribing in OnStop limits refreshes to the span between
            // resume and stop.
            AuthenticationChanged += OnAuthenticationChanged;
        }

        void OnAuthenticationChanged(bool authenticated)
        {
            // The authenticated flag is not passed on; the fragment is only asked to update its
            // view.
            fragment.UpdateView();
        }

        protected override void OnStop()
        {
            base.OnStop();
            AuthenticationChanged -= OnAuthenticationChanged;
        }

    }
}
