/*
 * A row whose root view is a StyleTextView; Bind sets its text in the multiline style, and the
 * adapters use it for header and hint texts.
 */
using Android.Support.V7.Widget;
using Android.Views;
using zennorex.Core.Theme;
using static zennorex.Core.Components.Counter;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio.Edit
{
    /// <summary>
    /// Item mit wiederverwendbarem Text
    /// </summary>
    public class ItemText : RecyclerView.ViewHolder
    {
        public ItemText(View itemView) : base(itemView)
        {
        }

        public void Bind(string text)
        {
            ((StyleTextView)ItemView).Configure(text, Theme.Move.MultilineText);
        }
    }
}
