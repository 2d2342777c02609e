/*
 * Builds store map points from downloaded place records and stores them as rows of the SQLite
 * table ServicePoint. FromPlace flattens opening-time properties, categories and the website into
 * display strings, and may turn a reseller into RESELLER_WAERME_PLUS. DetailCells and ScreenName
 * then choose the detail rows and the map-pin screen by type.
 */
namespace zennorex.Core
{
	using SQLite.Net.Attributes;
	using System.Collections.Generic;
	using zennorex.Core.Cells;
	using zennorex.Core.Resources;

	using System.Linq;
	using System.Resources;
  using System.Reflection;
	using zennorex.Core.Services.CDPServices.RestModel;

	[Table("ServicePoint")]
	public class ServicePoint : GeoPointViewModel
	{
		[PrimaryKey, AutoIncrement]
		public int ID { get; set; }

		#region Properties

		public string AddressAppendix { get; set; }
		public string Phone { get; set; }
		public string Website { get; set; }
		public string OpeningTimes { get; set; }
		public string Consulting { get; set; }

		#endregion

		public static ServicePoint FromPlace(Place place, GeoPointType type)
		{
		    // Supplies localized labels for the opening-time keys; a new manager is created on
		    // each call.
		    ResourceManager resourceManager = new ResourceManager("zennorex.Core.Resources.OnTheRoadResources", typeof(OnTheRoadResources).GetTypeInfo().Assembly);

			string times = string.Empty;
			// Each property whose key starts with openingTime adds a line "label value", and lines
			// are joined by newlines; for example, two such properties give "label1 value1\nlabel2
			// value2". With no such property, times stays empty and no opening-hours cell is
			// shown.
			foreach (Property property in place.properties)
			{
				if (property.propertyKey.StartsWith("openingTime"))
				{
					if (times.Length > 0) { times += "\n"; }
					times += resourceManager.GetString(property.propertyKey);
					times += " ";
					times += property.propertyValue;
				}
			}

			// Only a RESELLER whose categories include the key installateure_waerme_plus becomes
			// RESELLER_WAERME_PLUS; service points keep their type.
			if (type == GeoPointType.RESELLER)
			{
						if (place.categories.Where(c => c.categoryKey == "installateure_waerme_plus").Any())
						{
							type = GeoPointType.RESELLER_WAERME_PLUS;
						}
			}

			string website = place.website;
			if (website != null && !website.StartsWith("http"))
			{
				website = "http://" + website;
			}

			// Consulting joins every category name with ", ", including the category that set
			// RESELLER_WAERME_PLUS.
			ServicePoint point = new ServicePoint
			{
				AddressAppendix = place.addressAppendix,
				City = place.city,
				Name = place.name,
				Phone = place.phone,
				Street = place.street,
				Zip = place.zip,
				Website = website,
				OpeningTimes = times,
				Latitude = place.latitude,
				Longitude = place.longitude,
				Type = type,
				Consulting = string.Join(", ", place.categories.Select(category => category.name).ToList())
			};
			return point;
		}

		/// <summary>
		/// Cells are added in a fixed order: opening hours, phone, consulting, a promotion text for
		/// service points only, and a web button for resellers of either kind that have a website.
		/// Empty fields add no cell.
		/// </summary>
		public override List<IDetailCell> DetailCells()
		{
			var cells = new List<IDetailCell>();
			if (!string.IsNullOrEmpty(this.OpeningTimes))
			{
				cells.Add(new OpeningHours(this.OpeningTimes, false));
			}
			if (!string.IsNullOrEmpty(this.Phone))
			{
				cells.Add(new PhoneNumber(this.Phone));
			}
			if (!string.IsNullOrEmpty(this.Consulting))
			{
				cells.Add(new InfoText(this.Consulting));
			}
			if (Type == GeoPointType.SERVICE_POINT)
			{
				cells.Add(new SimpleText(OnTheRoadResources.SELLALIXServicePointPromotionText));
			}
			if (!string.IsNullOrEmpty(this.Website) && (Type == GeoPointType.RESELLER || Type == GeoPointType.RESELLER_WAERME_PLUS))
			{
				cells.Add(new WebButton(OnTheRoadResources.WebOpeningAndContactButton, this.Website));
			}

			return cells;
		}

		/// <summary>
		/// Any type other than the three store types maps to ScreenName.None.
		/// </summary>
		public override ScreenName ScreenName => Type == GeoPointType.SERVICE_POINT ? ScreenName.MapPinServicePunkt : Type == GeoPointType.RESELLER ? ScreenName.MapPinReseller : Type == GeoPointType.RESELLER_WAERME_PLUS ? ScreenName.MapPinWaermePlus : ScreenName.None;
	}
}
