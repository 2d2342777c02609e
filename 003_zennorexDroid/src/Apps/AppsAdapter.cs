/*
 * A RecyclerView adapter for the apps list: it creates one AppsViewHolder per visible row from the
 * Item_Apps layout and binds each row to its view model by position. Row clicks go from the holder
 * to the shared click listener.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using zennorex.Core.Services.AppsOffers;
using zennorex.Droid.Ui.Base;

namespace zennorex.Droid.Apps
{
    public class AppsAdapter : RecyclerView.Adapter
    {
        private List<AppsViewModel> data;
        private IItemClickListener<AppsViewModel> itemClickListener;

        public AppsAdapter(List<AppsViewModel> data, IItemClickListener<AppsViewModel> itemClickListener)
        {
            this.data = data;
            this.itemClickListener = itemClickListener;
        }

        /// <summary>
        /// The cast is valid because OnCreateViewHolder only ever creates AppsViewHolder instances.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((AppsViewHolder) holder).BindData(data[position]);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new AppsViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Item_Apps, parent, false), itemClickListener);
        }

        /// <summary>
        /// A null list counts as zero rows instead of throwing.
        /// </summary>
        public override int ItemCount => data?.Count ?? 0;
    }
}
