/*
 * Landing screen for users who are not logged in. It offers a login section, a calculator section
 * that hands off to the host activity's registration flow, and an image carousel with a tab
 * indicator. The carousel advances on its own every four seconds, but only while the fragment is
 * resumed. OnResume creates a repeating timer and OnPause detaches and discards it. Because the
 * timer fires on a background thread, each tick moves to the UI thread before it touches the
 * pager.
 */
using Android.OS;
using Android.Views;
using Android.Support.V4.View;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.Design.Widget;
using System.Collections.Generic;
using System.Timers;
using zennorex.Core;
using zennorex.Droid.Ui.Start;
using zennorex.Droid.Util;

namespace zennorex.Droid
{
	public class EnergyServicesNotLoggedInFragment : BaseFragment
    {
		ViewPager viewPager;
		/// <summary>
		/// Exists only between OnResume and OnPause; null at any other time.
		/// </summary>
		Timer pageTimer;

        public override ScreenName ScreenName { get { return ScreenName.MeinSELLALIX_NichtAngemeldet; } }

        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            var view = inflater.Inflate(Resource.Layout.energy_services_core_not_logedin_fragment, container, false);

            // Subtitle
            SubTitle = Core.Resources.MetanavigationResources.YouCanHeader;

			// LoginCalculate Section
			var loginStatic = view.FindViewById<StyleTextView>(Resource.Id.enterprisecustomerLabel);
			loginStatic.Configure(Core.Resources.MetanavigationResources.CustomerAlready, Core.Theme.Theme.NotLoggedInPage.TextAreaCustomerText);

			var loginBody = view.FindViewById<StyleTextView>(Resource.Id.startNotLoggedInLoginText);
			loginBody.Configure(Core.Resources.MetanavigationResources.LoginPrompt, Core.Theme.Theme.Common.PrimaryText);

			var calculatorStatic = view.FindViewById<StyleTextView>(Resource.Id.calcStatic);
			calculatorStatic.Configure(Core.Resources.MetanavigationResources.NotCustomerAlready, Core.Theme.Theme.NotLoggedInPage.TextAreaCustomerText);

			var calculatorBody = view.FindViewById<StyleTextView>(Resource.Id.calcBody);
			calculatorBody.Configure(Core.Resources.MetanavigationResources.CalculatePrompt, Core.Theme.Theme.Common.PrimaryText);

			var login_button = view.FindViewById<StyleButton>(Resource.Id.btnLogin);
			login_button.Configure(Core.Resources.MetanavigationResources.Login, Core.Theme.Theme.Button.Colored);
            // Starting login is delegated to IntentUtil with the host activity.
            login_button.Click += (sender, args) => 
		    {   
                startLoginUser();
            };

			var calculator_button = view.FindViewById<StyleButton>(Resource.Id.btnCalc);
			calculator_button.Configure(Core.Resources.MetanavigationResources.Calculator, Core.Theme.Theme.Button.Border);
			// Casts the host to BaseActivity, so hosting this fragment in any other activity
			// throws InvalidCastException on click.
			calculator_button.Click += (sender, args) =>
			{
				((BaseActivity)Activity).GoToRegisterUser();
			};

            viewPager = view.FindViewById<ViewPager>(Resource.Id.pager);
			// Five pages that share the same empty text, click action and key, and differ only by
			// their background drawable.
			List <StartItem> viewImages = new List<StartItem>();
			viewImages.Add(new StartItem ("", Resource.Drawable.startnotlog_background1, EventAction.Click ,"sellalix_de" ));
			viewImages.Add(new StartItem ("", Resource.Drawable.startnotlog_background2, EventAction.Click ,"sellalix_de" ));
			viewImages.Add(new StartItem ("", Resource.Drawable.startnotlog_background3, EventAction.Click ,"sellalix_de" ));
			viewImages.Add(new StartItem ("", Resource.Drawable.startnotlog_background4, EventAction.Click ,"sellalix_de" ));
			viewImages.Add(new StartItem ("", Resource.Drawable.startnotlog_background5, EventAction.Click ,"sellalix_de" ));

			// The adapter uses the host's SupportFragmentManager, which requires the host to be an
			// AppCompatActivity.
			FragmentManager fragmentManager = ((AppCompatActivity)Activity).SupportFragmentManager;
			viewPager.Adapter =  new Ui.Start.ImagePagerAdapter (fragmentManager, viewImages , false , true);
            var tabLayout = view.FindViewById<TabLayout>(Resource.Id.mylogo);
			// Links the tabs to the pager so that they act as a page indicator and follow the
			// automatic scrolling.
			tabLayout.SetupWithViewPager(viewPager);

            return view;
		}

        private void startLoginUser()
        {
			IntentUtil.GoToLoginUser(this.Activity);
        }

		public override void OnResume()
		{
			base.OnResume();

			// Start Timer for automatic scrolling of the images in viewpager
			this.pageTimer = new Timer(4000d);
			this.pageTimer.Elapsed += PageTimerOnElapsed;
			this.pageTimer.AutoReset = true;
			this.pageTimer.Start();
			
		}

		/// <summary>
		/// System.Timers raises Elapsed on a thread-pool thread, and Android views may only be
		/// changed on the UI thread, hence RunOnUiThread.
		/// </summary>
		private void PageTimerOnElapsed(object o, ElapsedEventArgs elapsedEventArgs)
        {
            Activity.RunOnUiThread(() =>
            {
				if (this.viewPager.Adapter != null && this.viewPager.Adapter.Count > 0)
				{
					// The index wraps around: with 5 pages and page 4 showing, (4 + 1) % 5 = 0, so
					// the carousel returns to the first image.
					int nextPage = (this.viewPager.CurrentItem + 1) % this.viewPager.Adapter.Count;

					this.viewPager.SetCurrentItem(nextPage, true);
				}
				else
				{
					// With no adapter or no pages there is nothing to advance to, so the current
					// item is selected again.
					this.viewPager.SetCurrentItem(this.viewPager.CurrentItem, true);
				}
            });
        }

		public override void OnPause()
		{
			base.OnPause();

			// Detaching the handler and dropping the timer lets the next OnResume build a fresh
			// timer, so handlers never pile up over repeated resume/pause cycles.
			if (this.pageTimer != null)
			{
				this.pageTimer.Elapsed -= this.PageTimerOnElapsed;
				this.pageTimer.Stop();
				this.pageTimer = null;
			}
		}
	}
}
