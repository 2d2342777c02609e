/*
 * Binds a list of CDPItem entries to RecyclerView rows inflated from a chosen layout,
 * item_destinations by default. Each row is a RegioBaseViewHolder that gets the click listener,
 * the Glide RequestManager used for images and the placeholder name when it is created. The
 * adapter reads the caller's list directly, so later changes show only after a data-change notice.
 */
using Android.Views;
using Com.Bumptech.Glide;
using System.Collections.Generic;
using zennorex.Core.Services.RegioService.RestModel;
using zennorex.Droid.Ui.Base;
using zennorex.Droid.Util.EndlessScroll;

namespace zennorex.Droid
{
    public class RegioAdapter : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        private List<CDPItem> data;
        private int layoutResId;
        public IItemClickListener<CDPItem> ItemClickListener;
        protected RequestManager glide;
        private string placeholderOtherName;

        public RegioAdapter(List<CDPItem> data, RequestManager glide, string placeholderOtherName, int layoutResId = Resource.Layout.item_destinations)
        {
            this.glide = glide;
            this.placeholderOtherName = placeholderOtherName;
            this.layoutResId = layoutResId;
            this.data = data;
        }

        /// <summary>
        /// The row's item and its position are both passed on to the holder.
        /// </summary>
        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
        {
            ((BaseViewHolder<CDPItem>)holder).BindData(data[position], position);
        }

        public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // ItemClickListener is read when each holder is created, so holders made before it is
            // set keep a null listener.
            return new RegioBaseViewHolder(LayoutInflater.From(parent.Context).Inflate(layoutResId, parent, false), ItemClickListener, glide, placeholderOtherName);
        }

        /// <summary>
        /// A null list shows no rows.
        /// </summary>
        public override int ItemCount => data?.Count ?? 0;
    }
}
