/*
 * Reads contract data through the base SOAP client, putting a bearer Authorization header on each
 * HTTP request from a token fixed when the client is built.
 */
using System;
using System.Net;
using System.Web.Services;
using zennorex.Droid.ReadContractsData_Sync_Out;

namespace zennorex.Droid.Services.SoapRequests
{
    [WebServiceBinding(Name = "ReadContractsData_Sync_OutBinding",
    Namespace = "urn:sellalix:pi:SELLALIX_ZENNOREX:Allgemein:10")]
    public class ReadContractsData : ReadContractsData_Sync_OutService
    {
        private readonly string token;

        public ReadContractsData(string token, string url) : base(url)
        {
            this.token = token;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            var request = base.GetWebRequest(uri);

            // Each call to the base produces a fresh request, so the header is added once per
            // call.
            request.Headers.Add("Authorization", "Bearer " + token);

            return request;
        }
    }
}
