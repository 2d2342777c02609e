/*
 * The save button row of the disagio edit list. Clicking it hands control to the adapter's Submit,
 * which validates the form and may notify the listener. Bind swaps the check icon to its
 * highlighted form when the contract reports a valid edit form.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using zennorex.Core.Models.Disagio;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using static zennorex.Core.Components.Counter;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio.Edit
{
    /// <summary>
    /// Button zum Einreichen des Ändern-Vorgangs
    /// </summary>
    public class ItemSubmit : RecyclerView.ViewHolder
    {
        private readonly DisagioEditAdapter adapter;
        private readonly ImageView button;

        public ItemSubmit(View itemView, DisagioEditAdapter adapter) : base(itemView)
        {
            this.adapter = adapter;
            // The caption is set once in the constructor because it never changes with the bound
            // data.
            itemView.FindViewById<StyleTextView>(Resource.Id.Text).Configure(DisagioResources.Save, Theme.Counter.HeadlineText);
            button = itemView.FindViewById<ImageView>(Resource.Id.Button);
            button.Click += ButtonOnClick;
        }

        private void ButtonOnClick(object sender, System.EventArgs eventArgs)
        {
            // The click always goes through the adapter, so validation display is switched on even
            // when the form is invalid.
            adapter.Submit();
        }

        public void Bind(DisagioViewModel model)
        {
            // The adapter rebinds this row through UpdateSum after edits, so the icon follows
            // validity as the user types.
            button.SetImageResource(model.SelectedContract.IsEditDisagioFormValid ? Resource.Drawable.icon_check_highlighted : Resource.Drawable.icon_check);
        }
    }
}
