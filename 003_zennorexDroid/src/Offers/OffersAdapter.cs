/*
 * A RecyclerView adapter for the offers list that also tracks which single row is expanded. It
 * stores that position as an index, with -1 meaning none. Holders ask isExpanded while binding and
 * call setExpanded on an image tap. The adapter then rebinds the old and new rows and scrolls to
 * the opened one through the layout manager.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using zennorex.Core.Services.AppsOffers;
using zennorex.Droid.Ui.Base;

namespace zennorex.Droid.Offers
{
    public class OffersAdapter : RecyclerView.Adapter
    {
        private List<OffersViewModel> data;
        private IItemClickListener<OffersViewModel> itemClickListener;
        private LinearLayoutManager layoutManager;
        /// <summary>
        /// At most one row is expanded at a time. A value of -1 means every row is collapsed.
        /// </summary>
        private int expanded = -1;

        public OffersAdapter(List<OffersViewModel> data, IItemClickListener<OffersViewModel> itemClickListener, LinearLayoutManager layoutManager)
        {
            this.data = data;
            this.itemClickListener = itemClickListener;
            this.layoutManager = layoutManager;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((OffersViewHolder) holder).BindData(data[position]);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new OffersViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Item_Offers, parent, false), itemClickListener, this);
        }

        public override int ItemCount => data?.Count ?? 0;

        public bool isExpanded(int position)
        {
            return expanded == position;
        }

        /// <summary>
        /// Without a layout manager the request is ignored, which keeps every row collapsed. To
        /// expand, the old index is remembered, the new one stored, and both rows are refreshed.
        /// For example, with row 2 open, setExpanded(5, true) stores 5, refreshes rows 2 and 5, and
        /// scrolls to 5.
        /// </summary>
        public void setExpanded(int position, bool expanded)
        {
            if (layoutManager == null)
            {
                return;
            }

            if (expanded)
            {
                int lastExpanded = this.expanded;
                this.expanded = position;

                if (lastExpanded != -1)
                {
                    NotifyItemChanged(lastExpanded);
                }

                NotifyItemChanged(position);
                layoutManager.ScrollToPosition(position);
            }
            else
            {
                // A collapse only takes effect for the row that is currently expanded. A collapse
                // request for any other position changes nothing.
                if (this.expanded == position)
                {
                    this.expanded = -1;
                    NotifyItemChanged(position);
                }
            }
        }
    }
}
