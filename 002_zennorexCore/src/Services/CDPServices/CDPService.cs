/*
 * Fetches map data from remote endpoints: charge points, hotspots, parking spaces, stores,
 * resellers and gas stations, plus last-update markers for stores, gas stations and resellers.
 * Most calls go through the inherited RequestForPath and RequestListForPath helpers, using
 * constant URLs and a service token. Parking spaces are different: their URL is built and signed
 * locally by GetParkopediaUrl and then fetched with a GET. Store, reseller and gas-station lists
 * are filtered after download, so callers never receive entries flagged deleted.
 */
using System;
using System.Net.Http;
using System.Net;
using System.Linq;
using System.Threading.Tasks;
using zennorex.Core.Services.CDPServices.RestModel;
using System.Collections.Generic;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.Services.CDPServices.CDPService))]

namespace zennorex.Core.Services.CDPServices
{
    public class CDPService : RestService, ICDPService
    {
        public async Task<ChargePointsResponse> GetChargePointsAsync()
        {
            // POSTs an empty JSON object to the charge-point URL with an empty path and no token,
            // and returns the parsed response as received.
            return await RequestForPath<ChargePointsResponse>(Constants.ChargePoints_URL, string.Empty, "POST", "{}", null);
        }

        public async Task<HotspotResponse> GetHotspotsAsync()
        {
            // The hotspot endpoint is read as a bare list, so the result is wrapped in a
            // HotspotResponse here.
            var hotspots = await RequestListForPath<RestModel.Hotspot>(Constants.CDPService_URL, Constants.CDPService_Hotspots, Constants.CDPService_TOKEN);
            return new HotspotResponse { hotspots = hotspots };
        }

        /// <summary>
        /// The four arguments are the south-west and north-east corners of the map box to search.
        /// </summary>
        public async Task<ParkingSpaceResponse> GetParkingSpacesAsync(double swlat, double swlng, double nelat, double nelng)
        {
            var param = new Dictionary<string, string>();
            param["cid"] = Constants.Parkingspaces_CID;
            param["apiver"] = Constants.Parkingspaces_ApiVer;
            // Convert.ToString follows the current culture, which may use a comma as decimal
            // separator; replacing it keeps the query in dot form, e.g. 52,51 becomes 52.51.
            param["swlat"] = Convert.ToString(swlat).Replace(",", ".");
            param["swlng"] = Convert.ToString(swlng).Replace(",", ".");
            param["nelat"] = Convert.ToString(nelat).Replace(",", ".");
            param["nelng"] = Convert.ToString(nelng).Replace(",", ".");
            param["typeids"] = "4";
            // keys_include names the fields the response fills in ParkingSpace; typeids is fixed
            // for every call.
            param["keys_include"] = "id,lat,lng,title,company,street,city,postcode,dgroups,dial,features,rt";
            param["uid"] = Settings.ParkopediaUID;

            var url = GetParkopediaUrl("PARKOPEDIA_SECRET_PLACEHOLDER", param);
            return await RequestForPath<ParkingSpaceResponse>(url, string.Empty, "GET", null, null);
        }

        /// <summary>
        /// Builds the signed URL: the signature is the MD5 string of the secret followed by every
        /// key and value pair, sorted by key, and it is appended last as sig.
        /// </summary>
        private string GetParkopediaUrl(string secret, Dictionary<string, string> parameters)
        {
            var urlencoded = new Dictionary<string, string>();
            foreach (var param in parameters)
            {
                var encoded = WebUtility.UrlEncode(param.Value);
                // A value whose URL-encoded form is longer than 32 characters enters the signature
                // as its MD5 string; shorter values enter as their encoded text.
                if (encoded.Length > 32)
                    urlencoded[param.Key] = JeffWilcox.Utilities.Silverlight.MD5.GetMd5String(encoded);
                else
                    urlencoded[param.Key] = encoded;
            }
            // Any incoming sig is removed so it cannot sign itself, and _path is added, so it is
            // signed but never sent in the query.
            urlencoded.Remove("sig");
            urlencoded["_path"] = Constants.Parkingspaces_Path;

            var keys = urlencoded.OrderBy(p => p.Key);
            string subj = secret;
            foreach (var param in keys)
            {
                subj += param.Key;
                subj += param.Value;
            }

            // With only apiver=1 and cid=a besides _path, the hashed string would be the secret,
            // then "apiver1", then "cida", with _path placed wherever the sort puts it.
            string result = JeffWilcox.Utilities.Silverlight.MD5.GetMd5String(subj);

            string fullUrl = Constants.Parkingspaces_BaseURL;
            fullUrl += Constants.Parkingspaces_Path;
            string querystring = "";
            // The query string uses the original parameters in dictionary order, URL-encoded but
            // never hashed; the first gets "?" and the rest "&".
            foreach (var param in parameters)
            {
                if (querystring.Length == 0)
                    querystring += "?";
                else
                    querystring += "&";

                querystring += WebUtility.UrlEncode(param.Key);
                querystring += "=";
                querystring += WebUtility.UrlEncode(param.Value);
            }
            fullUrl += querystring;
            // Appending with "&" requires at least one parameter, so that the query already starts
            // with "?".
            fullUrl += "&sig=";
            fullUrl += result;

            return fullUrl;
        }

        public async Task<StoreResponse> GetStoresAsync()
        {
            var storeResponse = await RequestForPath<StoreResponse>(Constants.CDPService_URL, Constants.CDPService_Stores, "GET", null, Constants.CDPService_TOKEN);
            // Drops places flagged deleted; resellers are filtered the same way because they share
            // the StoreResponse and Place shape.
            storeResponse.stores = storeResponse.stores.FindAll(store => !store.deleted).ToList();
            return storeResponse;
        }

        public async Task<LastUpdateResponse> GetLastUpdateDateStoresAsync()
        {
            // Returns one LastUpdateResponse for stores; the gas-station and reseller variants
            // below differ only in the path constant.
            return await RequestForPath<LastUpdateResponse>(Constants.CDPService_URL, Constants.CDPService_Stores_LastUpdate, "GET", null, Constants.CDPService_TOKEN);
        }

        public async Task<GasstationResponse> GetGasstationsAsync()
        {
            var gasstationsResponse = await RequestForPath<GasstationResponse>(Constants.CDPService_URL, Constants.CDPService_Gasstations, "GET", null, Constants.CDPService_TOKEN);
            // Keeps only gas stations that carry a tag with id 7 and are not flagged deleted.
            gasstationsResponse.gasstations = gasstationsResponse.gasstations.FindAll(station => station.tags.Any(tag => tag.id == 7) && !station.deleted).ToList();
            return gasstationsResponse;
        }

        public async Task<LastUpdateResponse> GetLastUpdateDateGasstationsAsync()
        {
            return await RequestForPath<LastUpdateResponse>(Constants.CDPService_URL, Constants.CDPService_Gasstations_LastUpdate, "GET", null, Constants.CDPService_TOKEN);
        }

        public async Task<LastUpdateResponse> GetLastUpdateDateResellerAsync()
        {
            return await RequestForPath<LastUpdateResponse>(Constants.CDPService_URL, Constants.CDPService_Reseller_LastUpdate, "GET", null, Constants.CDPService_TOKEN);
        }

        public async Task<StoreResponse> GetResellerAsync()
        {
            var storeResponse = await RequestForPath<StoreResponse>(Constants.CDPService_URL, Constants.CDPService_Reseller, "GET", null, Constants.CDPService_TOKEN);
            storeResponse.stores = storeResponse.stores.FindAll(store => !store.deleted).ToList();
            return storeResponse;
        }
    }
}
