/*
 * Builds paged request providers for destinations, events and news, and lists fixed category names
 * for destinations and events. When a region is given, each getter appends the URL-escaped region
 * as a path segment ending in "/". It then passes a category parameter to PagedRequestProvider,
 * which performs the requests. No state is kept between calls.
 */
using System;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System.Collections.Generic;
using zennorex.Core.Model;
using zennorex.Core.Model.Regio;
using zennorex.Core.Services.RegioService.RestModel;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.Services.RegioService.RegioService))]

namespace zennorex.Core.Services.RegioService
{
    public class RegioService : IRegioService
    {
        public PagedRequestProvider<CDPItem> GetDestinations(string region, List<string> categories)
        {
            string query = Constants.CDPService_URL + Constants.CDPService_Locations;
            if (!String.IsNullOrEmpty(region))
            {
                // Ensures a slash separates the base path from the region; e.g. base/locations
                // with region "Nord Ost" becomes base/locations/Nord%20Ost/.
                if (!query.EndsWith("/")) query = query += "/";
                query = query + Uri.EscapeUriString(region) + "/";
            }

            Dictionary<string, string> extraParameters = new Dictionary<string, string>();

            // A null list, or any list containing "All", sends an empty category value; otherwise
            // the names are joined with commas, e.g. Zoo and Museum give "Zoo,Museum".
            if (categories != null && !categories.Contains("All"))
            {
                extraParameters["category"] = String.Join(",", categories);
            }
            else
            {
                extraParameters["category"] = "";
            }

            return new PagedRequestProvider<CDPItem>(query, extraParameters);
        }

        public List<String> GetDestinationCategories()
        {
            // These are the names GetDestinations can send as category; "All" is not listed here,
            // but GetDestinations treats it as no filter.
            return new List<string> { "Adventure", "Swimming", "Buildings", "Themepark", "Vacationpark", "Garden", "Museum", "TheaterShow", "Zoo" };
        }



        /// <summary>
        /// Same URL and category rules as GetDestinations, applied to the events path.
        /// </summary>
        public PagedRequestProvider<CDPItem> GetEvents(string region, List<string> categories)
        {
            string query = Constants.CDPService_URL + Constants.CDPService_Events;
            if (!String.IsNullOrEmpty(region))
            {
                if (!query.EndsWith("/")) query = query += "/";
                query = query + Uri.EscapeUriString(region) + "/";
            }

            Dictionary<string, string> extraParameters = new Dictionary<string, string>();

            if (categories != null && !categories.Contains("All"))
            {
                extraParameters["category"] = String.Join(",", categories);
            }
            else
            {
                extraParameters["category"] = "";
            }

            return new PagedRequestProvider<CDPItem>(query, extraParameters);
        }

        public List<String> GetEventCategories()
        {
            return new List<string> { "Family", "Festivals", "Humor", "Classic", "Concerts", "Markets", "Party", "Sport", "TheaterReading" };
        }

        public PagedRequestProvider<CDPItem> GetNews(string region)
        {
            string query = Constants.CDPService_URL + Constants.CDPService_News;
            if (!String.IsNullOrEmpty(region))
            {
                if (!query.EndsWith("/")) query = query += "/";
                query = query + Uri.EscapeUriString(region) + "/";
            }

            // News has no category filter, so the extra parameter map stays empty.
            Dictionary<string, string> extraParameters = new Dictionary<string, string>();

            return new PagedRequestProvider<CDPItem>(query, extraParameters);
        }
    }
}
