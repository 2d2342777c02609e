/*
 * Row holder for the counter list's header; its root view is itself the styled text view that Bind
 * fills.
 */
using Android.Support.V7.Widget;
using Android.Views;
using zennorex.Core.Theme;

namespace zennorex.Droid
{
    public class HeaderText : RecyclerView.ViewHolder
    {
        public HeaderText(View itemView) : base(itemView)
        {
        }

        public void Bind(string text)
        {
            ((StyleTextView) ItemView).Configure(text, Theme.Counter.MeterNumber);
        }
    }
}
