/*
 * Wraps the customer data change SOAP client so every outgoing HTTP request gets a bearer
 * Authorization header from the token supplied at construction.
 */
using System;
using System.Net;
using System.Web.Services;
using zennorex.Droid.ChangeCustomerData_Sync_Out;

namespace zennorex.Droid.Services.SoapRequests
{
    [WebServiceBinding(Name = "ChangeCustomerData_Sync_OutBinding",
    Namespace = "urn:sellalix:pi:SELLALIX_ZENNOREX:Kundendaten:10")]
    public class ChangeCustomerData : ChangeCustomerData_Sync_OutService
    {
        private readonly string token;

        public ChangeCustomerData(string token, string url) : base(url)
        {
            this.token = token;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            var request = base.GetWebRequest(uri);

            // A new instance is needed to send a different token, since the field is readonly.
            request.Headers.Add("Authorization", "Bearer " + token);

            return request;
        }
    }
}
