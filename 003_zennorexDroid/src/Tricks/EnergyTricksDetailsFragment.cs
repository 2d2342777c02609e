/*
 * Shows one video's detail page, with its title, description, thumbnail URL and video id passed as
 * fragment arguments from NewInstance. The views are styled when created and filled once the
 * activity exists. On start, an embedded YouTube player fragment is added as a child and cues the
 * video when it initialises, or a fallback view is shown if it fails. Tapping the thumbnail or the
 * channel button opens a browser tab, and the options menu offers a share intent carrying a short
 * video link. The fragment also registers as the host activity's back handler, so Back leaves
 * full-screen playback first.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Google.Android.Youtube.Player;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Services.YoutubeService;
using zennorex.Droid.Ui.Base;
using zennorex.Droid.Util;
using Xamarin.Forms;
using View = Android.Views.View;
using ScrollView = Android.Widget.ScrollView;

namespace zennorex.Droid.Tricks
{
	public class EnergyTricksDetailsFragment : BaseFragment, IYouTubePlayerOnInitializedListener, IYouTubePlayerOnFullscreenListener, IYouTubePlayerPlaybackEventListener, IOnBackPressedListener
	{
		/// <summary>
		/// Argument keys; EXTRA_VIDEO_ID holds the bare id from model.VideoId, which is appended to
		/// the watch and share links.
		/// </summary>
		public const string EXTRA_IMAGE_URL = "image_url";
		public const string EXTRA_TITLE = "title";
		public const string EXTRA_DESCRIPTION = "description";
		public const string EXTRA_VIDEO_ID = "video_url";

		private Android.Support.V7.Widget.ShareActionProvider shareActionProvider;

		private ScrollView scrollView;
		private ImageView image;
		private StyleTextView title;
		private StyleTextView description;
		private StyleTextView subscriptionHint;
		private StyleButton channelButton;
		private View fallbackView;

		private YouTubePlayerFragment youtubeFragment;
		private IYouTubePlayer videoPlayer;

		/// <summary>
		/// Set from the player's OnFullscreen callback and read by OnBackPressed.
		/// </summary>
		private bool fullscreen;

		public override ScreenName ScreenName => ScreenName.None;

		/// <summary>
		/// Arguments in a Bundle survive fragment recreation, so all the display data travels
		/// through them rather than through fields.
		/// </summary>
		public static EnergyTricksDetailsFragment NewInstance(YoutubeModel model)
		{
			var fragment = new EnergyTricksDetailsFragment();
			var args = new Bundle();
			args.PutString(EXTRA_IMAGE_URL, model.MediumThumbnailUrl);
			args.PutString(EXTRA_TITLE, model.Title);
			args.PutString(EXTRA_DESCRIPTION, model.Description);
			args.PutString(EXTRA_VIDEO_ID, model.VideoId);
			fragment.Arguments = args;
			return fragment;
		}

		public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.FragmentEnergyTrickItem, container, false);
			image = view.FindViewById<ImageView>(Resource.Id.image);
			title = view.FindViewById<StyleTextView>(Resource.Id.title);
			description = view.FindViewById<StyleTextView>(Resource.Id.description);
			subscriptionHint = view.FindViewById<StyleTextView>(Resource.Id.subscription_hint);
			channelButton = view.FindViewById<StyleButton>(Resource.Id.channel_button);
			fallbackView = view.FindViewById(Resource.Id.fallback);

			title.ApplyStyle(zennorex.Core.Theme.Theme.Move.Headline);
			description.ApplyStyle(zennorex.Core.Theme.Theme.OnTheRoad.BottomSheetCellText);
			subscriptionHint.Configure(StringResources.SubscripeYoutube, zennorex.Core.Theme.Theme.EnergyTricks.SubscribeHint);
			channelButton.Configure(StringResources.ToYoutubeChannel, zennorex.Core.Theme.Theme.Button.ColoredBlueish);

			channelButton.Click += ChannelButtonOnClick;
			image.Click += ImageOnClick;
			// The root of the layout is the ScrollView that OnPlaying scrolls back to the top.
			scrollView = (ScrollView)view;
			return view;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// Without this, OnCreateOptionsMenu is not called and the share action never gets set
			// up.
			SetHasOptionsMenu(true);
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			title.Text = Arguments?.GetString(EXTRA_TITLE);
			description.Text = Arguments?.GetString(EXTRA_DESCRIPTION);

			// The thumbnail is loaded only when a URL was given; Glide.With(this) ties the request
			// to this fragment's lifecycle.
			if (!string.IsNullOrEmpty(Arguments.GetString(EXTRA_IMAGE_URL))) Glide.With(this).Load(Arguments.GetString(EXTRA_IMAGE_URL)).Into(image);
		}

		public override void OnStart()
		{
			base.OnStart();

			// Looks the player up by tag first, so a player fragment that survived recreation is
			// reused instead of a second one being added. Only a newly created player is
			// initialised with this fragment as its listener.
			youtubeFragment = ChildFragmentManager.FindFragmentByTag<YouTubePlayerFragment>("yt");
			if (youtubeFragment == null)
			{
				youtubeFragment = YouTubePlayerFragment.NewInstance();
				youtubeFragment.Initialize("YOUR_YOUTUBE_API_KEY", this);
				ChildFragmentManager.BeginTransaction().Add(Resource.Id.videoFragment, youtubeFragment, "yt").Commit();
			}
		}

		private void ImageOnClick(object sender, System.EventArgs eventArgs)
		{
			// Appends the video id to the watch URL and opens it through
			// IntentUtil.OpenUrlInChromeTab.
			IntentUtil.OpenUrlInChromeTab(Activity, "https://www.youtube.com/watch?v=" + Arguments.GetString(EXTRA_VIDEO_ID));
		}

		private void ChannelButtonOnClick(object sender, System.EventArgs eventArgs)
		{
			DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.EnergieTippsUndTricks, ScreenName.DetailAnsichtVideoZumSmartgeberKanal);
			IntentUtil.OpenUrlInChromeTab(Activity, Core.Constants.CONTACT_YOUTUBE_URL);
		}

		#region IYouTubePlayerOnInitializedListener

		public void OnInitializationFailure(IYouTubePlayerProvider provider, YouTubeInitializationResult result)
		{
			// When initialisation fails, the fallback view is revealed in place of the player.
			fallbackView.Visibility = ViewStates.Visible;
		}

		public void OnInitializationSuccess(IYouTubePlayerProvider provider, IYouTubePlayer player, bool wasRestored)
		{
			videoPlayer = player;
			videoPlayer.SetOnFullscreenListener(this);
			videoPlayer.SetPlaybackEventListener(this);
			// wasRestored means the player kept its earlier state, so cueing again would reset it.
			// CueVideo loads the video without starting playback.
			if (!wasRestored) player.CueVideo(Arguments.GetString(EXTRA_VIDEO_ID));
		}

		#endregion

		#region Share

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);

			inflater.Inflate(Resource.Menu.menu_detail_fragment, menu);

			var shareItem = menu.FindItem(Resource.Id.menu_item_share);
			shareItem.SetTitle(UIResources.Share);
			// The share intent is attached as soon as the provider exists, rather than waiting for
			// a later update.
			shareActionProvider = (Android.Support.V7.Widget.ShareActionProvider)Android.Support.V4.View.MenuItemCompat.GetActionProvider(shareItem);
			UpdateShareUrl();
		}

		/// <summary>
		/// Shares plain text with a formatted subject and a youtu.be short link built from the
		/// video id. It does nothing until the menu has created the provider.
		/// </summary>
		public void UpdateShareUrl()
		{
			if (shareActionProvider != null)
			{
				var intent = new Intent(Intent.ActionSend);
				intent.SetType("text/plain");
				intent.PutExtra(Intent.ExtraSubject, string.Format(StringResources.ShareYoutube, Arguments.GetString(EXTRA_TITLE)));
				intent.PutExtra(Intent.ExtraText, "https://youtu.be/" + Arguments.GetString(EXTRA_VIDEO_ID));
				shareActionProvider.SetShareIntent(intent);
			}
		}

		#endregion

		#region IYouTubePlayerOnFullscreenListener

		public void OnFullscreen(bool fs)
		{
			fullscreen = fs;
		}

		#endregion

		#region IOnBackPressedListener

		/// <summary>
		/// Returns true to consume Back while in full screen, leaving full screen instead of
		/// closing the page; returning false lets the activity handle Back as usual.
		/// </summary>
		public bool OnBackPressed()
		{
			if (fullscreen)
			{
				videoPlayer.SetFullscreen(false);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Registering on attach and clearing on detach stop the activity from calling back into a
		/// fragment that is no longer attached.
		/// </summary>
		public override void OnAttach(Activity activity)
		{
			base.OnAttach(activity);
			if (activity is BaseActivity xActivity)
			{
				xActivity.OnBackPressedListener = this;
			}
		}

		public override void OnDetach()
		{
			if (Activity is BaseActivity xActivity)
			{
				xActivity.OnBackPressedListener = null;
			}
			base.OnDetach();
		}

		#endregion

		#region IYouTubePlayerPlaybackEventListener

		public void OnBuffering(bool p0)
		{
		}

		public void OnPaused()
		{
		}

		public void OnPlaying()
		{
			// Jumps the page back to its top when playback starts.
			scrollView.ScrollTo(0, 0);
		}

		public void OnSeekTo(int p0)
		{
		}

		public void OnStopped()
		{
		}

		#endregion
	}
}
