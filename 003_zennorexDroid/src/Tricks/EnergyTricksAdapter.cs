/*
 * A RecyclerView adapter for the energy-tricks video list, with a header in front. Position 0 is a
 * header holding the description and the channel click listener. Every later position shows
 * videos[position - 1]. Assigning Videos or Description refreshes the whole list.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using zennorex.Core;
using zennorex.Core.Services.YoutubeService;
using zennorex.Droid.Ui.Base;
using zennorex.Droid.Util;

namespace zennorex.Droid.Tricks
{
    public class EnergyTricksAdapter : RecyclerView.Adapter
    {
        private List<YoutubeModel> videos;
        private IItemClickListener<object> channelClickListener;
        private IItemClickListener<YoutubeModel> itemClickListener;
        private string description;
        private RequestManager glide;

        /// <summary>
        /// View-type codes returned by GetItemViewType and checked again in OnCreateViewHolder.
        /// </summary>
        protected static int HEADER = 0;
        protected static int ITEM = 1;

        /// <summary>
        /// The setter stores the new list and calls NotifyDataSetChanged, so callers replace the
        /// list through this property rather than editing it.
        /// </summary>
        public List<YoutubeModel> Videos
        {
            get { return videos; }
            set
            {
                videos = value;
                NotifyDataSetChanged();
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                NotifyDataSetChanged();
            }
        }

        public EnergyTricksAdapter(IItemClickListener<object> channelClickListener, IItemClickListener<YoutubeModel> itemClickListener, RequestManager glide)
        {
            this.channelClickListener = channelClickListener;
            this.itemClickListener = itemClickListener;
            this.glide = glide;
        }

        public override int GetItemViewType(int position)
        {
            return position == 0 ? HEADER : ITEM;
        }

        /// <summary>
        /// Binding depends on the holder's type, not the position. Item rows shift the index by one
        /// to skip the header; for example, position 3 binds videos[2].
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is EnergyTricksHeaderViewHolder header)
            {
                header.BindData(description);
            }

            if (holder is EnergyTricksItemViewHolder item)
            {
                item.BindData(videos[position - 1]);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == HEADER)
            {
                return new EnergyTricksHeaderViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Header_Energy_Tricks, parent, false), channelClickListener);
            }

            return new EnergyTricksItemViewHolder(LayoutInflater.From(parent.Context).Inflate(viewType == HEADER ? Resource.Layout.Header_Energy_Tricks : Resource.Layout.Item_Energy_Tricks, parent, false), itemClickListener, glide);
        }

        /// <summary>
        /// With a null video list there are no rows at all, not even the header. Otherwise the
        /// count is the number of videos plus one for the header; for example, 4 videos give 5
        /// rows.
        /// </summary>
        public override int ItemCount => videos?.Count + 1 ?? 0;
    }
}
