/*
 * Drives a fixed seven-row contact list in which each row position is also its own view type. The
 * adapter builds a header holder for row 0 and one of the section holders for rows 1 to 6, and
 * binds any holder that is a ContactBaseHolder by passing it the row position. Each base holder
 * inflates its details layout into a ViewStub once, at construction. On each bind it sets the
 * section title and icon for its row and shows or hides the details according to the adapter's
 * single expanded index. Tapping a card toggles expansion through the adapter, which redraws the
 * previously open row and the new one and scrolls to the new one.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Android.Net;
using zennorex.Core.Models.Contact;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using Xamarin.Controls;
using Uri = Android.Net.Uri;

namespace zennorex.Droid.Contact
{
    public class ContactAdapter : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        /// <summary>
        /// These row indices double as view types, because GetItemViewType returns the position;
        /// HEADER through HOMEPROTECTION cover positions 0 to 6, matching ItemCount.
        /// </summary>
        public const int HEADER = 0;
        public const int HELP = 1;
        public const int FORM = 2;
        public const int HOTLINE = 3;
        public const int EWELOCAL = 4;
        public const int SOCIALMEDIA = 5;
        public const int HOMEPROTECTION = 6;

        /// <summary>
        /// Used only to scroll a newly expanded row into view; setExpanded skips the scroll when
        /// this is null.
        /// </summary>
        private LinearLayoutManager layoutManager;

        /// <summary>
        /// Position of the one expanded row, or -1 when none is open; at most one row can be
        /// expanded because setExpanded overwrites this value.
        /// </summary>
        public int expanded = -1;

        public ContactAdapter(LinearLayoutManager layoutManager) : base()
        {
            this.layoutManager = layoutManager;
        }

		public override int GetItemViewType(int position)
		{
			// Giving every position its own view type lets OnCreateViewHolder choose the holder
			// class by position alone, and RecyclerView only recycles holders within the same view
			// type.
			return position;
		}

		public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
        {
            // Only ContactBaseHolder instances get bound; any other holder keeps its layout as
            // inflated.
            if(holder is ContactBaseHolder)
			{
                ((ContactBaseHolder)holder).Bind(position);
			}
        }

        public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            LayoutInflater inflater = LayoutInflater.From(parent.Context);
            // The generic cell layout is inflated for every type, including HEADER, which inflates
            // its own layout instead.
            View cell = inflater.Inflate(Resource.Layout.cell_contact, parent, false);
            switch (viewType)
            {
                case HEADER:
                    return new ContactHeaderHolder(inflater.Inflate(Resource.Layout.cell_contact_header, parent, false));
                // HELP, FORM and EWELOCAL share one holder class; Bind tells them apart by the
                // position it receives.
                case HELP:
                case FORM:
                case EWELOCAL:
                    return new ContactSimpleTextButtonHolder(cell, this);
                case HOTLINE:
                    return new ContactHotlineHolder(cell, this);
                case SOCIALMEDIA:
                    return new ContactSocialmediaHolder(cell, this);
                case HOMEPROTECTION:
                    return new ContactHomeprotectionHolder(cell, this);
            }

            // Reached only for a view type outside 0 to 6, which GetItemViewType does not produce
            // while ItemCount is 7.
            return null;
        }

        public override int ItemCount => 7;

		public bool isExpanded(int position)
        {
            return expanded == position;
        }

        /// <summary>
        /// To expand, this records the new position, refreshes the previously expanded row so it
        /// redraws closed, refreshes the new row and scrolls to it. To collapse, it acts only when
        /// the position is the open one, so collapsing a closed row changes nothing. Example: with
        /// row 3 open, setExpanded(5, true) sets expanded to 5 and notifies rows 3 and 5.
        /// </summary>
        public void setExpanded(int position, bool expanded)
        {
            if(expanded)
            {
                // The old index is kept before it is overwritten, because the previously open row
                // must still be told to redraw.
                int previouslyExpanded = this.expanded;
                this.expanded = position;
				if (previouslyExpanded != -1) NotifyItemChanged(previouslyExpanded);
                NotifyItemChanged(position);
                layoutManager?.ScrollToPosition(position);
            }
            else
            {
                if(this.expanded == position) 
                {
                    this.expanded = -1;
                    NotifyItemChanged(position);
                }
            }
        }
    }

    /// <summary>
    /// Shared behaviour for the expandable contact rows: a title, a section icon, an expand arrow
    /// and a details view that subclasses supply through getExpandLayout and fill in through
    /// onDetailsInflated.
    /// </summary>
    public abstract class ContactBaseHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
    {
        protected ContactAdapter adapter;

        protected readonly StyleTextView title;
        protected readonly ImageView sectionIcon;
        protected readonly ImageView expandIcon;
        protected readonly View detailsView;

        /// <summary>
        /// getExpandLayout and onDetailsInflated are called from this base constructor, before the
        /// subclass constructor body runs, so overrides must not depend on fields that the subclass
        /// constructor sets.
        /// </summary>
        public ContactBaseHolder(View itemView, ContactAdapter adapter) : base(itemView)
        {
            this.adapter = adapter;

            this.title = itemView.FindViewById<StyleTextView>(Resource.Id.title);
            this.title.ApplyStyle(zennorex.Core.Theme.Theme.Contact.Section);
            this.sectionIcon = itemView.FindViewById<ImageView>(Resource.Id.section_icon);
            this.expandIcon = itemView.FindViewById<ImageView>(Resource.Id.expand_icon);

            ViewStub stub = itemView.FindViewById<ViewStub>(Resource.Id.stub_details);
            // The inflated view takes the stub's own id, so the same id finds the details view
            // after Inflate has replaced the stub.
            stub.InflatedId = Resource.Id.stub_details;
            stub.LayoutResource = getExpandLayout();
            stub.Inflate();
            detailsView = itemView.FindViewById(Resource.Id.stub_details);

			onDetailsInflated(detailsView);

            // A tap anywhere on the card toggles expansion; subclasses can change this by
            // overriding toggleExpand.
            itemView.FindViewById(Resource.Id.card).Click += (object sender, System.EventArgs args) =>
                                                             {
                                                                 toggleExpand();
                                                             };
        }

		protected abstract void onDetailsInflated(View details);

        protected abstract int getExpandLayout();

        /// <summary>
        /// Read from the adapter each time rather than cached, so a recycled holder always matches
        /// the adapter's current expanded index.
        /// </summary>
        protected bool Expanded
        {
			get
			{
                return adapter.isExpanded(AdapterPosition);
			}
        }

        /// <summary>
        /// Only changes the views, swapping detail visibility and the arrow icon together; the
        /// adapter state is set elsewhere.
        /// </summary>
        protected void updateDetailsView(bool expanded)
        {
            detailsView.Visibility = expanded ? ViewStates.Visible : ViewStates.Gone;
            expandIcon.SetImageResource(expanded ? Resource.Drawable.collapse : Resource.Drawable.expand);
        }

        /// <summary>
        /// The views are updated at once here, while the NotifyItemChanged calls inside setExpanded
        /// rebind the affected rows afterwards.
        /// </summary>
        protected virtual void toggleExpand()
		{
            bool expanded = !Expanded;
            adapter.setExpanded(AdapterPosition, expanded);
            updateDetailsView(expanded);
		}

		/// <summary>
		/// The parameter is the row position, which equals the view type constant. An unmatched
		/// value such as HEADER leaves the title and icon untouched but still applies the expanded
		/// state.
		/// </summary>
		public virtual void Bind(int type)
        {
            updateDetailsView(Expanded);
            switch (type)
            {
                case ContactAdapter.HELP:
                    title.Text = ContactResources.SectionHelp;
                    sectionIcon.SetImageResource(Resource.Drawable.contact_icon_help);
                    break;
                case ContactAdapter.FORM:
                    title.Text = ContactResources.SectionContactForm;
                    sectionIcon.SetImageResource(Resource.Drawable.contact_icon_form);
                    break;
                case ContactAdapter.HOTLINE:
                    title.Text = ContactResources.SectionHotline;
                    sectionIcon.SetImageResource(Resource.Drawable.contact_icon_hotline);
                    break;
                case ContactAdapter.EWELOCAL:
                    title.Text = ContactResources.SectionSellalixLocal;
                    sectionIcon.SetImageResource(Resource.Drawable.contact_icon_ewelocal);
                    break;
                case ContactAdapter.SOCIALMEDIA:
                    title.Text = ContactResources.SectionSocialMedia;
                    sectionIcon.SetImageResource(Resource.Drawable.contact_icon_socialmedia);
                    break;
                case ContactAdapter.HOMEPROTECTION:
                    title.Text = ContactResources.SectionHomeProtection;
                    sectionIcon.SetImageResource(Resource.Drawable.contact_icon_homeprotection);
                    break;
            }
        }

        /// <summary>
        /// Opens the URL in whichever app handles ACTION_VIEW. If no app can handle it, the
        /// ActivityNotFoundException is swallowed and nothing happens.
        /// </summary>
        protected void OpenURL(string url)
        {
            Uri uri = Uri.Parse(url);
            if (uri != null)
            {
                var intent = new Intent(Intent.ActionView, uri);
                try
                {
                    ItemView.Context.StartActivity(intent);
                }
                catch (ActivityNotFoundException)
                {
                }
            }
        }

        /// <summary>
        /// Prefixes the number with tel:, so ACTION_VIEW hands it to a dialer without placing the
        /// call; for example "12345" becomes tel:12345. A missing handler is ignored in the same
        /// way as in OpenURL.
        /// </summary>
        protected void OpenTel(string tel)
        {
            Uri uri = Uri.Parse("tel:" + tel);
            if (uri != null)
            {
                var intent = new Intent(Intent.ActionView, uri);
                try
                {
                    ItemView.Context.StartActivity(intent);
                }
                catch (ActivityNotFoundException)
                {
                }
            }
        }
    }
}
