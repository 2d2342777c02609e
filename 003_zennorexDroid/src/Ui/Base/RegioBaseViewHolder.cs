/*
 * Binds one CDPItem to a list row. The constructor finds and styles the row's views once, and
 * BindData fills them for each item. BindData keeps the item so the click handler can pass it on.
 * It resolves provider and category drawables by building resource names at runtime, then loads
 * the remote image through the shared Glide RequestManager over that placeholder.
 */
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Refractored.Controls;
using zennorex.Core.Services.RegioService.RestModel;
using zennorex.Core.Theme;
using zennorex.Droid.Util.EndlessScroll;
using Color = Android.Graphics.Color;

namespace zennorex.Droid.Ui.Base
{
    public class RegioBaseViewHolder : BaseViewHolder<CDPItem>
    {
        protected CDPItem data;
        protected StyleTextView title;
        protected StyleTextView category;
        protected StyleTextView description;
        protected StyleTextView date;
        protected CircleImageView image;
        protected ImageView providerImage;
        protected IItemClickListener<CDPItem> itemClickListener;
        protected RequestManager glide;
        /// <summary>
        /// Suffix of the placeholder drawable used for the last fallback when no category drawable
        /// matches.
        /// </summary>
        private string placeholderOtherName;

        public RegioBaseViewHolder(View itemView,   IItemClickListener<CDPItem> itemClickListener, RequestManager glide,string placeholderOtherName) : base(itemView) 
        {
            this.glide = glide;
            this.placeholderOtherName = placeholderOtherName;
            this.itemClickListener = itemClickListener;

            image = itemView.FindViewById<CircleImageView>(Resource.Id.regioImage);
            providerImage = itemView.FindViewById<ImageView>(Resource.Id.providerIcon);
            title = itemView.FindViewById<StyleTextView>(Resource.Id.title);
            title.ApplyStyle(Theme.Regio.Title);
            category = itemView.FindViewById<StyleTextView>(Resource.Id.Category);
            // The category view is optional in the layout, so it is null-checked here and again in
            // BindData.
            category?.ApplyStyle(Theme.Regio.Category);
            description = itemView.FindViewById<StyleTextView>(Resource.Id.subtitle);
            description.ApplyStyle(Theme.Regio.Subtitle);
            date = itemView.FindViewById<StyleTextView>(Resource.Id.Date);
            date.ApplyStyle(Theme.Regio.Date);

            itemView.Click += ItemViewOnClick;
        }

        /// <summary>
        /// Reads data at click time, so it reports the item bound last; before the first BindData
        /// it passes null.
        /// </summary>
        private void ItemViewOnClick(object sender, System.EventArgs eventArgs) => itemClickListener?.OnItemClick(data);

        public override void BindData(CDPItem data, int position)
        {
            this.data = data;

            // GetIdentifier returns 0 when no drawable named provider_ plus the lowercased
            // provider exists.
            var provider =
                ItemView.Context.Resources.GetIdentifier($"provider_{data.provider?.ToLower()}", "drawable", ItemView.Context.PackageName);
            if (provider > 0)
            {
                providerImage.SetImageResource(provider);
            }
            else
            {
                // Clearing is needed because a recycled row would otherwise keep the previous
                // item's provider icon.
                providerImage.SetImageDrawable(null);
            }

            title.Text = data.title;
            if (category != null)
            {
                category.Text = data.translatedCategory;
            }
            description.Text = data.subtitle;
            date.Text = data.date;

            //get the category drawables
            var catOther = data?.category?.ToLower();
            if ("Other".Equals(catOther))
            {
                catOther = placeholderOtherName;
            }
            var placeholder =
                ItemView.Context.Resources.GetIdentifier($"placeholder_{catOther}", "drawable", ItemView.Context.PackageName);
            // Fallback order is the category drawable, then placeholder_baskets for the baskets
            // provider, then placeholderOtherName's drawable; category Food tries placeholder_food
            // first.
            if (placeholder == 0)
            {
                if (data.provider?.ToLower() == "baskets")
                {
                    placeholder = ItemView.Context.Resources.GetIdentifier("placeholder_baskets", "drawable", ItemView.Context.PackageName);
                }
                else
                {
                    placeholder = ItemView.Context.Resources.GetIdentifier($"placeholder_{placeholderOtherName}", "drawable", ItemView.Context.PackageName);
                }
            }

            if (!string.IsNullOrEmpty(data.imageLink))
            {
                // The placeholder shows while Glide loads; DontAnimate skips Glide's transition
                // animation.
                glide.Load(data.imageLink)
                    .Placeholder(placeholder)
                    .DontAnimate()
                    .Into(image);
            }
            else
            {
                image.SetImageResource(placeholder);
            }
        }
    }
}
