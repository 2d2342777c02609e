/*
 * Lists several points of interest in a RecyclerView, one PoiHolder per GeoPointViewModel, all
 * with the same layout. The listener given at construction is handed to every holder, which
 * reports taps to it.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Theme;

namespace zennorex.Droid.Ui.OnTheRoad.DetailsSheet
{
    public class MultiPoiAdapter : RecyclerView.Adapter
    {
        List<GeoPointViewModel> items;
        private IMultiPoiAdapterListener clickListener;

        /// <summary>
        /// Setting a new list rebinds all rows. A null list shows no rows.
        /// </summary>
        public List<GeoPointViewModel> Items
        {
            get { return items; }
            set { items = value; NotifyDataSetChanged(); }
        }

        public MultiPoiAdapter(IMultiPoiAdapterListener listener)
        {
            clickListener = listener;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((PoiHolder)holder).Bind(items[position]);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);

            return new PoiHolder(inflater.Inflate(Resource.Layout.details_multi_layout, parent, false), clickListener);
        }

        public override int ItemCount => items?.Count ?? 0;
    }
}
