/*
 * Address record for a move, stored in SQLite. Each field has a computed property that returns a
 * localized error message when the value is invalid and null when it is valid. The isCompleted
 * flag is true only when all four of those properties are null.
 */
using System;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using zennorex.Core.Resources;

namespace zennorex.Core
{
    [Table("AddressDataModel")]
    public class AddressDataModel
    {
        [PrimaryKey, AutoIncrement]
        public int? ID { get; set; }

        public string street { get; set; }
        public string zip { get; set; }
        public string city { get; set; }
        public string phone { get; set; }

        public AddressDataModel() { }

        public bool isCompleted => streetValid == null && zipValid == null && cityValid == null && phoneValid == null;

        public string streetValid => string.IsNullOrEmpty(street) ? MoveResources.ErrorStreetInvalid : null;
        /// <summary>
        /// Only the length is checked. For example, "12345" passes, while "1234" and "123456" fail.
        /// </summary>
        public string zipValid => (string.IsNullOrEmpty(zip) || zip.Length != 5) ? MoveResources.ErrorZipInvalid : null;
        public string cityValid => string.IsNullOrEmpty(city) ? MoveResources.ErrorCityInvalid : null;
        /// <summary>
        /// The number must be non-empty and start with "+", "0" or "(". For example, "+1 555"
        /// passes and "555" fails.
        /// </summary>
        public string phoneValid => (string.IsNullOrEmpty(phone) || (!phone.StartsWith("+") && !phone.StartsWith("0") && !phone.StartsWith("("))) ? MoveResources.ErrorPhoneInvalid : null;

        [ForeignKey(typeof(MovingDataModel))]
        public int MovingDataModelKey { get; set; }

        [OneToOne]
        public MovingDataModel MovingDataModel { get; set; }
    }
}
