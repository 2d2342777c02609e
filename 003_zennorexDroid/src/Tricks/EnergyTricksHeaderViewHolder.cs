/*
 * Shows the list header, made of a bundled banner image and the channel description. A tap on the
 * banner becomes a channel-click callback with a null item.
 */
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using zennorex.Core.Theme;
using zennorex.Droid.Ui.Base;
using Java.Lang;

namespace zennorex.Droid.Tricks
{
	public class EnergyTricksHeaderViewHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
	{
		private IItemClickListener<object> channelClickListener;
		private RequestManager glide;

		private ImageView image;
		private StyleTextView title;

		public EnergyTricksHeaderViewHolder(View itemView, IItemClickListener<object> channelClickListener) : base(itemView)
		{
			this.channelClickListener = channelClickListener;

			title = itemView.FindViewById<StyleTextView>(Resource.Id.title);
			title.ApplyStyle(zennorex.Core.Theme.Theme.OnTheRoad.BottomSheetCellText);
			image = itemView.FindViewById<ImageView>(Resource.Id.image);
			image.Click += ChannelButtonOnClick;
		}

		private void ChannelButtonOnClick(object sender, System.EventArgs eventArgs)
		{
			// With no listener set, the null-conditional call simply ignores the tap.
			channelClickListener?.OnItemClick(null);
		}

		public void BindData(string description)
		{
			// The bundled banner is loaded with both memory and disk caching turned off, so it is
			// decoded again on every bind.
			Glide.With(ItemView.Context)
				 .Load(Resource.Drawable.banner_youtube)
				 .SkipMemoryCache(true)
				 .DiskCacheStrategy(DiskCacheStrategy.None)
				 .Into(image);
			title.Text = description;
		}
	}
}
