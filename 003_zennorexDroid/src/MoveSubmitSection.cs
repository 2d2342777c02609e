/*
 * Shows the move form's submit button and forwards its taps to adapter.submit. Bind picks the
 * enabled or disabled image from model.isFormCompleted.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using zennorex.Core.Resources;
using Resource = zennorex.Droid.Resource;
using zennorex.Core.Theme;
using Theme = zennorex.Core.Theme;

namespace zennorex.Droid
{
    public class MoveSubmitSection : RecyclerView.ViewHolder
    {
        protected readonly MoveAdapter adapter;
        protected readonly ImageView button;
        
        public MoveSubmitSection(MoveAdapter adapter, View itemView) : base(itemView)
        {
            this.adapter = adapter;

            button = itemView.FindViewById<ImageView>(Resource.Id.move_submit_imagebutton);

            itemView.FindViewById<StyleTextView>(Resource.Id.move_submit_text).Configure(MoveResources.Submit, Theme.Theme.Common.PrimaryText);

            button.Click += (sender, args) => adapter.submit();
        }

        public void Bind()
        {
            // Only the image changes; the click handler stays attached, so taps reach
            // adapter.submit whether or not the form is complete.
            button.SetImageResource(adapter.Model.isFormCompleted ? Resource.Drawable.move_submit_enabled : Resource.Drawable.move_submit_disabled);
        }
    }
}
