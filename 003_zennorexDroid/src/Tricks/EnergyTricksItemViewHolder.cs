/*
 * Shows one video row as a thumbnail and a title, loading the image through the RequestManager
 * passed in by the adapter. A tap on the whole row is reported with the YoutubeModel last bound to
 * it.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Support.Customtabs;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using zennorex.Core.Services.YoutubeService;
using zennorex.Core.Theme;
using zennorex.Droid.Ui.Base;
using zennorex.Droid.Util;
using Xamarin.CustomTabHelper;

namespace zennorex.Droid.Tricks
{
	public class EnergyTricksItemViewHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
	{
		private IItemClickListener<YoutubeModel> itemClickListener;
		/// <summary>
		/// Replaced on every BindData, so a recycled row reports the video it is currently showing.
		/// </summary>
		private YoutubeModel data;
		private RequestManager glide;

		private ImageView image;
		private StyleTextView title;

		public EnergyTricksItemViewHolder(View itemView, IItemClickListener<YoutubeModel> itemClickListener, RequestManager glide) : base(itemView)
		{
			this.itemClickListener = itemClickListener;
			this.glide = glide;
			image = itemView.FindViewById<ImageView>(Resource.Id.image);
			title = itemView.FindViewById<StyleTextView>(Resource.Id.title);
			title.ApplyStyle(zennorex.Core.Theme.Theme.OnTheRoad.ParagraphHeader);

			itemView.Click += ItemViewOnClick;
		}

		private void ItemViewOnClick(object sender, System.EventArgs eventArgs)
		{
			// Before the first bind, data is null, so a tap at that point passes null to the
			// listener.
			itemClickListener?.OnItemClick(data);
		}

		public void BindData(YoutubeModel data)
		{
			this.data = data;
			title.Text = data.Title;
			// A new load into the same ImageView replaces any pending request from the video this
			// row showed before.
			glide.Load(data.MediumThumbnailUrl).Into(image);
		}
	}
}
