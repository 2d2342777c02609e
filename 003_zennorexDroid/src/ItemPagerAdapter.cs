/*
 * Feeds a ViewPager one image page per id in an ItemCatalog. Each page is a new ImageView showing
 * that resource; it is added to the pager when created and removed when destroyed. The page view
 * itself is returned as the page key, so IsViewFromObject only has to compare references.
 */
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace zennorex.Droid
{
    public class ItemPagerAdapter : PagerAdapter
    {
        public Context context { get; }
        public ItemCatalog CurrentItemCatalog { get; }

        public ItemPagerAdapter(Context context, ItemCatalog itemCatalog)
        {
            this.context = context;
            CurrentItemCatalog = itemCatalog;
        }

        public override bool IsViewFromObject(View view, Object obj)
        {
            return view == obj;
        }

        public override int Count
        {
            get { return CurrentItemCatalog.CountElements(); }
        }

        [System.Obsolete]
        public override Object InstantiateItem(View container, int position)
        {
            var imageView = new ImageView(context);
            imageView.SetScaleType(ImageView.ScaleType.FitCenter);
            imageView.SetImageResource(CurrentItemCatalog.getItemId(position));
            // The container arrives typed as View, so it is cast to ViewPager before the page is
            // added.
            container.JavaCast<ViewPager>().AddView(imageView);
            return imageView;
        }

        [System.Obsolete]
        public override void DestroyItem(View container, int position, Object view)
        {
            container.JavaCast<ViewPager>().RemoveView(view as View);
        }
    }
}
