/*
 * Asks its INearToEndListener for more data when the last visible row comes within three rows of
 * the adapter's end. It reacts only when that last visible position changes.
 */
using System;
using Android.Support.V7.Widget;
using System.Threading.Tasks;

namespace zennorex.Droid.Util.EndlessScroll
{
    /// <summary>
    /// RecyclerView-OnScrollListener, the scroll events to load additional list entries. 
    /// </summary>
    /// <remarks>Add it to the recyclerview via AddScrollListener().</remarks>
    public class EndlessScrollingListener : RecyclerView.OnScrollListener
    {
        /// <summary>
        /// -1 also stands for "unknown". With a layout manager that is not a LinearLayoutManager,
        /// visibleItem stays -1, so every scroll returns early.
        /// </summary>
        int lastVisibleItem = -1;
        const int THRESHOLD = 3;

        public INearToEndListener NearToEndListener { get; set; }

        #pragma warning disable RECS0165
        public override async void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            int visibleItem = -1;

            if (recyclerView.GetLayoutManager() is LinearLayoutManager)
            {
                visibleItem = ((LinearLayoutManager)recyclerView.GetLayoutManager()).FindLastVisibleItemPosition();
            }

            if (visibleItem == lastVisibleItem)
            {
                return;
            }
            lastVisibleItem = visibleItem;

            // With 20 items and row 17 as the last visible one, 20 - 17 = 3 triggers a load, while
            // row 16 does not.
            if (recyclerView.GetAdapter().ItemCount - visibleItem <= THRESHOLD)
            {
                if (NearToEndListener != null)
                {
                    // Scrolling does not wait for this call. New last-visible positions can
                    // trigger further calls while a load is still running.
                    await NearToEndListener.OnNearToEnd();
                }
            }
        }
        #pragma warning restore RECS0165

        public void reset()
        {
            // Lets the next scroll trigger a load again even if the last visible row is unchanged.
            lastVisibleItem = -1;
        }

        public interface INearToEndListener
        {
            Task OnNearToEnd();
        }
    }
}
