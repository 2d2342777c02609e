/*
 * Draws one category row as a styled checkbox and turns a tap anywhere on the row into a toggle
 * request on the owning CategoryAdapter. BindData stores the row's category and checked state so
 * that the click handler can ask for the opposite state. The adapter then redraws its rows, and
 * that redraw updates the checkbox.
 */
using Android.Support.V7.Widget;
using Android.Views;
using System;
using System.Reflection;
using System.Resources;
using zennorex.Core.Theme;
using zennorex.Droid.Ui.Base;
using zennorex.Droid.Util.EndlessScroll;
using static Android.Widget.CompoundButton;

namespace zennorex.Droid
{
    public class CategoryViewHolder : RecyclerView.ViewHolder
    {
        private CategoryAdapter adapter;
        private string category;
        private bool selected;

        private StyleCheckbox checkbox;
        private ResourceManager resMan;
        public CategoryViewHolder(View itemView, CategoryAdapter adapter) : base(itemView)
        {
            this.adapter = adapter;
            checkbox = itemView.FindViewById<StyleCheckbox>(Resource.Id.checkbox);
            checkbox.ApplyStyle(Theme.Common.Radiobox);
            itemView.Click += ItemViewOnClick;
            resMan = new System.Resources.ResourceManager("zennorex.Core.Resources.RegioResources", typeof(zennorex.Core.Resources.RegioResources).GetTypeInfo().Assembly);
        }

        private void ItemViewOnClick(object sender, EventArgs eventArgs)
        {
            // Asks for the opposite of the last bound state; the checkbox is not flipped here, the
            // adapter's redraw does it.
            adapter?.SetSelection(category, !selected);
        }

        public void BindData(string category, bool selected)
        {
            this.category = category;
            this.selected = selected;
            // The label key is "Category" plus the name, e.g. the "All" row looks up "CategoryAll"
            // in the RegioResources table.
            checkbox.Text = resMan.GetString("Category" + category);
            checkbox.Checked = selected;
        }
    }
}
