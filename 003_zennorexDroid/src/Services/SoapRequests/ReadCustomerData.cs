/*
 * Reads customer data with a bearer token: the url replaces the base client's default mock
 * endpoint, and each HTTP request gets an Authorization header.
 */
using System;
using System.Net;
using System.Web.Services;
using zennorex.Droid.ReadCustomerData_Sync_Out;

namespace zennorex.Droid.Services.SoapRequests
{
    [WebServiceBinding(Name = "ReadCustomerData_Sync_OutBinding",
    Namespace = "urn:sellalix:pi:SELLALIX_ZENNOREX:Kundendaten:10")]
    public class ReadCustomerData : ReadCustomerData_Sync_OutService
    {
        private readonly string token;

        public ReadCustomerData(string token, string url) : base(url)
        {
            this.token = token;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            var request = base.GetWebRequest(uri);

            // Invoke and InvokeAsync of the base both create their request here, so either path
            // sends the token.
            request.Headers.Add("Authorization", "Bearer " + token);

            return request;
        }
    }
}
