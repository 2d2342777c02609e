/*
 * Declares submit actions plus change notifications for the whole data set or one position.
 */
namespace zennorex.Droid
{
    public interface IUpdateSubmitAdapter
    {
        void Submit();
        void UpdateSubmit();
        void NotifyDataSetChanged();
        void NotifyItemChanged(int position);
    }
}
