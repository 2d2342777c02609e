/*
 * A view holder for one offer: it shows an async-loaded image and a description panel that can be
 * hidden. Tapping the image asks the shared OffersAdapter to toggle this row's expanded state,
 * then shows or hides the description. Tapping the description panel forwards the bound offer to
 * the click listener. Expansion state lives in the adapter, not in the holder, so recycled views
 * show the right state on rebind.
 */
using System;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Views;
using zennorex.Core.Services.AppsOffers;
using zennorex.Core.Theme;
using zennorex.Droid.Ui.Base;
using View = Android.Views.View;
using Android.Support.V7.Widget;

namespace zennorex.Droid.Offers
{
    public class OffersViewHolder : RecyclerView.ViewHolder
    {
        private OffersAdapter adapter;
        private OffersViewModel data;
        private IItemClickListener<OffersViewModel> itemClickListener;
        private ImageViewAsync image;
        private StyleTextView description;
        private View descriptionContainer;

        public OffersViewHolder(View itemView, IItemClickListener<OffersViewModel> itemClickListener, OffersAdapter adapter) : base(itemView)
        {
            this.itemClickListener = itemClickListener;
            this.adapter = adapter;

            image = itemView.FindViewById<ImageViewAsync>(Resource.Id.image);
            description = itemView.FindViewById<StyleTextView>(Resource.Id.description);
            descriptionContainer = itemView.FindViewById(Resource.Id.Offers_Item_Description_Container);
            descriptionContainer.Click += DescriptionContainerOnClick;

            description.ApplyStyle(Theme.Offers.Description);
            image.Click += ToggleExpand;
        }

        private void DescriptionContainerOnClick(object sender, EventArgs eventArgs)
        {
            itemClickListener?.OnItemClick(data);
        }

        /// <summary>
        /// AdapterPosition is read at tap time, so the toggle applies to the row this holder
        /// currently shows. setExpanded refreshes the affected rows, and the local UpdateExpanded
        /// call updates this view straight away. With no layout manager in the adapter, setExpanded
        /// does nothing and the panel stays hidden.
        /// </summary>
        private void ToggleExpand(object sender, EventArgs eventArgs)
        {
            bool expanded = !adapter.isExpanded(AdapterPosition);
            adapter.setExpanded(AdapterPosition, expanded);
            UpdateExpanded();
        }

        private void UpdateExpanded()
        {
            // The description is visible only for the row whose position matches the adapter's
            // single expanded index. Every other row uses Gone, so it takes no space.
            descriptionContainer.Visibility = adapter.isExpanded(AdapterPosition) ? ViewStates.Visible : ViewStates.Gone;
        }

        public void BindData(OffersViewModel data)
        {
            this.data = data;

            // A placeholder entry stores a drawable id as its ImageUrl. Matching that string
            // selects the local resource for the image.
            if (data.ImageUrl.Equals(Resource.Drawable.iphonetwo.ToString()))
            {
                image.SetImageResource(Resource.Drawable.iphonetwo);
            }

            try
            {
                // Any exception thrown while starting the image load is caught and ignored,
                // leaving the image as it was.
                ImageService.Instance.LoadUrl(data.ImageUrl, TimeSpan.MaxValue).Into(image);
            }
            catch (Exception)
            {
            }

            description.Text = data.Description;
            UpdateExpanded();
        }
    }
}
