/*
 * Gathers the app's addresses and fixed keys as static members. On first use of the class,
 * ReadBackendUrl runs once and each static readonly address is then built from BACKEND_URL in
 * declaration order. The const values are fixed strings that don't depend on the base. Relative
 * paths for the content and parking services are kept apart from the base addresses they follow.
 */
using System;

namespace zennorex.Core
{
    /// <summary>
    /// Every backend, sign-in, SOAP and content address of the app, built from one base address:
    /// the environment variable ZENNOREX_BACKEND_URL, by default http://localhost:8088/.
    /// Addresses are joined as url + path with no separator.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Must stay above every field that reads it, because static readonly fields initialize in
        /// text order. A field placed earlier would see null, which concatenates as empty, so it
        /// would hold just "oauth/token". The variable is read only once, so changing it after
        /// first use has no effect.
        /// </summary>
        public static readonly string BACKEND_URL = ReadBackendUrl();

        /// <summary>
        /// Appends a slash when one is missing, so paths join without a separator. For example, a
        /// value ending in "api" becomes "api/", and BACKEND_URL + "oauth/token" then ends in
        /// "api/oauth/token".
        /// </summary>
        static string ReadBackendUrl()
        {
            var url = Environment.GetEnvironmentVariable("ZENNOREX_BACKEND_URL");
            if (string.IsNullOrEmpty(url)) url = "http://localhost:8088/";
            return url.EndsWith("/") ? url : url + "/";
        }

        // Sign-in
        public static readonly string OAuth_Authorize_URL = BACKEND_URL + "oauth/authorize";
        public static readonly string OAuth_Token_URL = BACKEND_URL + "oauth/token";
        public static readonly string OAuth_Logout_URL = BACKEND_URL + "oauth/logout";
        public const string OAUTH_CLIENT_SECRET = "YOUR_OAUTH_CLIENT_SECRET";
        public static readonly string RegisterCustomerUrl = BACKEND_URL + "oauth/register";

        // Content backend; the token is the whole Authorization header value.
        public static readonly string CDPService_URL = BACKEND_URL + "cdp/";
        public const string CDPService_TOKEN = "Token YOUR_CDP_SERVICE_TOKEN";
        /// <summary>
        /// These paths have no leading slash, and CDPService_URL ends in "cdp/". Appending
        /// CDPService_Stores_LastUpdate therefore gives "cdp/stores/lastupdate" under the base.
        /// </summary>
        public const string CDPService_Hotspots = "hotspots";
        public const string CDPService_Stores = "stores";
        public const string CDPService_Stores_LastUpdate = "stores/lastupdate";
        public const string CDPService_Gasstations = "gasstations";
        public const string CDPService_Gasstations_LastUpdate = "gasstations/lastupdate";
        public const string CDPService_Reseller = "resellers";
        public const string CDPService_Reseller_LastUpdate = "resellers/lastupdate";
        public const string CDPService_Locations = "locations";
        public const string CDPService_Events = "events";
        public const string CDPService_News = "news";
        public const string CDPService_Garbage = "garbage";
        public const string CDPService_Streets = "streets";
        public const string CDPService_HouseNumbers = "housenumbers";
        public const string CDPService_Dates = "dates";
        public const string CDPService_Mail = "mail";
        /// <summary>
        /// This is the only content path that ends in "/", so text appended to it starts a new
        /// segment.
        /// </summary>
        public const string CDPService_ErrorMail = "errormail/";
        public static readonly string ChargePoints_URL = BACKEND_URL + "chargepoints";
        public static readonly string DynamicContentUrl = BACKEND_URL + "content";
        public static readonly string ImpressumRestUrl = BACKEND_URL + "imprint";
        /// <summary>
        /// Ends in "/" so API paths join to it directly; REFERER below is the base itself, trailing
        /// slash included.
        /// </summary>
        public static readonly string YOUTUBE_API_URL = BACKEND_URL + "youtube/v3/";
        public static readonly string REFERER = BACKEND_URL;

        // Parking spaces
        public static readonly string Parkingspaces_BaseURL = BACKEND_URL + "parking";
        /// <summary>
        /// Parkingspaces_BaseURL has no trailing slash and this path starts with one, so together
        /// they end in "parking/api/". ParkopediaUrl already ends in "parking/".
        /// </summary>
        public const string Parkingspaces_Path = "/api/";
        public const string Parkingspaces_CID = "YOUR_PARKINGSPACES_CID";
        public const string Parkingspaces_ApiVer = "30";
        public static readonly string ParkopediaUrl = BACKEND_URL + "parking/";

        // SOAP services
        public const int SOAP_SERVICE_TIMEOUT = 30000;
        /// <summary>
        /// Each SOAP address is a complete endpoint without a trailing slash. The generated SOAP
        /// clients take such a value through their url constructor; their parameterless constructor
        /// uses a fixed local address instead.
        /// </summary>
        public static readonly string ReadCustomerData_Sync_OutService_URL = BACKEND_URL + "soap/ReadCustomerData";
        public static readonly string ReadContractsData_Sync_OutService_URL = BACKEND_URL + "soap/ReadContractsData";
        public static readonly string ReadMeterData_Sync_OutService_URL = BACKEND_URL + "soap/ReadMeterData";
        public static readonly string ChangeMeterData_Sync_OutService_URL = BACKEND_URL + "soap/ChangeMeterData";
        public static readonly string ChangeCustomerData_Sync_OutService_URL = BACKEND_URL + "soap/ChangeCustomerData";
        public static readonly string ReadBudgetBillingAmount_Sync_OutService_URL = BACKEND_URL + "soap/ReadBudgetBillingAmount";
        public static readonly string ChangeBudgetBillingAmount_Sync_OutService_URL = BACKEND_URL + "soap/ChangeBudgetBillingAmount";
        public static readonly string CalculateBudgetBillingAmount_Sync_OutService_URL = BACKEND_URL + "soap/CalculateBudgetBillingAmount";

        // Contact pages
        public static readonly string CONTACT_HELP_URL = BACKEND_URL + "contact/help";
        public static readonly string CONTACT_FORM_URL = BACKEND_URL + "contact/form";
        public static readonly string CONTACT_HOTLINES_URL = BACKEND_URL + "contact/hotlines";
        public static readonly string CONTACT_HOMEPROTECTION_URL = BACKEND_URL + "contact/homeprotection";
        public static readonly string CONTACT_FACEBOOK_URL = BACKEND_URL + "contact/facebook";
        public static readonly string CONTACT_TWITTER_URL = BACKEND_URL + "contact/twitter";
        public static readonly string CONTACT_YOUTUBE_URL = BACKEND_URL + "contact/youtube";

        // The company's other apps: store id and package name
        public static readonly string APP_PLAYSTORE_URL = BACKEND_URL + "store/apps/details?id=";
        /// <summary>
        /// APP_PLAYSTORE_URL ends in "?id=", so an app id below appended to it fills that query
        /// value directly; each id sits beside its package name.
        /// </summary>
        public const string SELLALIX_MOBILITY_APP_ID = "YOUR_SELLALIX_MOBILITY_APP_ID";
        public const string SELLALIX_MOBILITY_APP_PACKAGE = "YOUR.SELLALIX.MOBILITY.PACKAGE";
        public const string SELLALIX_TV_ID = "YOUR_SELLALIX_TV_ID";
        public const string SELLALIX_TV_PACKAGE = "YOUR.SELLALIX.TV.PACKAGE";
        public const string SMART_LIVING_ID = "YOUR_SMART_LIVING_ID";
        public const string SMART_LIVING_PACKAGE = "YOUR.SMART.LIVING.PACKAGE";
        public const string MEIN_TEL_SERVICE_ID = "YOUR_MEIN_TEL_SERVICE_ID";
        public const string MEIN_TEL_SERVICE_PACKAGE = "YOUR.MEIN.TEL.SERVICE.PACKAGE";
        public const string ENERGY_MANAGER_ID = "YOUR_ENERGY_MANAGER_ID";
        public const string ENERGY_MANAGER_PACKAGE = "YOUR.ENERGY.MANAGER.PACKAGE";
    }
}
