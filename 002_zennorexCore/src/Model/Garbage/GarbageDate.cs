/*
 * Holds one garbage collection day: a date kept as a year-month-day string, plus the types
 * collected, stored as GarbageType enum names. FromRestResponse converts the service model and
 * maps numeric type codes to enum names. The date accessors parse the stored string on every read.
 * GetNotificationDescription builds the localized reminder text from those names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zennorex.Core.Model.Garbage;
using zennorex.Core.Services.GarbageService.Rest.Model;
using Xamarin.Forms;
using System.Globalization;
using zennorex.Core.Resources;
using System.Security;
using WaveLib.Resources;

namespace zennorex.Core.Model.Garbage
{
    public class GarbageDate
    {
        public string DateString
        {
            get
            {
                // ParseExact throws FormatException unless the stored string is a four-digit year,
                // two-digit month and two-digit day joined by hyphens. The output is the current
                // culture's abbreviated weekday, a comma, then day.month.year.
                if (!String.IsNullOrEmpty(_date))
                {
                    DateTime single = DateTime.ParseExact(_date, DATETIME_SOURCE_FOMAT, CultureInfo.CurrentUICulture);
                    return single.ToString(DATETIME_TARGET_FOMAT);
                }
                return string.Empty;
            }
            set
            {
                _date = value;
            }
        }

        public DateTime Date
        {
            get
            {
                if (!String.IsNullOrEmpty(_date))
                {
                    DateTime single = DateTime.ParseExact(_date, DATETIME_SOURCE_FOMAT, CultureInfo.CurrentUICulture);
                    return single;
                }
                // An unset or empty date reads as DateTime.MinValue instead of throwing.
                return DateTime.MinValue;
            }
            set
            {
                // Writing Date keeps only the calendar day, so any time of day is dropped and
                // reading back gives midnight.
                _date = value.ToString(DATETIME_SOURCE_FOMAT);
            }
        }

        public List<string> types { get; set; }

        public static GarbageDate FromRestResponse(RestGarbageDate date)
        {
            // Each REST type becomes its enum name string, so codes without a case below appear as
            // "Unknown"; garbageTypes must not be null.
            GarbageDate convertedDate = new GarbageDate
            {
                DateString = date.dateValue,
                types = (from gt in date.garbageTypes select GetGarbageTypeFromRestType(gt).ToString()).ToList()
            };

            return convertedDate;
        }

        public static GarbageType GetGarbageTypeFromRestType(RestGarbageType restGarbageType)
        {
            // Codes are compared as exact strings, so "036" or " 36" map to Unknown.
            switch (restGarbageType.value)
            {
                case "36":
                    return GarbageType.Residualwaste;
                case "37":
                    return GarbageType.Biowaste;
                case "38":
                    return GarbageType.Paperwaste;
                case "39":
                    return GarbageType.Yellowsack;
                case "41":
                    return GarbageType.SummerBiowaste;
                default:
                    return GarbageType.Unknown;
            }
        }

        public string GetNotificationDescription(bool forEvening)
        {
            // Only one, two or three types produce text; zero or more than three give an empty
            // string, and a null types list throws NullReferenceException.
            if (types.Count == 1)
            {
                string singleType = types[0];

                string singleSalutation = (forEvening ? RegioResources.NotificationsPartEvening : RegioResources.NotificationsPartMorning) + " " + RegioResources.NotificationsSalutationMale;
                string singleGarbageType = GetGarbageNameForGarbageType(singleType);

                string notificationString = string.Format(RegioResources.NotificationsDescriptionSingleType, singleSalutation + " " + singleGarbageType);
                return notificationString;
            }

            if (types.Count == 2)
            {

                // Only the first name carries the evening or morning part. Every name is preceded
                // by the salutation and becomes its own format argument.
                string notificationString = string.Format(RegioResources.NotificationsDescriptionDoubleType, (forEvening ? RegioResources.NotificationsPartEvening : RegioResources.NotificationsPartMorning) + " " + RegioResources.NotificationsSalutationMale + " " + GetGarbageNameForGarbageType(types[0]), RegioResources.NotificationsSalutationMale + " " + GetGarbageNameForGarbageType(types[1]));
                return notificationString;
            }

            if (types.Count == 3)
            {

                //Wenn wir mehr als 2 Arten Müll abzuholen haben, packen wir die in ein Array
                string notificationString = string.Format(RegioResources.NotificationsDescriptionTripleType, (forEvening ? RegioResources.NotificationsPartEvening : RegioResources.NotificationsPartMorning) + " " + RegioResources.NotificationsSalutationMale + " " + GetGarbageNameForGarbageType(types[0]), RegioResources.NotificationsSalutationMale + " " + GetGarbageNameForGarbageType(types[1]), RegioResources.NotificationsSalutationMale + " " + GetGarbageNameForGarbageType(types[2]));
                return notificationString;
            }

            return string.Empty;
        }

        string GetGarbageNameForGarbageType(string type)
        {
            if (type == GarbageType.Biowaste.ToString()){
                // Removes the literal two characters slash and n from the resource text, not a
                // newline character.
                return RegioResources.GarbageTypeBiowaste.Replace("/n", string.Empty);
            }
            if (type == GarbageType.Paperwaste.ToString()){
                return RegioResources.GarbageTypePaperwaste.Replace("/n", string.Empty);
            }
            if (type == GarbageType.Residualwaste.ToString()){
                return RegioResources.GarbageTypeResidualwaste.Replace("/n", string.Empty);
            }
            if (type == GarbageType.SummerBiowaste.ToString()){
                return RegioResources.GarbageTypeSummerBiowaste.Replace("/n", string.Empty);
            }
            if (type == GarbageType.Yellowsack.ToString()){
                return RegioResources.GarbageTypeYellowsack.Replace("/n", string.Empty);
			}

			// An Unknown or unrecognized name gives an empty string, which leaves a gap in the
			// composed notification.
			return string.Empty;
        }

		const string DATETIME_SOURCE_FOMAT = "yyyy-MM-dd";
		const string DATETIME_TARGET_FOMAT = "ddd', 'dd'.'MM'.'yyyy";

		string _date;
	}
}
