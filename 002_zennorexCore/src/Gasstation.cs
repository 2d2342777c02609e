/*
 * Maps a downloaded place record onto a gas station map point, which is also stored as a row of
 * the SQLite table Gasstation and always uses the MapPinGas screen name.
 */
namespace zennorex.Core
{
	using SQLite.Net.Attributes;
	using zennorex.Core.Services.CDPServices.RestModel;

	[Table("Gasstation")]
	public class Gasstation : GeoPointViewModel
	{
		/// <summary>
		/// Left at 0 by FromPlace; a value is given when the row is inserted.
		/// </summary>
		[PrimaryKey, AutoIncrement]
		public int ID { get; set; }

		#region Properties

		public string AddressAppendix { get; set; }
		public string Description { get; set; }
		public string Phone { get; set; }
		public string State { get; set; }

		#endregion

		/// <summary>
		/// Copies the place's address, contact and coordinate fields one to one and always sets the
		/// type to GAS_STATION. Unlike ServicePoint, no opening times, website or categories are
		/// taken over.
		/// </summary>
		public static Gasstation FromPlace(Place place)
		{
			Gasstation point = new Gasstation
			{
				AddressAppendix = place.addressAppendix,
				City = place.city,
				Description = place.description,
				Name = place.name,
				Phone = place.phone,
				State = place.state,
				Street = place.street,
				Zip = place.zip,
				Latitude = place.latitude,
				Longitude = place.longitude,
				Type = GeoPointType.GAS_STATION
			};
			return point;
		}

		public override ScreenName ScreenName => ScreenName.MapPinGas;
	}
}
