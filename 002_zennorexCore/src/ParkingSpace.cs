/*
 * Models a parking location shown as a map pin. FromRestModel builds it from a service record by
 * walking the record's typed detail groups, joining their items into display strings, decoding a
 * feature bitmask and reading optional live availability. DetailCells then adds one cell for each
 * non-empty field, so the empty-string defaults mean the information is absent.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using zennorex.Core.Cells;
using zennorex.Core.Resources;
using zennorex.Core.Services.CDPServices.RestModel;

namespace zennorex.Core
{
	public class ParkingSpace : GeoPointViewModel
	{
		/// <summary>
		/// Set when an item in a "type" group has the value "Parkhaus"; it decides between the
		/// garage and open-lot screen names.
		/// </summary>
		public bool ParkingGarage = false;
		public bool IsLit = false;
		public string Id;
        //new fields
        public string Count = "";
        public string OpeningTimes = "";
        public string Prices = "";
        public string Height = "";
		public string Phone = "";
        public string Avail = "";
        public DateTime AvailDate = DateTime.MinValue;

		public override List<IDetailCell> DetailCells()
		{
			List<IDetailCell> cells = new List<IDetailCell> ();

			var bLiveAvailabilityAdded = false;

            // Avail is placed into the FreeParkingSpaces format string, and the cell also gets the
            // probe time, which stays DateTime.MinValue when the service sent none.
            if (!string.IsNullOrEmpty(Avail))
            {
                cells.Add(new ParkingLiveAvail(string.Format(OnTheRoadResources.FreeParkingSpaces, Avail), AvailDate));
                bLiveAvailabilityAdded = true;
            }
			// Only show count if live availability is not present
            if (!string.IsNullOrEmpty(Count) && !bLiveAvailabilityAdded)
            {
                cells.Add(new ParkingCount(string.Format(OnTheRoadResources.ParkingSpaces, Count)));
            }

            if (!string.IsNullOrEmpty(OpeningTimes))
            {
                cells.Add(new OpeningHours(OpeningTimes, false));
            }

            if (!string.IsNullOrEmpty(Prices))
            {
                cells.Add(new ParkingPrices(Prices));
            }

            if (!string.IsNullOrEmpty(Height))
            {
                cells.Add(new ParkingHeight(string.Format(OnTheRoadResources.ParkingHeightLimit, Height)));
            }

            if (IsLit)
            {
                cells.Add(new ParkingLit());
            }

            if (!string.IsNullOrEmpty(Phone))
            {
                cells.Add(new PhoneNumber(Phone));
            }

			// Added unconditionally, so even a record with no details yields one cell.
			cells.Add (new Parkopedia(Constants.ParkopediaUrl));
            
			return cells;
		}

        public static ParkingSpace FromRestModel(zennorex.Core.Services.CDPServices.RestModel.ParkingSpace restModel)
		{
            //default values
            string openingTimes = "";
            string pricesText = "";
            bool parkingGarage = false;
            string count = "";
            string pricesStr = "";
            string heightStr = "";

            // Groups are matched by exact type string; unknown types are ignored, and a repeated
            // type overwrites the earlier one. A null dgroups list throws.
            foreach (DGroup dg in restModel.dgroups)
            {
                switch (dg.type)
                {
                    case "openinghours":
                        // Opening-hours items are joined with newlines, hp items with HTML line
                        // breaks and pay items with comma-space.
                        openingTimes = ParseDgroupItems(dg.items, "\n");
                        break;
                    case "hp":
                        pricesText = ParseDgroupItems(dg.items, "<br/>");
                        break;
                    case "type":
                        foreach (Dictionary<string, string> kvps in dg.items)
                        {
                            // Any item whose values include "Parkhaus" marks a garage; other
                            // values never clear the flag.
                            if (kvps.ContainsValue("Parkhaus"))
                            {
                                parkingGarage = true;
                            }
                        }
                        break;
                    case "num":
                        // Like the height case, an empty "num" group gives null, which the detail
                        // view treats like an empty string.
                        count = dg.items.FirstOrDefault()?["val"];
                        break;
                    case "pay":
                        pricesStr = ParseDgroupItems(dg.items, ", ");
                        break;
                    case "height":
                        heightStr = dg.items.FirstOrDefault()?["val"];
                        break;
                }
            }

            //append pay-type to prices
            if (pricesStr.Length > 0)
            {
                // Example: hp text "A" and pay text "cash, card" give "A\ncash, card"; with no hp
                // items the result is just "cash, card".
                if (pricesText.Length > 0) pricesText += "\n";
                pricesText += pricesStr;
            }

            var isLit = false;

            // features is a numeric bitmask of which only the floodlight bit is read; a null or
            // non-numeric value leaves the space unlit.
            if (long.TryParse(restModel.features, out long features))
            {
                if ((features & (long)ParkingFeature.PARKING_FEATURE_FLOODLIGHT) != 0)
                {
                    isLit = true;
                }
            }

            string status = "";
            DateTime probetimeutc = DateTime.MinValue;
            if (restModel.rt != null)
            {
                if (restModel.rt.ContainsKey("avail"))
                {
                    status = restModel.rt["avail"];
                }

                if (restModel.rt.ContainsKey("probetimeutc"))
                {
                    // DateTime.Parse uses the current culture and throws FormatException on an
                    // unparseable probe time, which fails the whole conversion.
                    probetimeutc = DateTime.Parse(restModel.rt["probetimeutc"]);
                }
            }

            // add title to name
            string name = restModel.company;
            // The space is added only when both parts are present: company "X" and title "Y" give
            // "X Y", while a null company and title "Y" give "Y".
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(restModel.title)) name += " ";
            name += restModel.title;

            // Coordinates are parsed with the invariant culture, so a dot decimal separator works
            // under any device locale; null or malformed values throw.
            ParkingSpace parkingSpace = new ParkingSpace
            {
                Id = restModel.id,
                Name = name,
                City = restModel.city,
                Zip = restModel.postcode,
                Street = restModel.street,
                Latitude = float.Parse(restModel.lat, System.Globalization.CultureInfo.InvariantCulture),
                Longitude = float.Parse(restModel.lng, System.Globalization.CultureInfo.InvariantCulture),
                Type = GeoPointType.PARKING_SPACE,
                Phone = restModel.dial,
                OpeningTimes = openingTimes,
                Prices = pricesText,
                ParkingGarage = parkingGarage,
                Count = count,
                Height = heightStr,
                IsLit = isLit,
                Avail = status,
                AvailDate = probetimeutc
            };

            return parkingSpace;
        }

        // used to parse openinghours an pricing
        private static string ParseDgroupItems(List<Dictionary<string, string>> items, string delimiter)
        {
            string txt = "";
            foreach (Dictionary<string, string> kvp in items)
            {
                if (txt.Length > 0) txt += delimiter;
                // A "bold" key, whatever its value, wraps the item in b tags: a bold "Mo-Fr" and a
                // plain "8-20" joined by newline give "<b>Mo-Fr</b>\n8-20". Every item must
                // contain "val", or KeyNotFoundException is thrown.
                if (kvp.ContainsKey("bold")) txt += "<b>";
                txt += kvp["val"];
                if (kvp.ContainsKey("bold")) txt += "</b>";
            }

            return txt;
        }

        public override ScreenName ScreenName
        {
            get
            {
                // The screen name depends only on ParkingGarage.
                return ParkingGarage ? ScreenName.MapPinParkhaus : ScreenName.MapPinParkplatz;
            }
        }
    }
}
