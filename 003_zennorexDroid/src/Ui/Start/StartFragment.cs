using System.Linq;
using System.Timers;
using Android.OS;
using Android.Views;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.Design.Widget;
using zennorex.Core;
using zennorex.Core.Services.DynamicImageService;
using zennorex.Core.Services.ImageService.Model;
using Xamarin.Forms;
using View = Android.Views.View;

namespace zennorex.Droid.Ui.Start
{
    /// <summary>
    /// Start screen: the teaser images of the dynamic content feed in a pager with a dot indicator
    /// that advances by itself.
    /// </summary>
    public class StartFragment : BaseFragment
    {
        /// <summary>
        /// Used while the feed gives no scroll timer; the feed's value is read as seconds.
        /// </summary>
        const int DEFAULT_SCROLL_SECONDS = 4;

        ViewPager viewPager;
        TabLayout indicator;
        Timer pageTimer;
        int scrollSeconds = DEFAULT_SCROLL_SECONDS;

        public override ScreenName ScreenName => ScreenName.Startseite;

        public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_start, container, false);
            viewPager = view.FindViewById<ViewPager>(Resource.Id.pager);
            indicator = view.FindViewById<TabLayout>(Resource.Id.mylogo);
            return view;
        }

        /// <summary>
        /// Loading starts once BaseFragment has placed the content, so the loading state can be
        /// shown.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            UpdateView();
        }

        public override void OnReloadClicked()
        {
            UpdateView();
        }

        /// <summary>
        /// Reloads the teasers, e.g. after a login or logout. The phone or tablet image is chosen
        /// by the isTablet resource; an empty feed shows the network error with its reload button.
        /// </summary>
        public async void UpdateView()
        {
            // Nothing to refresh before the view exists; OnViewCreated loads then.
            if (viewPager == null)
            {
                return;
            }
            ShowNonModalLoading(true);
            var model = await DependencyService.Get<IDynamicImageService>().GetStartTeaserModel();
            // The fragment may have been detached while the feed was loading.
            if (Activity == null)
            {
                return;
            }
            if (model.TeaserImages.Count == 0)
            {
                ShowError(ErrorTypes.NetworkError);
                return;
            }

            var isTablet = Resources.GetBoolean(Resource.Boolean.isTablet);
            var pages = model.TeaserImages.Select(image => ToStartItem(image, isTablet)).ToList();
            scrollSeconds = model.ScrollTimer > 0 ? model.ScrollTimer : DEFAULT_SCROLL_SECONDS;
            if (pageTimer != null)
            {
                pageTimer.Interval = scrollSeconds * 1000d;
            }

            viewPager.Adapter = new ImagePagerAdapter(((AppCompatActivity)Activity).SupportFragmentManager, pages, false, true);
            indicator.SetupWithViewPager(viewPager);
            ShowNonModalLoading(false);
        }

        /// <summary>
        /// A teaser without a link opens nothing and logs no event; otherwise the link is the
        /// event label.
        /// </summary>
        static StartItem ToStartItem(ImageModel image, bool isTablet)
        {
            var hasLink = !string.IsNullOrEmpty(image.Link);
            return new StartItem(image.Link, 0, hasLink ? EventAction.Click : EventAction.None, image.Link)
            {
                ImageURI = isTablet ? image.Tablet?.Url : image.Phone?.Url
            };
        }

        /// <summary>
        /// One timer runs while the screen is resumed, as in EnergyServicesNotLoggedInFragment.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            pageTimer = new Timer(scrollSeconds * 1000d);
            pageTimer.Elapsed += PageTimerOnElapsed;
            pageTimer.AutoReset = true;
            pageTimer.Start();
        }

        /// <summary>
        /// Timer ticks arrive on a pool thread; paging wraps from the last page to the first.
        /// </summary>
        void PageTimerOnElapsed(object sender, ElapsedEventArgs args)
        {
            Activity?.RunOnUiThread(() =>
            {
                var count = viewPager.Adapter?.Count ?? 0;
                if (count > 0)
                {
                    viewPager.SetCurrentItem((viewPager.CurrentItem + 1) % count, true);
                }
            });
        }

        public override void OnPause()
        {
            base.OnPause();
            if (pageTimer != null)
            {
                pageTimer.Elapsed -= PageTimerOnElapsed;
                pageTimer.Stop();
                pageTimer = null;
            }
        }
    }
}
