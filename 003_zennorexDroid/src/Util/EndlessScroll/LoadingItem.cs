using Android.Views;

namespace zennorex.Droid.Util.EndlessScroll
{
    /// <summary>
    /// ViewHolder for a loading item, simply e.g. an loading spinner/progress bar
    /// </summary>
    public class LoadingItem<DATA> : BaseViewHolder<DATA>
    {
        public LoadingItem(View itemView) : base(itemView) { }

        #pragma warning disable RECS0165
        /// <summary>
        /// Intentionally empty because the spinner layout is static.
        /// </summary>
        public override void BindData(DATA data, int position)
        {

        }
        #pragma warning restore RECS0165
    }
}
