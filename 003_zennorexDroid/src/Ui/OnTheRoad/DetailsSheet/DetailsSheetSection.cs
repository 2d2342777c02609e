/*
 * Binds one row of the place details bottom sheet to an IDetailCell. Bind first detaches the click
 * handlers left by the previous binding, then runs the block matching the cell's CellType, which
 * looks up the row's views, sets the icon and styled text and, for phone, app and web cells,
 * attaches a new click handler that starts a dial, app-or-store or browser intent. The handlers
 * are kept in fields so the next Bind on a recycled row can remove exactly those delegates.
 */
using System;
using Android.App;
using Android.Gms.Maps.Model;
using Android.Net;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Cells;
using zennorex.Core.Theme;
using zennorex.Droid.Util;
using Xamarin.Forms;
using Android.Content;
using zennorex.Core.RestApi;
using zennorex.Droid.Sync;
using zennorex.Droid.Models;
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Text;
using Android.Text.Format;
using Android.Views;
using Android.Widget;
using Java.Lang;
using zennorex.Core;
using zennorex.Core.Cells;
using zennorex.Core.Datastore.Database;
using zennorex.Core.Datastore.Database.PUM;
using zennorex.Core.Resources;
using zennorex.Core.RestApi;
using zennorex.Core.Theme;
using zennorex.Core.Util;
using zennorex.Droid.Models;
using zennorex.Droid.Util;
using Xamarin.Forms;
using PCLStorage;

namespace zennorex.Droid.Ui.OnTheRoad.DetailsSheet
{
    class DetailsSheetSection : RecyclerView.ViewHolder
    {

        /// <summary>
        /// Views are looked up again from itemView on each Bind; these fields only hold the latest
        /// lookup.
        /// </summary>
        private ImageView icon;
        private StyleTextView textview;
        Android.Views.View itemView;
        /// <summary>
        /// Kept so Bind can unsubscribe the exact delegate it attached, since a lambda cannot be
        /// removed by writing it again.
        /// </summary>
        private EventHandler rowClickHandler;
        /// <summary>
        /// The button the current buttonClickHandler is attached to; both are set together, so
        /// whenever buttonClickHandler is non-null this is too.
        /// </summary>
        private StyleButton clickButton;
        private EventHandler buttonClickHandler;

        public DetailsSheetSection(Android.Views.View itemView) : base(itemView)
        {
            this.itemView = itemView;
        }

        /// <summary>
        /// icon is a drawable resource id and shadows the field, hence this.icon below. The type
        /// checks are separate ifs, not else-if, so a cell runs every block whose CellType test it
        /// passes.
        /// </summary>
        public void Bind(IDetailCell icell,int icon)
        {
            // Resetting to null marks that nothing is attached, so a cell type that adds no
            // handler leaves the row with no click action.
            if (rowClickHandler != null)
            {
                itemView.Click -= rowClickHandler;
                rowClickHandler = null;
            }
            // clickButton is the button from the last StartAppButton or WebButton binding, which
            // may be a different view from the one this cell uses.
            if (buttonClickHandler != null)
            {
                clickButton.Click -= buttonClickHandler;
                buttonClickHandler = null;
            }
            if (icell.CellType == CellTypes.Info)
            {
                // The cast trusts CellType; a cell whose class does not match its type throws
                // InvalidCastException.
                InfoText newCell = (InfoText)icell;
                
                
                this.icon = (ImageView)itemView.FindViewById(Resource.Id.divider_imageView);
                textview = (StyleTextView)itemView.FindViewById(Resource.Id.divider_text);
                
                this.icon.SetImageResource(icon);
                textview.Configure(newCell.Text, Theme.OnTheRoad.BottomSheetCellText);
            }
            if(icell.CellType == CellTypes.OpeningHours)
            {
                OpeningHours newCell = (OpeningHours)icell;
                textview = ((StyleTextView)itemView.FindViewById(Resource.Id.divider_text));

                this.icon = (ImageView)itemView.FindViewById(Resource.Id.divider_imageView);
                this.icon.SetImageResource(icon);

                textview.Configure(newCell.Text, Theme.OnTheRoad.BottomSheetCellText);
                // Shows the green open-now label when IsOpenNow is true and sets it to empty
                // otherwise, so a reused row does not keep an earlier label.
                itemView.FindViewById<StyleTextView>(Resource.Id.textviewOpenClose).Configure(newCell.IsOpenNow ? OnTheRoadResources.OpenNow : "", Theme.OnTheRoad.SlimeGreenText);
                
            }
            if (icell.CellType == CellTypes.PhoneNumber)
            {
                PhoneNumber cell = (PhoneNumber)icell;
                
                this.icon = (ImageView)itemView.FindViewById(Resource.Id.divider_imageView);
                textview = ((StyleTextView)itemView.FindViewById(Resource.Id.divider_text));

                this.icon.SetImageResource(icon);

                // The number gets the large text style and is also the dial target below.
                textview.Configure(cell.Number, Theme.OnTheRoad.CrazyLargeText);
                // The colour list has one state, enabled, mapped to the shared grey, so link text
                // in the number is drawn grey while the view is enabled.
                textview.SetLinkTextColor(new ColorStateList(new[] { new[] { Android.Resource.Attribute.StateEnabled } }, new[] { (int)Xamarin.Forms.Platform.Android.ColorExtensions.ToAndroid(Colors.SellalixGrey) }));
                
                // The handler from any earlier Bind is removed first, so a rebound row keeps
                // one handler.
                rowClickHandler = (sender, args) =>
                {
                    // The analytics event is sent on each tap before dialing, even when no dialer
                    // app exists.
                    DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.Rufnummer, ScreenName.Details);
                    // Call a number.
                    var data = Android.Net.Uri.Parse("tel:" + cell.Number);
                    // ActionDial opens the dialer with the number filled in rather than placing
                    // the call, so no call permission is needed.
                    var intent = new Intent(Intent.ActionDial, data);
                    try
                    {
                        itemView.Context.StartActivity(intent); // Call.
                    }
                    catch (ActivityNotFoundException) { } // Do nothing if no call possible.

                };
                itemView.Click += rowClickHandler;
        }
            // Only the text is set; this type sets no icon.
            if(icell.CellType == CellTypes.SimpleText)
            {
                SimpleText newCell = (SimpleText)icell;
                textview = (StyleTextView)itemView.FindViewById(Resource.Id.divider_text);
                textview.Configure(newCell.Text, Theme.OnTheRoad.BottomSheetCellText);
            }
            // The text comes from the cell and the view is buttonShortCut; the handler is stored
            // with its button so the next Bind can detach it.
            if(icell.CellType == CellTypes.StartAppButton)
            {

                StartAppButton cell = (StartAppButton)icell;
                var button =  itemView.FindViewById<StyleButton>(Resource.Id.buttonShortCut);
                button.Configure(cell.Text, Theme.Button.ColoredGolden); 

                clickButton = button;
                buttonClickHandler = (a, e) =>
                {
                    // Only the app matching SELLALIX_MOBILITY_APP_PACKAGE is counted in analytics;
                    // every app id is still passed to IntentUtil to launch it or open its store
                    // page.
                    if(cell.GoogleAppIdentifier == Constants.SELLALIX_MOBILITY_APP_PACKAGE)
                    {
                        DependencyService.Get<IAnalyticsService>().SendButtonEvent(ButtonName.AppWeiterleitung, ScreenName.Details);
                    }
                    IntentUtil.StartAppOrOpenPlaystore(itemView.Context, cell.GoogleAppIdentifier);
                };
                button.Click += buttonClickHandler;
            }
            if(icell.CellType == CellTypes.WebButton)
            {
                WebButton cell = (WebButton)icell;
                var button = itemView.FindViewById<StyleButton>(Resource.Id.buttonContact);
                // The label is a fixed resource, not cell text; only Link comes from the cell.
                button.Configure(OnTheRoadResources.WebOpeningAndContactButton, Theme.Button.Border);
                clickButton = button;
                buttonClickHandler = (a, e) => {
                    // Uri.Parse does not validate the link; a link no installed app can open ends
                    // in the caught ActivityNotFoundException and the tap does nothing.
                    var uri = Android.Net.Uri.Parse(cell.Link);
                    var intent = new Intent(Intent.ActionView, uri);
                    try
                    {
                        itemView.Context.StartActivity(intent); // open url.
                    }
                    catch (ActivityNotFoundException) { } // Do nothing if no browser for opening possible.
                };
                button.Click += buttonClickHandler;
            }
            if(icell.CellType == CellTypes.HotspotLoginInfoCell)
            {
                HotspotLoginInfo newCell = (HotspotLoginInfo)icell;
                
                this.icon = (ImageView)itemView.FindViewById(Resource.Id.divider_imageView);
                textview = (StyleTextView)itemView.FindViewById(Resource.Id.divider_text);

                this.icon.SetImageResource(icon);
                // LoginInfo is parsed as HTML, with HtmlTagHandler called for tags the platform
                // parser does not handle itself; the style is applied after the text is set.
                textview.TextFormatted = Html.FromHtml(newCell.LoginInfo,null,new HtmlTagHandler());
                textview.ApplyStyle(Theme.OnTheRoad.BottomSheetCellText);
            }
            if (icell.CellType == CellTypes.ParkingCount)
            {
                ParkingCount newCell = (ParkingCount)icell;
                
                this.icon = (ImageView)itemView.FindViewById(Resource.Id.divider_imageView);
                textview = (StyleTextView)itemView.FindViewById(Resource.Id.divider_text);

                this.icon.SetImageResource(icon);
                textview.Configure(newCell.Text, Theme.OnTheRoad.BottomSheetCellText);
            }
            if (icell.CellType == CellTypes.ParkingHeight)
            {
                ParkingHeight newCell = (ParkingHeight)icell;
                
                this.icon = (ImageView)itemView.FindViewById(Resource.Id.divider_imageView);
                textview = (StyleTextView)itemView.FindViewById(Resource.Id.divider_text);

                this.icon.SetImageResource(icon);
                textview.Configure(newCell.Text, Theme.OnTheRoad.BottomSheetCellText);
            }
            // The cell is neither cast nor read: the row always shows the fixed Lit text, so only
            // the presence of this cell type matters.
            if(icell.CellType == CellTypes.ParkingLit)
            {

                this.icon = (ImageView)itemView.FindViewById(Resource.Id.divider_imageView);
                textview = (StyleTextView)itemView.FindViewById(Resource.Id.divider_text);

                this.icon.SetImageResource(icon);
                textview.Configure(OnTheRoadResources.Lit, Theme.OnTheRoad.BottomSheetCellText);

            }
            if(icell.CellType == CellTypes.ParkingPrices)
            {
                ParkingPrices cell = (ParkingPrices)icell;
                
                this.icon = (ImageView)itemView.FindViewById(Resource.Id.divider_imageView);
                textview = (StyleTextView)itemView.FindViewById(Resource.Id.divider_text);

                this.icon.SetImageResource(icon);
                
                // Here the style is applied before the text, and Html.FromHtml runs without a tag
                // handler, unlike the login and mobility rows.
                textview.ApplyStyle(Theme.OnTheRoad.BottomSheetCellText);
                textview.TextFormatted = Html.FromHtml(cell.Text);
            }
            // No icon is set for this type; only the HTML text, parsed with HtmlTagHandler, is
            // shown.
            if(icell.CellType == CellTypes.MobilityInfoCell)
            {

                MobilityInfoCell cell = (MobilityInfoCell)icell;
                textview = (StyleTextView)itemView.FindViewById(Resource.Id.divider_text);

                textview.ApplyStyle(Theme.OnTheRoad.BottomSheetCellText);
                textview.TextFormatted = Html.FromHtml(cell.MobilityInfo,null,new HtmlTagHandler());
            }
            if(icell.CellType == CellTypes.ParkingLiveAvail)
            {
                ParkingLiveAvail cell = (ParkingLiveAvail)icell;

                this.icon = (ImageView)itemView.FindViewById(Resource.Id.divider_imageView);
                textview = (StyleTextView)itemView.FindViewById(Resource.Id.divider_text);

                this.icon.SetImageResource(icon);

                // Time and date both come from ProbeTime converted to local time in the current
                // culture's short formats, so the row reads as three lines: Available, then
                // LastUpdated, then the time, Clock and the date.
                var text = OnTheRoadResources.LastUpdated + "\n" + cell.ProbeTime.ToLocalTime().ToShortTimeString() + " " + OnTheRoadResources.Clock + ", " + cell.ProbeTime.ToLocalTime().ToShortDateString();
                textview.Configure(cell.Available+ "\n" + text, Theme.OnTheRoad.BottomSheetCellText);

                // The parking name field in this layout is cleared to empty.
                itemView.FindViewById<StyleTextView>(Resource.Id.parking_name_textview).Configure("", Theme.OnTheRoad.BottomSheetCellText);
            }
        }
    }
}
