/*
 * Lists the videos of a playlist, with a channel header above them. The adapter is created once,
 * in OnCreate, and is filled with videos and a description on the first start. The list's scroll
 * position is saved on pause and restored on resume, so coming back from a detail page neither
 * reloads the list nor jumps. A tap on a video swaps in its detail fragment on the back stack,
 * while the header's channel tap arrives through the object listener and opens the channel page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Com.Bumptech.Glide;
using Java.Lang;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Services.YoutubeService;
using zennorex.Droid.Ui.Base;
using zennorex.Droid.Util;
using Xamarin.Forms;
using View = Android.Views.View;

namespace zennorex.Droid.Tricks
{
	public class EnergyTricksFragment : BaseFragment, IItemClickListener<YoutubeModel>, IItemClickListener<object>
	{
		private RecyclerView list;
		private EnergyTricksAdapter adapter;

		/// <summary>
		/// Set on every pause; while it is non-null, OnStart skips reloading and the adapter keeps
		/// the videos it already holds.
		/// </summary>
		private IParcelable state;

		public override ScreenName ScreenName => ScreenName.EnergieTippsUndTricks;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// The adapter is created here rather than with the view, so it and its data outlive
			// view recreation when the fragment returns from the back stack.
			adapter = new EnergyTricksAdapter(this, this, Glide.With(this));
		}

		public override View OnCreateFragmentView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_home, container, false);

			list = view.FindViewById<RecyclerView>(Resource.Id.list);
			list.SetAdapter(adapter);
			// The fallback view stays hidden; any load failure goes through ShowError instead.
			view.FindViewById(Resource.Id.fallback).Visibility = ViewStates.Gone;
			return view;
		}

		public override void OnStart()
		{
			base.OnStart();
			if (state == null)
			{
				LoadData();
			}
		}

		public override void OnPause()
		{
			base.OnPause();
			state = list.GetLayoutManager().OnSaveInstanceState();
		}

		public override void OnResume()
		{
			base.OnResume();
			if (state != null) list.GetLayoutManager().OnRestoreInstanceState(state);
		}

		public override void OnReloadClicked()
		{
			LoadData();
		}

		/// <summary>
		/// An empty result is reported as a network error, the same as a ConnectionException, while
		/// any other exception shows its message. The loading indicator is cleared here only on
		/// success.
		/// </summary>
		protected async Task LoadData()
		{
			ShowNonModalLoading(true);

			try
			{
				List<YoutubeModel> items = await DependencyService.Get<IYoutubeService>().GetYoutubeItemsFromPlaylistAsync();

				if (items.Count == 0)
				{
					ShowError(ErrorTypes.NetworkError);
					return;
				}

				adapter.Videos = items;
				adapter.Description = StringResources.YoutubeChannelDescription;
				ShowNonModalLoading(false);
			}
			catch (ConnectionException ex)
			{
				ShowError(ErrorTypes.NetworkError);
			}
			catch (System.Exception ex)
			{
				ShowError(ErrorTypes.Error, ex.Message);
			}
		}

		public void OnItemClick(YoutubeModel item)
		{
			DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.EnergieTippsUndTricks, ScreenName.ZurDetailAnsichtYoutubeVideo);
			var fragment = EnergyTricksDetailsFragment.NewInstance(item);
			// AddToBackStack lets Back return to this list, where OnResume restores the saved
			// scroll state.
			FragmentManager.BeginTransaction()
						   .AddToBackStack("details")
						   .Replace(Resource.Id.content, fragment, "details")
						   .Commit();
		}

		/// <summary>
		/// Called by the header holder with a null item, which is ignored; the channel page is
		/// opened instead.
		/// </summary>
		public void OnItemClick(object item)
		{
			DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.EnergieTippsUndTricks, ScreenName.SmartgeberKanal);
			IntentUtil.OpenUrlInChromeTab(Activity, Core.Constants.CONTACT_YOUTUBE_URL);
		}
	}
}
