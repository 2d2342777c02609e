/*
 * Describes a charging location that is stored in the local SQLite ChargePoint table and shown as
 * a map pin. FromRestModel copies a service record into a new instance, and DetailCells supplies
 * the fixed content of its detail screen.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Attributes;
using zennorex.Core.Cells;
using zennorex.Core.Resources;
using WaveLib.Resources;

namespace zennorex.Core
{
    [Table("ChargePoint")]
    public class ChargePoint : GeoPointViewModel
    {
        /// <summary>
        /// SQLite assigns this on insert; FromRestModel leaves it at 0 and keeps the service's own
        /// identifier in UniqueId instead.
        /// </summary>
        [PrimaryKeyAttribute, AutoIncrement]
        public int ID { get; set; }

        public string UniqueId{ get; set;}

        public string StationId{ get; set;}

        public static ChargePoint FromRestModel(zennorex.Core.Services.CDPServices.RestModel.ChargePoint restModel)
        {
            // The nested address and coordinates objects are dereferenced without checks, so a
            // record missing either one throws NullReferenceException here.
            ChargePoint chargePoint = new ChargePoint
            {
                UniqueId = restModel.id,
                Name = restModel.label,
                StationId = restModel.stationIdentifier,
                Street = restModel.address.street,
                Zip = restModel.address.zip,
                City = restModel.address.city,
                Latitude = restModel.coordinates.lat,
                Longitude = restModel.coordinates.lng,
                Type = GeoPointType.CHARGE_POINT
            };

            return chargePoint;
        }

        public override List<IDetailCell> DetailCells()
        {
            // Cells appear in insertion order: description, app-launch button, advantages text,
            // then the mobility info cell. No field of the instance affects the list.
            List<IDetailCell> cells = new List<IDetailCell>();

            SimpleText emobilityDescription = new SimpleText(OnTheRoadResources.emobilityDescription);
            cells.Add(emobilityDescription);

            StartAppButton emobilityDownload = new StartAppButton(OnTheRoadResources.emobilityButtonText, Constants.SELLALIX_MOBILITY_APP_ID, Constants.SELLALIX_MOBILITY_APP_PACKAGE);
            cells.Add(emobilityDownload);

            InfoText emobilityAdvantages = new InfoText(OnTheRoadResources.emobilityAdvantages);
            cells.Add(emobilityAdvantages);

            MobilityInfoCell mobilityInfoCell = new MobilityInfoCell();
            cells.Add(mobilityInfoCell);

            return cells;
        }

        public override ScreenName ScreenName
        {
            get
            {
                return ScreenName.MapPinStrom;
            }
        }
    }
}
