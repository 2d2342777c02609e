/*
 * Base row holder for a RecyclerView list of collapsible sections. Each row has a title, a result
 * icon and a details area whose layout a subclass supplies. The expanded flag is kept in the
 * MoveAdapter, keyed by adapter position, not in the holder, so a recycled holder shows the right
 * state once Bind reads it back. Tapping the header flips that flag in the adapter and updates the
 * view at once, while Bind redraws the expansion, the check icon and the title.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using zennorex.Core.Theme;

namespace zennorex.Droid
{
    public abstract class BaseExpandableSection : RecyclerView.ViewHolder
    {
        protected readonly MoveAdapter adapter;
        protected readonly StyleTextView title;
        protected readonly ImageView checkIcon;
        protected readonly ImageView expandIcon;
        protected readonly View detailsView;

        protected abstract void onDetailsInflated(View details);
        protected abstract int getExpandLayout();
        protected abstract bool validateSection();

        /// <summary>
        /// Calls the abstract getExpandLayout and onDetailsInflated from the base constructor,
        /// before a subclass constructor body has run, so overrides must not depend on fields the
        /// subclass sets there.
        /// </summary>
        protected BaseExpandableSection(MoveAdapter adapter, View itemView) : base(itemView)
        {
            this.adapter = adapter;
            title = itemView.FindViewById<StyleTextView>(Resource.Id.title);
            title.ApplyStyle(Theme.Move.SectionHeader);
            checkIcon = itemView.FindViewById<ImageView>(Resource.Id.checkIcon);
            expandIcon = itemView.FindViewById<ImageView>(Resource.Id.expandIcon);

            ViewStub stub = itemView.FindViewById<ViewStub>(Resource.Id.details_stub);
            // Giving the inflated view the stub's own id lets the lookup below find it by that
            // same id.
            stub.InflatedId = Resource.Id.details_stub;
            stub.LayoutResource = getExpandLayout();
            stub.Inflate();
            detailsView = itemView.FindViewById(Resource.Id.details_stub);
            onDetailsInflated(detailsView);

            itemView.FindViewById(Resource.Id.move_details_header).Click += (sender, args) =>
            {
                toggleExpand();
            };
        }

        protected bool Expanded => adapter.isExpanded(AdapterPosition);

        protected virtual void toggleExpand()
        {
            bool nextExpanded = !Expanded;
            adapter.setExpanded(AdapterPosition, nextExpanded);
            updateDetailsView(nextExpanded);
        }

        protected void updateDetailsView(bool expanded)
        {
            detailsView.Visibility = expanded ? ViewStates.Visible : ViewStates.Gone;
            expandIcon.SetImageResource(expanded ? Resource.Drawable.y_sta_pil_opp : Resource.Drawable.y_sta_pil_ned);
        }

        protected void updateResultIcon()
        {
            if(adapter.ShowValidationResult)
            {
                checkIcon.Visibility = ViewStates.Visible;
                checkIcon.SetImageResource(validateSection() ? Resource.Drawable.y_sta_ok : Resource.Drawable.y_sta_fejl);
            }
            else
            {
                checkIcon.Visibility = ViewStates.Gone;
            }
        }

        public virtual void Bind(string title)
        {
            updateDetailsView(Expanded);
            updateResultIcon();
            this.title.Text = title;
        }
    }
}
