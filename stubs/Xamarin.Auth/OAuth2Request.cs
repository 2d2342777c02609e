// Stand-in for Xamarin.Auth (not served by any registry): OAuth2Request sends a request with
// "Authorization: Bearer <access_token>" taken from the account's properties.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Xamarin.Auth
{
    public class OAuth2Request
    {
        public OAuth2Request(string method, Uri url, IDictionary<string, string> parameters, Account account)
        {
            Method = method; Url = url; Account = account;
            Parameters = parameters == null ? new Dictionary<string, string>() : new Dictionary<string, string>(parameters);
        }

        public string Method { get; }
        public Uri Url { get; }
        public IDictionary<string, string> Parameters { get; }
        public Account Account { get; set; }

        /// <summary>GET/DELETE put the parameters into the query, other methods send them as a form.</summary>
        public virtual async Task<Response> GetResponseAsync()
        {
            var method = new HttpMethod((Method ?? "GET").ToUpperInvariant());
            var bodyless = method == HttpMethod.Get || method == HttpMethod.Delete;
            var url = Url;
            if (bodyless && Parameters.Count > 0)
                url = new Uri(Url.AbsoluteUri + (Url.Query.Length > 0 ? "&" : "?") + string.Join("&",
                    Parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? ""))));
            var request = new HttpRequestMessage(method, url);
            if (!bodyless) request.Content = new FormUrlEncodedContent(Parameters);
            if (Account != null && Account.Properties.TryGetValue("access_token", out var token))
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            using (var response = await OAuth2Authenticator.Http.SendAsync(request))
                return new Response(response.StatusCode, response.RequestMessage?.RequestUri ?? url,
                    await response.Content.ReadAsStringAsync());
        }
    }

    public class Response
    {
        readonly string text;
        public Response(HttpStatusCode statusCode, Uri responseUri, string text)
        {
            StatusCode = statusCode; ResponseUri = responseUri; this.text = text;
        }
        public HttpStatusCode StatusCode { get; }
        public Uri ResponseUri { get; }
        public string GetResponseText() => text;
    }
}
