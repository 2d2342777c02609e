/*
 * Header row holder for the contact list: casts its item view to StyleTextView and sets the header
 * text and style once, at construction.
 */
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using zennorex.Core.Theme;

namespace zennorex.Droid.Contact
{
    public class ContactHeaderHolder : RecyclerView.ViewHolder
    {
        public ContactHeaderHolder(View itemView) : base(itemView)
        {
            ((StyleTextView)itemView).Configure(Core.Resources.ContactResources.Header, Theme.OnTheRoad.RadioItem);
        }
    }
}
