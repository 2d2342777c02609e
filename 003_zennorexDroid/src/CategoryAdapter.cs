/*
 * Backs a RecyclerView list of category checkboxes headed by an extra "All" row: position 0 is
 * "All" and position n shows categories[n-1]. The adapter holds the selection list and changes it
 * in place. CategoryViewHolder calls SetSelection on a tap, which edits the list and redraws every
 * row so the "All" row stays in step with the single rows. Assigning SelectedCategories as a whole
 * also redraws.
 */
using Android.Support.V7.Widget;
using Android.Views;
using System.Collections.Generic;
using zennorex.Droid.Ui.Base;
using zennorex.Droid.Util.EndlessScroll;
using RadioButton = Android.Widget.RadioButton;

namespace zennorex.Droid
{
    public class CategoryAdapter : RecyclerView.Adapter
    {
        private List<string> categories;
        /// <summary>
        /// The constructor stores the caller's list itself, and SetSelection edits that same list,
        /// so the caller sees each change.
        /// </summary>
        private List<string> selectedCategories;
        public IItemClickListener<string> ItemClickListener;

        public List<string> SelectedCategories
        {
            get
            {
                return selectedCategories;
            }
            set
            {
                selectedCategories = value;
                NotifyDataSetChanged();
            }
        }

        public CategoryAdapter(List<string> categories, List<string> selectedCategories)
        {
            this.categories = categories;
            this.selectedCategories = selectedCategories;
        }

        /// <summary>
        /// Toggling "All" first clears the selection and then, when selecting, refills it with
        /// every category, so "All" either empties the list or fills it completely. A single
        /// category is appended when selected and its first occurrence is removed when deselected.
        /// </summary>
        public void SetSelection(string category, bool selected)
        {
            if ("All".Equals(category))
            {
                selectedCategories.Clear();
                if (selected)
                {
                    selectedCategories.AddRange(categories);
                }
            }
            else if (selected)
            {
                selectedCategories.Add(category);
            }
            else
            {
                selectedCategories.Remove(category);
            }

            // A full redraw is needed because one change can flip the "All" row as well as the row
            // that was tapped.
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            string category;
            bool selected;

            if (position == 0)
            {
                // "All" shows as checked when the selection size equals the category count, e.g. 3
                // of 3. A null list counts as 0, so two null lists show "All" checked.
                selected = (selectedCategories?.Count ?? 0) == (categories?.Count ?? 0);
                category = "All";
            }
            else
            {
                selected = selectedCategories?.Contains(categories[position - 1]) ?? false;
                category = categories[position - 1];
            }

            ((CategoryViewHolder)holder).BindData(category, selected);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new CategoryViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_filter, parent, false), this);
        }

        /// <summary>
        /// The extra slot is the "All" row; with a null categories list only that row is shown.
        /// </summary>
        public override int ItemCount => (categories?.Count ?? 0) + 1;
    }
}
