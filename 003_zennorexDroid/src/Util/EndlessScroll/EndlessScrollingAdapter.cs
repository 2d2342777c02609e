/*
 * Wraps a RecyclerView adapter. While IsLoading is true, it appends one extra row holding a
 * loading view. Every other position, view type, holder creation and binding goes straight to the
 * wrapped adapter. BaseViewHolder is the common holder base with a typed BindData.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;

namespace zennorex.Droid.Util.EndlessScroll
{
    public abstract class BaseViewHolder<DATA> : RecyclerView.ViewHolder
    {
        #pragma warning disable CS0672
        public BaseViewHolder(View itemView) : base(itemView){}
        #pragma warning restore CS0672

        public abstract void BindData(DATA data, int position);
    }

    /// <summary>
    /// RecyclerViewAdapter, which is capable of endless scrolling. Just add it to the RecyclerView as usual.
    /// </summary>
    public class EndlessScrollingAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// View type of the extra row. The wrapped adapter must not use this value, or its rows
        /// would be created and bound as loading rows.
        /// </summary>
        const int LOADING_ELEMENT = 999999;

        bool _isLoading;
        RecyclerView.Adapter wrapped;

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }

            set
            {
                _isLoading = value;
                // The row count changes with the flag, so the whole list is refreshed.
                NotifyDataSetChanged();
            }
        }

        public EndlessScrollingAdapter(RecyclerView.Adapter wrapped)
        {
            this.wrapped = wrapped;
        }

        public override int GetItemViewType(int position)
        {
            // With 10 wrapped items and loading on, ItemCount is 11 and only position 10 is the
            // loading row.
            if(IsLoading && position == ItemCount - 1)
            {
                return LOADING_ELEMENT;
            }
            return wrapped.GetItemViewType(position);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The loading row has nothing to bind.
            if(GetItemViewType(position) != LOADING_ELEMENT)
            {
                wrapped.OnBindViewHolder(holder, position);
            } 
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if(viewType == LOADING_ELEMENT)
            {
                return new LoadingItem<Object>(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.loading_list_item, parent, false));
            }
            return wrapped.OnCreateViewHolder(parent, viewType);
        }

        public override int ItemCount
        {
            get
            {
                return IsLoading ? wrapped.ItemCount + 1 : wrapped.ItemCount;
            }
        }
    }
}
