/*
 * Reads meter data with a bearer token: the url replaces the base client's default mock endpoint,
 * and every HTTP request carries an Authorization header.
 */
using System;
using System.Net;
using System.Web.Services;
using zennorex.Droid.ReadMeterData_Sync_Out;

namespace zennorex.Droid.Services.SoapRequests
{
    [WebServiceBinding(Name = "ReadMeterData_Sync_OutBinding",
    Namespace = "urn:sellalix:pi:SELLALIX_ZENNOREX:Kundendaten:10")]
    public class ReadMeterData : ReadMeterData_Sync_OutService
    {
        private readonly string accessToken;

        public ReadMeterData(string token, string url) : base(url)
        {
            this.accessToken = token;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            var request = base.GetWebRequest(uri);

            // Added after the base sets up the request and before it is returned for sending.
            request.Headers.Add("Authorization", "Bearer " + accessToken);

            return request;
        }
    }
}
