/*
 * Holds one listing item with its raw string fields and derives display text from them. The date
 * property turns either the stored date, or the start and end strings, into short dot-separated
 * forms. subtitle and Address pick or join the location fields. translatedCategory and ProviderUrl
 * map codes to localized text or host names. ShareText combines title, link, date and address into
 * one shareable text.
 */
using System;
using zennorex.Core.Resources;
using System.Globalization;

namespace zennorex.Core.Services.RegioService.RestModel
{
    public class CDPItem
    {
        /// <summary>
        /// These are the exact source formats expected in the raw strings; ParseExact throws
        /// FormatException when a value does not match.
        /// </summary>
        const string DATETIME_WITH_MILLIS_SOURCE_FOMAT = "yyyy-MM-dd HH:mm:ss.f";
        const string DATETIME_SOURCE_FOMAT = "yyyy-MM-dd HH:mm:ss";
        const string DATE_TARGET_FOMAT = "dd'.'MM'.'yyyy";
        const string DATETIME_TARGET_FOMAT = "dd'.'MM'.'yy' 'HH':'mm";

        public string title { get; set; }
        public string category { get; set; }
        public string link { get; set; }
        public string provider { get; set; }
        public string city { get; set; }
        public string zip { get; set; }
        public string street { get; set; }
        public string imageLink { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
 
        private string _date;
        public string date
        {
            get
            {
                if (!string.IsNullOrEmpty(_date)) 
                {
                    // A set date takes priority over start and end; it must carry one
                    // fractional-second digit and is shown as dd.MM.yyyy.
                    return DateTime.ParseExact (_date, DATETIME_WITH_MILLIS_SOURCE_FOMAT,CultureInfo.CurrentUICulture).ToString(DATE_TARGET_FOMAT);;
                } else if (!string.IsNullOrEmpty(startDate) && !string.IsNullOrEmpty (endDate)) {
                    // For a range, the start is shortened: day alone when month and year match,
                    // day plus zero-padded month when only the month differs. Start day 5 of month
                    // 3 and end day 10 of month 4 in the same year give "5.03.-10.04." followed by
                    // the year; the start day is never zero-padded.
                    DateTime start = DateTime.ParseExact(startDate, DATETIME_SOURCE_FOMAT, CultureInfo.CurrentUICulture);
                    DateTime end = DateTime.ParseExact(endDate, DATETIME_SOURCE_FOMAT, CultureInfo.CurrentUICulture);
                    string returnString = start.Day + ".";
                    if (!start.Month.Equals (end.Month))
                        returnString = (start.Month < 10) ? returnString + "0" + start.Month + "." : returnString + start.Month + ".";
                    // This replaces the whole string built so far, so a differing year shows the
                    // full start date.
                    if (!start.Year.Equals (end.Year))
                        returnString = start.ToString(DATE_TARGET_FOMAT);
                    return returnString + "-" + end.ToString(DATE_TARGET_FOMAT);
                } else if (!string.IsNullOrEmpty(startDate) && string.IsNullOrEmpty (endDate)) {
                    // With only one end of the range present, date and time are shown, with a
                    // two-digit year.
                    return DateTime.ParseExact (startDate, DATETIME_SOURCE_FOMAT, CultureInfo.CurrentUICulture).ToString(DATETIME_TARGET_FOMAT);
                } else if (string.IsNullOrEmpty (startDate) && !string.IsNullOrEmpty(endDate)) {
                    return DateTime.ParseExact(endDate, DATETIME_SOURCE_FOMAT, CultureInfo.CurrentUICulture).ToString(DATETIME_TARGET_FOMAT);
                } else {
                    return string.Empty;
                }
            }
            set
            {
                _date = value;
            }
        }
        public string description { get; set; }
        /// <summary>
        /// City takes precedence over description; when both are missing, an empty string is
        /// returned rather than null.
        /// </summary>
        public string subtitle { get {
                if (!string.IsNullOrEmpty(city)) {
                    return city;
                } else if (!string.IsNullOrEmpty(description)) {
                    return description;
                }
                return string.Empty;
            } }

        public string translatedCategory
        {
            get
            {
                // Looks up the key "Category" plus the raw category; ResourceManager returns null
                // for a missing key.
                return RegioResources.ResourceManager.GetString("Category" + category);
            }
        }

        public string ProviderUrl()
        {
            // Matching uses the lowercased provider; an unknown provider is returned as given,
            // with its original casing.
            switch (provider.ToLower())
            {
                case "weserkurier": return "weserkurier.de";
                case "adticket": return "adticket.de";
                case "nwzevents": return "events.nwzonline.de";
                case "freizeitstars": return "freizeitstars.de";
                case "parkscout": return "parkscout.de";
                case "centerparcs": return "centerparcs.de";
                case "nwz": return "nwzonline.de";
                case "spiegel": return "spiegel.de";
                case "baskets": return "sellalix-baskets.de";
                case "cnonline": return "cn-online.de";
                case "lz": return "lz.de/lippe";
                case "kreiszeitung": return "kreiszeitung.de";
                case "news38": return "news38.de";
                case "noz": return "noz.de";
                case "wzonline": return "wzonline.de";
                case "harlinger": return "harlinger.de";
                case "sellalix": return "energy-provider.example";
                default:
                    return provider;
            }
        }

        /// <summary>
        /// Zip and city are joined by a space and trimmed, so either one alone shows without a
        /// stray space. The comma appears only when there is a street and also a zip or city.
        /// </summary>
        public string Address()
        {
            string result = this.street ?? "";
            string zipAndCity = (this.zip + " " + this.city).Trim ();
            if (!string.IsNullOrEmpty(zipAndCity)) {
                if (result.Length > 0) result += ", ";
                result += zipAndCity;
            }

            return result;
        }

        /// <summary>
        /// Separators are added only after existing text, so missing parts leave no leading blank
        /// lines. The link goes on the line after the title, while date and address each follow an
        /// empty line; the date getter and Address() are each evaluated twice here.
        /// </summary>
        public string ShareText()
        {
            string result = "";

            result += title;
            
            if (!string.IsNullOrEmpty(link))
            {
                if(result.Length > 0) result += "\n";
                result += link;
            }

            if (!string.IsNullOrEmpty(date))
            {
                if (result.Length > 0) result += "\n\n";
                result += date;
            }

            if (!string.IsNullOrEmpty(Address()))
            {
                if (result.Length > 0) result += "\n\n";
                result += Address();
            }

            return result;
        }
    }
}
