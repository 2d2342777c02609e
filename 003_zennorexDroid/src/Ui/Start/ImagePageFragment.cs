/*
 * One page of the start screen's image pager. newInstance copies everything the page needs from a
 * StartItem into the fragment arguments, so the page can be rebuilt from them alone. The view uses
 * a full-width or normal layout and loads its image either from a URI through FFImageLoading or
 * from a drawable resource through Glide. A tap reports a teaser event, starts the stored intent
 * and opens the stored URL, in that order.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Support.V4.App;
using Com.Bumptech.Glide.Load.Engine;
using zennorex.Droid.Util;
using FFImageLoading;
using FFImageLoading.Views;
using Com.Bumptech.Glide;

namespace zennorex.Droid.Ui.Start
{
    public class ImagePageFragment : Fragment
    {

        /// <summary>
        /// Argument keys shared by newInstance and the readers below; if a key changes on one side
        /// only, the read returns null, false or 0.
        /// </summary>
        const string EXTRA_INTENT = "intent";
        const string EXTRA_IMAGE = "image";
        const string EXTRA_URL = "url";
        const string EXTRA_IMAGE_URI = "image_uri";
        const string EXTRA_FULLWIDTH = "fullwidth";
        const string EXTRA_EVENTACTION = "eventaction";
        const string EXTRA_EVENTLABEL = "eventlabel";

        ImageViewAsync image;

        public static ImagePageFragment newInstance(StartItem page, bool fullWidth)
        {
            var frag = new ImagePageFragment();
            var args = new Bundle();
            args.PutParcelable(EXTRA_INTENT, page.ActionIntent);
            args.PutInt(EXTRA_IMAGE, page.ImageResId);
            args.PutString(EXTRA_URL, page.Url);
            args.PutBoolean(EXTRA_FULLWIDTH, fullWidth);
            // The enum travels as its name and is parsed back with Enum.TryParse when the page is
            // tapped.
            args.PutString(EXTRA_EVENTACTION, page.EventAction.ToString());
            args.PutString(EXTRA_EVENTLABEL, page.EventLabel);

            args.PutString(EXTRA_IMAGE_URI, page.ImageURI);

            frag.Arguments = args;
            return frag;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Arguments.GetBoolean(EXTRA_FULLWIDTH) ? Resource.Layout.page_image_fullwidth : Resource.Layout.page_image, container, false);
            image = view.FindViewById<ImageViewAsync>(Resource.Id.page_image_image);
            image.Click += ImageOnClick;
            return view;
        }

        void ImageOnClick(object sender, EventArgs eventArgs)
        {
            Core.EventAction eventAction;
            System.Enum.TryParse(Arguments.GetString(EXTRA_EVENTACTION), out eventAction);
            if (eventAction != Core.EventAction.None)
            {
                var analyticsService = Xamarin.Forms.DependencyService.Get<Core.IAnalyticsService>();
                analyticsService.SendTeaserEvent(eventAction, Arguments.GetString(EXTRA_EVENTLABEL));
            }

            var intent = (Intent)Arguments.GetParcelable(EXTRA_INTENT);
            // The intent and the URL are independent: a page that carries both starts the activity
            // and then also opens the URL in a Chrome tab.
            if (intent != null)
            {
                // A failure to start the intent, for example when no activity handles it, is
                // swallowed so the URL step still runs.
                try
                {
                    StartActivity(intent);
                }
                catch (Exception) { }
            }

            var url = Arguments.GetString(EXTRA_URL);
            if (!string.IsNullOrEmpty(url))
            {
                IntentUtil.OpenUrlInChromeTab(Activity, url);
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            image.Click -= ImageOnClick;
            image.SetImageDrawable(null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            string imageURI = Arguments.GetString(EXTRA_IMAGE_URI);

            // A remote image URI takes precedence; the drawable resource id is used only when no
            // URI was stored.
            if (imageURI != null)
            {
                try
                {
                    ImageService.Instance.LoadUrl(imageURI, TimeSpan.MaxValue).IntoAsync(image);
                }
                catch (Exception) { }
            } else
            {
                var drawable = Arguments.GetInt(EXTRA_IMAGE);
                // Only positive resource ids are loaded; 0, which is also what GetInt returns when
                // nothing was stored, leaves the image empty.
                if (drawable > 0)
                {
                    // Glide skips both memory and disk caching for these drawables.
                    Glide.With(this).Load(drawable).SkipMemoryCache(true).DiskCacheStrategy(DiskCacheStrategy.None).Into(image);
                }
            }
        }
    }
}
