/*
 * Feeds a RecyclerView with the detail cells of a details sheet by turning each cell's CellType
 * into one of fourteen view-type codes. RecyclerView first calls GetItemViewType for a position.
 * It passes that code to OnCreateViewHolder to inflate a matching layout, then calls
 * OnBindViewHolder, which works out the code again to choose the icon handed to the holder. Every
 * code builds a DetailsSheetSection except LOGO, which builds a LogoSection and gives it a fixed
 * logo and the cell's Url. The cell list is shared state that is replaced as a whole through
 * Cells.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Provider;
using Android.Support.V7.Widget;
using Android.Views;
using zennorex.Core.Cells;

namespace zennorex.Droid.Ui.OnTheRoad.DetailsSheet
{
    class DetailsSheetAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// View-type codes returned by GetItemViewType. RecyclerView keeps a separate pool of
        /// recycled holders for each code, so a holder inflated for one code is only rebound at
        /// positions with that same code. The codes stay distinct even where several share a
        /// layout, because the bind step picks different icons by code.
        /// </summary>
        protected const int INFO = 1;
        protected const int OPENING_HOURS = 2;
        protected const int PHONE_NUMBER = 3;
        protected const int SIMPLE_TEXT = 4;
        protected const int START_APP_BUTTON = 5;
        protected const int WEB_BUTTON = 6;
        protected const int HOTSPOTINFO = 7;
        protected const int PARKING_COUNT = 8;
        protected const int PARKING_HEIGHT = 9;
        protected const int PARKING_LIT = 10;
        protected const int PARKING_PRICES = 11;
        protected const int MOBILITY_INFO = 12;
        protected const int PARKING_LIVE_AVAIL = 13;
        protected const int LOGO = 14;

        private List<IDetailCell> cells;

        /// <summary>
        /// Assigning a new list calls NotifyDataSetChanged, so the view reads the count again and
        /// rebinds every row. Changing the list's contents in place does not notify.
        /// </summary>
        public List<IDetailCell> Cells
        {
            get { return cells; }
            set { cells = value; NotifyDataSetChanged(); }
        }

        /// <summary>
        /// Maps the cell at a position to its view-type code. A CellType without a case falls to
        /// INFO, so it gets the description layout and the info icon. For example, a Parkopedia
        /// cell yields LOGO (14), which OnCreateViewHolder turns into a LogoSection.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var cell = cells.ElementAt(position);
            switch (cell.CellType)
            {
                case CellTypes.Info:
                    return INFO;
                case CellTypes.OpeningHours:
                    return OPENING_HOURS;
                case CellTypes.PhoneNumber:
                    return PHONE_NUMBER;
                case CellTypes.SimpleText:
                    return SIMPLE_TEXT;
                case CellTypes.StartAppButton:
                    return START_APP_BUTTON;
                case CellTypes.WebButton:
                    return WEB_BUTTON;
                case CellTypes.HotspotLoginInfoCell:
                    return HOTSPOTINFO;
                case CellTypes.ParkingCount:
                    return PARKING_COUNT;
                case CellTypes.ParkingHeight:
                    return PARKING_HEIGHT;
                case CellTypes.ParkingLit:
                    return PARKING_LIT;
                case CellTypes.ParkingPrices:
                    return PARKING_PRICES;
                case CellTypes.MobilityInfoCell:
                    return MOBILITY_INFO;
                case CellTypes.ParkingLiveAvail:
                    return PARKING_LIVE_AVAIL;
                case CellTypes.Parkopedia:
                    return LOGO;
                default:
                    return INFO;
            }
        }

        /// <summary>
        /// A null list counts as zero rows, so the adapter can be attached before Cells is set, and
        /// GetItemViewType is then never asked for a position.
        /// </summary>
        public override int ItemCount => cells?.Count ?? 0;

        /// <summary>
        /// Works out the view-type code again to choose each row's icon. The casts rely on
        /// OnCreateViewHolder having built the holder class that belongs to the same code.
        /// SIMPLE_TEXT and MOBILITY_INFO pass 0 instead of a drawable id. Only one condition can
        /// match, because the codes differ.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (GetItemViewType(position) == INFO) ((DetailsSheetSection)holder).Bind(cells[position], Resource.Drawable.sheet_info_icon);
            if (GetItemViewType(position) == OPENING_HOURS) ((DetailsSheetSection)holder).Bind(cells[position], Resource.Drawable.sheet_pen_icon);
            if (GetItemViewType(position) == PHONE_NUMBER) ((DetailsSheetSection)holder).Bind(cells[position], Resource.Drawable.sheet_browser_icon);
            if (GetItemViewType(position) == SIMPLE_TEXT) ((DetailsSheetSection)holder).Bind(cells[position], 0);
            if (GetItemViewType(position) == START_APP_BUTTON) ((DetailsSheetSection)holder).Bind(cells[position], Resource.Drawable.sheet_browser_icon);
            if (GetItemViewType(position) == WEB_BUTTON) ((DetailsSheetSection)holder).Bind(cells[position], Resource.Drawable.sheet_browser_icon);
            if (GetItemViewType(position) == HOTSPOTINFO) ((DetailsSheetSection)holder).Bind(cells[position], Resource.Drawable.sheet_info_icon);
            if (GetItemViewType(position) == PARKING_COUNT) ((DetailsSheetSection)holder).Bind(cells[position], Resource.Drawable.sheet_count_icon);
            if (GetItemViewType(position) == PARKING_HEIGHT) ((DetailsSheetSection)holder).Bind(cells[position], Resource.Drawable.sheet_height_icon);
            if (GetItemViewType(position) == PARKING_LIT) ((DetailsSheetSection)holder).Bind(cells[position], Resource.Drawable.sheet_lit_icon);
            if (GetItemViewType(position) == PARKING_PRICES) ((DetailsSheetSection)holder).Bind(cells[position], Resource.Drawable.sheet_price_icon);
            if (GetItemViewType(position) == MOBILITY_INFO) ((DetailsSheetSection)holder).Bind(cells[position], 0);
            if (GetItemViewType(position) == PARKING_LIVE_AVAIL) ((DetailsSheetSection)holder).Bind(cells[position], Resource.Drawable.sheet_count_icon);
            // The LOGO row uses nothing from its cell except Url, which it reads after casting the
            // cell to Parkopedia. GetItemViewType yields LOGO only for the Parkopedia CellType.
            if (GetItemViewType(position) == LOGO) ((LogoSection)holder).Bind(Resource.Drawable.xooh_logo, ((Parkopedia)cells[position]).Url);
        }

        /// <summary>
        /// Inflates the layout for a view-type code without attaching it to the parent, because
        /// RecyclerView attaches rows itself. Several codes reuse the description or topic layout.
        /// Every code that GetItemViewType can return has a case here, so the trailing null is
        /// reached only for codes it never produces.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            switch (viewType)
            {
                case INFO:
                    return new DetailsSheetSection(inflater.Inflate(Resource.Layout.details_sheet_section_description, parent, false));
                case OPENING_HOURS:
                    return new DetailsSheetSection(inflater.Inflate(Resource.Layout.details_sheet_section_hours, parent, false));
                case PHONE_NUMBER:
                    return new DetailsSheetSection(inflater.Inflate(Resource.Layout.details_sheet_section_webandcall, parent, false));
                case SIMPLE_TEXT:
                    return new DetailsSheetSection(inflater.Inflate(Resource.Layout.details_sheet_section_topic, parent, false));
                case START_APP_BUTTON:
                    return new DetailsSheetSection(inflater.Inflate(Resource.Layout.details_sheet_section_button, parent, false));
                case WEB_BUTTON:
                    return new DetailsSheetSection(inflater.Inflate(Resource.Layout.details_sheet_section_note, parent, false));
                case HOTSPOTINFO:
                    return new DetailsSheetSection(inflater.Inflate(Resource.Layout.details_sheet_section_description, parent, false));
                case PARKING_COUNT:
                    return new DetailsSheetSection(inflater.Inflate(Resource.Layout.details_sheet_section_description, parent, false));
                case PARKING_HEIGHT:
                    return new DetailsSheetSection(inflater.Inflate(Resource.Layout.details_sheet_section_description, parent, false));
                case PARKING_PRICES:
                    return new DetailsSheetSection(inflater.Inflate(Resource.Layout.details_sheet_section_description, parent, false));
                case PARKING_LIT:
                    return new DetailsSheetSection(inflater.Inflate(Resource.Layout.details_sheet_section_description, parent, false));
                case MOBILITY_INFO:
                    return new DetailsSheetSection(inflater.Inflate(Resource.Layout.details_sheet_section_topic, parent, false));
                case PARKING_LIVE_AVAIL:
                    return new DetailsSheetSection(inflater.Inflate(Resource.Layout.details_sheet_section_parkinglivecount, parent, false));
                case LOGO:
                    return new LogoSection(inflater.Inflate(Resource.Layout.details_sheet_section_logo, parent, false));
            }
            return null;
        }
    }
}
