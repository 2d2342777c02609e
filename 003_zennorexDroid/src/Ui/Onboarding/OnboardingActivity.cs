/*
 * Runs the app tour: a ViewPager of four image-and-headline pages with a dot indicator and one
 * button. OnboardingAdapter creates an OnboardingFragment for each position, passing the page
 * index in its arguments, and PageChangeListener relabels the button from Skip to Finish on the
 * last page. Every call to Finish marks the tour as completed and starts StartActivity; a tap on
 * the button also sends an analytics event naming the page that was left.
 */
using System;
using System.Runtime;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using zennorex.Core;
using zennorex.Droid.Ui.Start;
using Xamarin.Forms;

namespace zennorex.Droid.Ui.Onboarding
{
    [Activity]
    public class OnboardingActivity : AppCompatActivity,AnalyticsScreen
    {
        ViewPager pager;
        /// <summary>
        /// Public so PageChangeListener can change its label.
        /// </summary>
        public StyleButton skipButton { get; set; }
        IAnalyticsService analyticsService;

        public ScreenName ScreenName => ScreenName.App_Tour;
        TabLayout tabLayout;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Phones are locked to portrait and tablets to landscape, chosen by the IsTablet
            // boolean resource.
            if (!Resources.GetBoolean(Resource.Boolean.IsTablet))
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }
            else
            {
                RequestedOrientation = ScreenOrientation.Landscape;
            }
            SetContentView(Resource.Layout.activity_onboarding);
            analyticsService = DependencyService.Get<IAnalyticsService>();
            // The screen is reported as App_Tour through the ScreenName property this class
            // exposes as an AnalyticsScreen.
            analyticsService.EnterScreen(this);

            pager = FindViewById<ViewPager>(Resource.Id.viewpager);
            pager.Adapter = new OnboardingAdapter(SupportFragmentManager);
            skipButton = FindViewById<StyleButton>(Resource.Id.skip_button);
            skipButton.Configure(Core.Resources.StringResources.Skip, Core.Theme.Theme.Button.Colored);
            tabLayout = FindViewById<TabLayout>(Resource.Id.tabDots);
            // SetupWithViewPager links the dots to the pager, so tabLayout.SelectedTabPosition
            // follows the current page that the skip handler reads.
            tabLayout.SetupWithViewPager(pager);
            skipButton.Click += SkipButton_Click;
            //workaround. just load page 1 on startup
            pager.SetCurrentItem(0, false);



            // The listener keeps a reference to this activity to reach skipButton.
            pager.AddOnPageChangeListener(new PageChangeListener(this));

        }

        /// <summary>
        /// Finish runs first and its override already sets AppTourCompleted and starts
        /// StartActivity, so the flag is set twice. Pages 0 to 3 each map to their own exit event;
        /// any other position sends none.
        /// </summary>
        void SkipButton_Click(object sender, EventArgs e)
        {
            Finish();
            Settings.AppTourCompleted = true;

            switch (tabLayout.SelectedTabPosition)
            {
                case 0: analyticsService.SendButtonEvent(ButtonName.Screen1_Absprung, ScreenName); break;
                case 1: analyticsService.SendButtonEvent(ButtonName.Screen2_Absprung, ScreenName); break;
                case 2: analyticsService.SendButtonEvent(ButtonName.Screen3_Absprung, ScreenName); break;
                case 3: analyticsService.SendButtonEvent(ButtonName.Screen4_Absprung, ScreenName); break;





            }
        }

		/// <summary>
		/// Every call to Finish, including the one a back press makes, marks the tour done and
		/// opens StartActivity.
		/// </summary>
		public override void Finish()
		{
			base.Finish();
			Settings.AppTourCompleted = true;
			StartActivity(typeof(StartActivity));
        }
	}


    /// <summary>
    /// FragmentStatePagerAdapter keeps only nearby page fragments and saves the state of the
    /// others.
    /// </summary>
    public class OnboardingAdapter : Android.Support.V4.App.FragmentStatePagerAdapter
    {
        public OnboardingAdapter(Android.Support.V4.App.FragmentManager fm) : base(fm)
        {
        }

        /// <summary>
        /// The page count follows the image array, four entries; fragments index the titles with
        /// the same position, so both arrays must stay the same length.
        /// </summary>
        public override int Count => OnboardingFragment.OnboardingImages.Length;

        public override Android.Support.V4.App.Fragment GetItem(int position) =>
            OnboardingFragment.newInstance(position);
    }

    public class PageChangeListener : Java.Lang.Object, ViewPager.IOnPageChangeListener
    {
        OnboardingActivity onboardingActivity;

        public PageChangeListener(OnboardingActivity onboardingActivity)
        {
            this.onboardingActivity = onboardingActivity;
        }

        public void Dispose()
        {

        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {

        }

        public void OnPageScrollStateChanged(int state)
        {

        }

        /// <summary>
        /// Only page 3, the last of the four, shows the Finish label; every other page shows Skip,
        /// so a change in page count needs this switch changed too.
        /// </summary>
        public void OnPageSelected(int position)
        {
            switch (position)
            {
                case 0:
                    onboardingActivity.skipButton.Text = Core.Resources.AppTourResources.Skip;
                    break;
                case 1:
                    onboardingActivity.skipButton.Text = Core.Resources.AppTourResources.Skip;
                    break;
                case 2:
                    onboardingActivity.skipButton.Text = Core.Resources.AppTourResources.Skip;

                    break;
                case 3:
                    onboardingActivity.skipButton.Text = Core.Resources.AppTourResources.Finish;

                    break;
            }

        }
    }

    public class OnboardingFragment : Android.Support.V4.App.Fragment
    {

        /// <summary>
        /// Parallel arrays indexed by page number; being static, the titles are read once when the
        /// class is first used.
        /// </summary>
        public static int[] OnboardingImages =
        { Resource.Drawable.onboarding_1,
          Resource.Drawable.onboarding_2,
          Resource.Drawable.onboarding_3,
          Resource.Drawable.onboarding_4
        };
        public static string[] OnboardingTitles ={
                Core.Resources.AppTourResources.Headline1,
                Core.Resources.AppTourResources.Headline2,
                Core.Resources.AppTourResources.Headline3,
                Core.Resources.AppTourResources.Headline4

        };

        ImageView image;
        StyleTextView title;
        StyleButton skipButton;
        /// <summary>
        /// The page index is kept in the arguments bundle, which Android restores when it recreates
        /// the fragment, rather than in a field.
        /// </summary>
        public static OnboardingFragment newInstance(int page)
        {
            OnboardingFragment fragment = new OnboardingFragment();
            Bundle args = new Bundle(1);
            args.PutInt("page", page);
            fragment.Arguments = args;
            return fragment;
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_onboarding, container, false);
            image = view.FindViewById<ImageView>(Resource.Id.onboarding_image);
            title = view.FindViewById<StyleTextView>(Resource.Id.onboarding_title);
 
            return view;

        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {

            // Missing arguments fall back to page 0; an index outside the arrays throws
            // IndexOutOfRangeException.
            int index = Arguments.GetInt("page", 0);
            title.ApplyStyle(Core.Theme.Theme.Common.SubHeadlineText);
            title.Text = OnboardingTitles[index];
            //workaround glide does not show emulator images properly
            Glide.With(this).Load(OnboardingImages[index]).SkipMemoryCache(true).DiskCacheStrategy(Com.Bumptech.Glide.Load.Engine.DiskCacheStrategy.None).Into(image);

        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // image is assigned in OnCreateView; clearing it releases the drawable held by the
            // view.
            image.SetImageDrawable(null);

        }
    }
}
