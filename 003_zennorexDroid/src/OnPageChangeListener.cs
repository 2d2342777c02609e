/*
 * Draws one dot per catalog item in a LinearLayout and marks the dot of the current ViewPager
 * page. The constructor registers the listener with the pager and draws the dots with page 0
 * selected. Each page selection clears the layout and rebuilds every dot.
 */
using Android.App;
using Android.Content;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Object = Java.Lang.Object;

namespace zennorex.Droid
{
    public class OnPageChangeListener : ViewPager.SimpleOnPageChangeListener
    {
        private Context context { get; }
        private ItemCatalog itemCatalog { get; }
        private View view { get; }

        public OnPageChangeListener(ViewPager viewPager, ItemCatalog itemCatalog, View view)
        {
            viewPager.AddOnPageChangeListener(this);
            this.itemCatalog = itemCatalog;
            context = viewPager.Context;
            this.view = view;
            drawPageSelectionIndicators(0);
        }

        private void drawPageSelectionIndicators(int position)
        {
            // A view that is not a LinearLayout gets no dots, both at construction and on later
            // page changes.
            if (!(view is LinearLayout))
            {
                return;
            }

            var linearLayout = (LinearLayout) view;
            linearLayout.RemoveAllViews();

            for (int i = 0; i < itemCatalog.CountElements(); i++)
            {
                var drawView = new ImageView(context);
                drawView.SetBackgroundResource(i == position ? Resource.Drawable.selecteditem_dot : Resource.Drawable.nonselecteditem_dot);
                linearLayout.AddView(drawView);
                LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                // Margins are in pixels, 10 on each side, so neighbouring dots are 20 pixels
                // apart.
                lp.SetMargins(10, 0, 10, 0);
                drawView.LayoutParameters = lp;
            }
        }

        public override void OnPageSelected(int position)
        {
            drawPageSelectionIndicators(position);
        }
    }
}
