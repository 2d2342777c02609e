/*
 * Shows the reminder row of the move form and flips model.remindMe when any part of the row is
 * tapped. The checkbox is not focusable and only mirrors the model through updateCheckbox. Bind
 * refreshes it when the row is shown for the model.
 */
using Android.Support.V7.Widget;
using Android.Views;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using Theme = zennorex.Core.Theme;
using Resource = zennorex.Droid.Resource;

namespace zennorex.Droid
{
    public class MoveReminderSection : RecyclerView.ViewHolder
    {
        protected readonly MoveAdapter adapter;

        protected readonly StyleTextView title;
        protected readonly StyleCheckbox checkbox;

        public MoveReminderSection(MoveAdapter adapter, View itemView) : base(itemView)
        {
            this.adapter = adapter;

            title = itemView.FindViewById<StyleTextView>(Resource.Id.move_reminder_text);
            checkbox = itemView.FindViewById<StyleCheckbox>(Resource.Id.move_reminder_checkbox);

            checkbox.ApplyStyle(Theme.Theme.Common.Radiobox);
            checkbox.Focusable = false;
            checkbox.FocusableInTouchMode = false;
            
            Theme.Theme.Common.PrimaryText.ApplyStyle(title);

            itemView.Click += (sender, args) => toggleCheckbox();
        }

        protected void toggleCheckbox()
        {
            // Any non-null moveOutDateValid blocks the toggle and shows an error sheet instead.
            // MoveFragment derives the reminder time from the move-out date.
            if (adapter.Model.moveOutDateValid != null)
            {
                AlertSheet.ShowAlertSheet(ItemView.Context, StringResources.Error, MoveResources.MoveOutDateNotValidErrorBox, false);
                return;
            }
            
            adapter.Model.remindMe = !adapter.Model.remindMe;
            
            updateCheckbox();
        }

        protected void updateCheckbox()
        {
            checkbox.Checked = adapter.Model.remindMe;
        }

        public void Bind()
        {
            updateCheckbox();
        }
    }
}
