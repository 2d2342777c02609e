/*
 * Sends the budget billing calculation SOAP call through the base client, adding a bearer
 * Authorization header built from a token fixed at construction, while the url argument goes to
 * the base constructor.
 */
using System;
using System.Net;
using System.Web.Services;
using zennorex.Droid.CalculateBudgetBillingAmount_Sync_Out;

namespace zennorex.Droid.Services.SoapRequests
{
    [WebServiceBinding(Name = "CalculateBudgetBillingAmount_Sync_OutBinding",
    Namespace = "urn:sellalix:pi:SELLALIX_ZENNOREX:Kundendaten:10")]
    public class CalculateBudgetBillingAmount : CalculateBudgetBillingAmount_Sync_OutService
    {
        private readonly string token;

        public CalculateBudgetBillingAmount(string token, string url) : base(url)
        {
            this.token = token;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            var request = base.GetWebRequest(uri);

            // Runs for every request the base creates, so each call carries the same token.
            request.Headers.Add("Authorization", "Bearer " + token);

            return request;
        }
    }
}
