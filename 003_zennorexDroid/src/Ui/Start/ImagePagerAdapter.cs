/*
 * Supplies one ImagePageFragment per position from a StartItem list, with the option of repeating
 * the list.
 */
using System.Collections.Generic;
using Android.Support.V4.App;

namespace zennorex.Droid.Ui.Start
{
    public class ImagePagerAdapter : FragmentStatePagerAdapter
    {

        private List<StartItem> pages;
        private bool fullWidth;
        private bool multiScroll;

        public ImagePagerAdapter(FragmentManager fm, List<StartItem> pages, bool multiScroll, bool fullWidth) : base(fm)
        {
            this.pages = pages;
            this.multiScroll = multiScroll;
            this.fullWidth = fullWidth;
        }

        /// <summary>
        /// With multiScroll the list counts ten times over; for example, 3 pages give 30 positions,
        /// and a null list gives 0.
        /// </summary>
        public override int Count => (pages?.Count * (multiScroll ? 10 : 1)) ?? 0;

        public override Fragment GetItem(int position)
        {
            // Modulo maps repeated positions back onto the list: position 14 with 3 pages shows
            // pages[2].
            return ImagePageFragment.newInstance(pages[position % pages.Count], fullWidth);
        }
    }
}
