/*
 * A view holder for one row of the apps list: it styles its title and description once, when
 * created, and refills text and icon on each bind. It keeps the last bound view model, so a click
 * on the row reports whichever item currently occupies the recycled view.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using Refractored.Controls;
using zennorex.Core.Services.AppsOffers;
using zennorex.Core.Theme;
using zennorex.Droid.Ui.Base;
using View = Android.Views.View;

namespace zennorex.Droid.Apps
{
    public class AppsViewHolder : RecyclerView.ViewHolder
    {
        private ImageView image;
        private StyleTextView title;
        private StyleTextView description;
        private AppsViewModel data;
        private IItemClickListener<AppsViewModel> itemClickListener;

        public AppsViewHolder(View itemView, IItemClickListener<AppsViewModel> itemClickListener) : base(itemView)
        {
            this.itemClickListener = itemClickListener;

            image = itemView.FindViewById<ImageView>(Resource.Id.image);
            title = itemView.FindViewById<StyleTextView>(Resource.Id.title);
            title.ApplyStyle(Theme.Apps.Title);
            description = itemView.FindViewById<StyleTextView>(Resource.Id.description);
            description.ApplyStyle(Theme.Apps.Description);

            // The click handler is attached once for the life of the holder. It reads the data
            // field at click time, not a value captured when the handler was attached.
            itemView.Click += ItemViewOnClick;
        }

        private void ItemViewOnClick(object sender, System.EventArgs eventArgs)
        {
            // With a null listener the click is ignored. If no data has been bound yet, a null
            // item is passed on.
            itemClickListener?.OnItemClick(data);
        }

        public void BindData(AppsViewModel data)
        {
            this.data = data;
            title.Text = data.Title;
            description.Text = data.Description;

            // The icon is looked up by name among the app package's drawable resources, so
            // AndroidIconName must match a drawable's resource name.
            int imageResId = ItemView.Resources.GetIdentifier(data.AndroidIconName, "drawable", ItemView.Context.PackageName);

            if (imageResId != -1)
            {
                image.SetImageResource(imageResId);
            }
        }
    }
}
