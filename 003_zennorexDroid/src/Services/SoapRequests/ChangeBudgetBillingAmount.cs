/*
 * Sends the budget billing change SOAP call through the base client and stamps each HTTP request
 * with a bearer Authorization header, using a token that cannot change after construction.
 */
using System;
using System.Net;
using System.Web.Services;
using zennorex.Droid.ChangeBudgetBillingAmount_Sync_Out;

namespace zennorex.Droid.Services.SoapRequests
{
    [WebServiceBinding(Name = "ChangeBudgetBillingAmount_Sync_OutBinding",
    Namespace = "urn:sellalix:pi:SELLALIX_ZENNOREX:Kundendaten:10")]
    public class ChangeBudgetBillingAmount : ChangeBudgetBillingAmount_Sync_OutService
    {
        private readonly string token;

        public ChangeBudgetBillingAmount(string token, string url) : base(url)
        {
            this.token = token;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            // The base builds the request first, then the header is added before it is sent, once
            // per call.
            var request = base.GetWebRequest(uri);

            request.Headers.Add("Authorization", "Bearer " + token);

            return request;
        }
    }
}
