/*
 * Displays garbage pickup dates in a RecyclerView, one row per GarbageDate, each with the date
 * text and an icon for each waste kind collected that day. A kind gets an icon only when the date
 * lists it and the GarbageViewModel has that kind selected, so the model's selections filter every
 * row. The model is fixed at construction, while the date list can be replaced through Dates.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using zennorex.Core.Model.Garbage;
using zennorex.Core.Theme;

namespace zennorex.Droid.Ui.Regio.Garbage
{
    class GarbageDetailAdapter : RecyclerView.Adapter
    {
        List<GarbageDate> dates;
        GarbageViewModel model;

        /// <summary>
        /// Replacing the list rebinds all rows. Selection changes in the model show up only after
        /// the rows are rebound.
        /// </summary>
        public List<GarbageDate> Dates
        {
            get { return dates; }
            set { dates = value; NotifyDataSetChanged(); }
        }

        /// <summary>
        /// dates must not be null, because ItemCount reads dates.Count without a check.
        /// </summary>
        public GarbageDetailAdapter(List<GarbageDate> Dates, GarbageViewModel model)
        {
            dates = Dates;
            this.model = model;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vholder = holder as GarbageDetailViewHolder;
            var date = dates.ElementAt(position);
            vholder.DateTextView.Text = date.DateString;
            // Clearing first is needed because holders are recycled. Without it, the icons from
            // the row bound earlier would stay, and the new ones would be added after them.
            vholder.GarbageImageContainer.RemoveAllViews();
            // A single layout-params object with a 20-pixel left margin is shared by every icon
            // added in this row.
            LinearLayout.LayoutParams Params = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            Params.SetMargins(20, 0, 0, 0);
            // Each entry is compared with an enum member's name. For example, types ["Biowaste",
            // "Paperwaste"] with only BiowasteSelected true adds one bio icon. Names that match
            // nothing add no icon, and a repeated name adds its icon again.
            foreach (var element in date.types)
            {
                if (element == GarbageType.Biowaste.ToString() && model.BiowasteSelected)
                {
                    ImageView view = new ImageView(vholder.ItemView.Context);
                    view.SetImageResource(Resource.Drawable.xgarbage_bio_icon);
                    vholder.GarbageImageContainer.AddView(view, Params);
                }
                if (element == GarbageType.Yellowsack.ToString() && model.YellowSackSelected)
                {
                    ImageView view = new ImageView(vholder.ItemView.Context);
                    view.SetImageResource(Resource.Drawable.xgarbage_plastics_icon);
                    vholder.GarbageImageContainer.AddView(view, Params);
                }
                if (element == GarbageType.Paperwaste.ToString() && model.PaperwasteSelected)
                {
                    ImageView view = new ImageView(vholder.ItemView.Context);
                    view.SetImageResource(Resource.Drawable.xgarbage_paper_icon);
                    vholder.GarbageImageContainer.AddView(view, Params);
                }
                if (element == GarbageType.Residualwaste.ToString() && model.ResidualwasteSelected)
                {
                    ImageView view = new ImageView(vholder.ItemView.Context);
                    view.SetImageResource(Resource.Drawable.xgarbage_residual_icon);
                    vholder.GarbageImageContainer.AddView(view, Params);
                }
                if (element == GarbageType.SummerBiowaste.ToString() && model.SummerBiowasteSelected)
                {
                    ImageView view = new ImageView(vholder.ItemView.Context);
                    view.SetImageResource(Resource.Drawable.xgarbage_summer_bioicon);
                    vholder.GarbageImageContainer.AddView(view, Params);
                }
            }

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new GarbageDetailViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.garbage_detail_layout, parent, false));
        }

        public override int ItemCount
        {
            get { return dates.Count; }
        }

        /// <summary>
        /// Looks up the date text and the icon container once and styles the date text at creation,
        /// so binding only has to set content.
        /// </summary>
        public class GarbageDetailViewHolder : RecyclerView.ViewHolder
        {
            public StyleTextView DateTextView;
            public LinearLayout GarbageImageContainer;

            public GarbageDetailViewHolder(View view) : base(view) {
                DateTextView = view.FindViewById<StyleTextView>(Resource.Id.datetext);
                GarbageImageContainer = view.FindViewById<LinearLayout>(Resource.Id.imageContainer);
                DateTextView.ApplyStyle(Theme.Garbage.ShowCalendarText);
            }
        }        
    }
}
