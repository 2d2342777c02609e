/*
 * Represents a hotspot location that is stored in the local SQLite Hotspot table and shown as a
 * map pin. FromRestModel maps a service record to a brand plus address fields, and DetailCells
 * returns a single login-information cell.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Attributes;
using zennorex.Core.Cells;
using WaveLib.Resources;

namespace zennorex.Core
{
    [Table("Hotspot")]
    public class Hotspot : GeoPointViewModel
    {
        /// <summary>
        /// SQLite assigns this on insert; FromRestModel leaves it at 0.
        /// </summary>
        [PrimaryKeyAttribute, AutoIncrementAttribute]
        public int ID{ get; set;}
        public HotspotBrand Brand {get; set;}

        public static Hotspot FromRestModel(zennorex.Core.Services.CDPServices.RestModel.Hotspot restHotspot)
        {
            // Any brand name not matched below, including null, falls back to SELLALIX.
            HotspotBrand brand = HotspotBrand.SELLALIX;

            // Matching is exact and case-sensitive, so "sellalix owl" would map to SELLALIX.
            if (restHotspot.brandName == "SELLALIX OWL")
            {
                brand = HotspotBrand.SELLALIX_OWL;
            }
            else if (restHotspot.brandName == "mivotra")
            {
                brand = HotspotBrand.mivotra;
            }
            else if (restHotspot.brandName == "miralin")
            {
                brand = HotspotBrand.miralin;
            }

            // All location data comes from the nested address, including zipCode.value, so a
            // record with a null address or zipCode throws NullReferenceException here.
            Hotspot hotspot = new Hotspot
            {
                Brand = brand,
                City = restHotspot.address.cityName,
                Name = restHotspot.hotspotName,
                Street = restHotspot.address.streetName,
                Zip = restHotspot.address.zipCode.value,
                Latitude = restHotspot.address.latitude,
                Longitude = restHotspot.address.longitude,
                Type = GeoPointType.HOTSPOT
            };

            return hotspot;
        }

        public override List<IDetailCell> DetailCells()
        {
            List<IDetailCell> cells = new List<IDetailCell>();

            // The list holds only this cell, whatever the brand or address; Brand does not change
            // the detail content.
            HotspotLoginInfo loginInfoCell = new HotspotLoginInfo();
            cells.Add(loginInfoCell);

            return cells;
        }

        public override ScreenName ScreenName
        {
            get
            {
                // Every hotspot gets this screen name, independent of Brand.
                return ScreenName.MapPinHotspot;
            }
        }
    }
}
