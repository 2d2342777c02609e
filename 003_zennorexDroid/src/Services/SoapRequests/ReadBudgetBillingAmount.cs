/*
 * Reads budget billing amounts through the base SOAP client, with every HTTP request carrying a
 * bearer Authorization header built from the token passed in alongside the endpoint url.
 */
using System;
using System.Net;
using System.Web.Services;
using zennorex.Droid.ReadBudgetBillingAmount_Sync_Out;

namespace zennorex.Droid.Services.SoapRequests
{
    [WebServiceBinding(Name = "ReadBudgetBillingAmount_Sync_OutBinding",
    Namespace = "urn:sellalix:pi:SELLALIX_ZENNOREX:Kundendaten:10")]
    public class ReadBudgetBillingAmount : ReadBudgetBillingAmount_Sync_OutService
    {
        private readonly string token;

        public ReadBudgetBillingAmount(string token, string url) : base(url)
        {
            this.token = token;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            var request = base.GetWebRequest(uri);

            // Applied inside request creation, so both the blocking and the event-based calls of
            // the base send it.
            request.Headers.Add("Authorization", "Bearer " + token);

            return request;
        }
    }
}
