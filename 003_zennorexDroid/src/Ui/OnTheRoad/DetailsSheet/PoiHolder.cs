/*
 * Shows one point of interest as a row with a type icon, its name and a two-line address. A tap
 * anywhere on the row reports the model from the latest Bind to the listener. The header and
 * description styles are applied once, when the holder is created, while Bind overwrites the
 * content each time the holder is reused.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Theme;

namespace zennorex.Droid.Ui.OnTheRoad.DetailsSheet
{
    public class PoiHolder : RecyclerView.ViewHolder
    {
        private IMultiPoiAdapterListener clickListener;
        private ImageView icon;
        private StyleTextView header;
        private StyleTextView description;
        private GeoPointViewModel model;

        public PoiHolder(View itemView, IMultiPoiAdapterListener clickListener) : base(itemView)
        {
            this.clickListener = clickListener;
            icon = itemView.FindViewById<ImageView>(Resource.Id.icon);
            header = itemView.FindViewById<StyleTextView>(Resource.Id.header);
            header.ApplyStyle(Theme.OnTheRoad.BottomSheetHeader);
            description = itemView.FindViewById<StyleTextView>(Resource.Id.description);
            description.ApplyStyle(Theme.OnTheRoad.BottomSheetAddress);
            itemView.Click += ItemViewOnClick;
        }

        public void Bind(GeoPointViewModel model)
        {
            this.model = model;
            // Picks the icon from the point's type. A type without a case leaves the image
            // unchanged.
            switch (model.Type)
            {
                case GeoPointType.GARBAGE:
                    icon.SetImageResource(Resource.Drawable.icon_garbage_details);
                    break;
                case GeoPointType.PARKING:
                    icon.SetImageResource(Resource.Drawable.parking_sheet_icon);
                    break;
                case GeoPointType.RECYCLING:
                    icon.SetImageResource(Resource.Drawable.sheet_recycling_icon);
                    break;
                case GeoPointType.TOILETS:
                    icon.SetImageResource(Resource.Drawable.sheet_toilet_icon);
                    break;
                case GeoPointType.WATERPOINTS:
                    icon.SetImageResource(Resource.Drawable.sheet_water_icon);
                    break;
                case GeoPointType.PARKING_SPACE:
                    // Uses the garage icon only when the model is a ParkingSpace whose
                    // ParkingGarage is true. Any other class, or a false or null flag, gives the
                    // plain parking-space icon.
                    icon.SetImageResource((model as ParkingSpace)?.ParkingGarage == true ? Resource.Drawable.sheet_garage_icon : Resource.Drawable.sheet_parkingspace_icon);
                    break;
                case GeoPointType.PRIVATE_CHARGING_STATION:
                    icon.SetImageResource(Resource.Drawable.sheet_charging_icon);
                    break;
            }
            header.Text = model.Name;
            // Puts the street on the first line, then zip and city separated by a space, giving
            // "<street>\n<zip> <city>". Null parts concatenate as empty text.
            description.Text = model.Street + "\n" + model.Zip + " " + model.City;
        }
        /// <summary>
        /// Does nothing when no listener was supplied.
        /// </summary>
        private void ItemViewOnClick(object sender, EventArgs eventArgs)
        {
            clickListener?.OnPoiSelected(model);
        }
    }
}
