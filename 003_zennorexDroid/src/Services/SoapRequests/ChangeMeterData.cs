/*
 * Adds a bearer Authorization header to each HTTP request of the meter data change SOAP client,
 * using a token given with the endpoint url at construction.
 */
using System;
using System.Net;
using System.Web.Services;
using zennorex.Droid.ChangeMeterData_Sync_Out;

namespace zennorex.Droid.Services.SoapRequests
{
    [WebServiceBinding(Name = "ChangeMeterData_Sync_OutBinding",
    Namespace = "urn:sellalix:pi:SELLALIX_ZENNOREX:Kundendaten:10")]
    public class ChangeMeterData : ChangeMeterData_Sync_OutService
    {
        private readonly string token;

        public ChangeMeterData(string token, string url) : base(url)
        {
            this.token = token;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            var request = base.GetWebRequest(uri);

            // The token is concatenated as given, without any check or encoding.
            request.Headers.Add("Authorization", "Bearer " + token);

            return request;
        }
    }
}
