// Stand-in for Xamarin.Auth (not served by any registry): the OAuth 2.0 authorization-code flow
// (authorize URL, redirect handling, token exchange over HttpClient) as AuthenticatorService and
// OAuth2AuthenticatorWithRefreshToken use it. The login web view calls GetInitialUrlAsync, then
// OnPageLoading/OnPageLoaded for every page it meets, OnCancelled when the user backs out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Xamarin.Auth
{
    /// <summary>
    /// Imitates the authorization-code flow: GetInitialUrlAsync builds the login URL, a redirect
    /// page starts an async token exchange, and Completed or Error reports the result. Xamarin.Auth
    /// uses the implicit flow (response_type=token) when no access token URL is given, but here the
    /// flow is always code.
    /// </summary>
    public delegate Task<string> GetUsernameAsyncFunc(IDictionary<string, string> accountProperties);

    public class OAuth2Authenticator
    {
        internal static readonly HttpClient Http = new HttpClient();
        readonly string requestState = Guid.NewGuid().ToString("N");
        bool redirectSeen;

        public OAuth2Authenticator(string clientId, string clientSecret, string scope, Uri authorizeUrl, Uri redirectUrl,
            Uri accessTokenUrl, GetUsernameAsyncFunc getUsernameAsync = null, bool isUsingNativeUI = false)
        {
            ClientId = clientId; ClientSecret = clientSecret; Scope = scope ?? "";
            AuthorizeUrl = authorizeUrl ?? throw new ArgumentNullException(nameof(authorizeUrl));
            RedirectUrl = redirectUrl ?? throw new ArgumentNullException(nameof(redirectUrl));
            AccessTokenUrl = accessTokenUrl;
            GetUsernameAsync = getUsernameAsync; IsUsingNativeUI = isUsingNativeUI;
        }

        public string ClientId { get; }
        public string ClientSecret { get; }
        public string Scope { get; }
        public Uri AuthorizeUrl { get; }
        public Uri RedirectUrl { get; }
        public Uri AccessTokenUrl { get; }
        public GetUsernameAsyncFunc GetUsernameAsync { get; set; }
        public bool IsUsingNativeUI { get; }
        /// <summary>
        /// AllowCancel, ShowErrors, ClearCookiesBeforeLogin and Title are only stored here; nothing
        /// in this stub reads them, while Xamarin.Auth's login UI acts on them.
        /// </summary>
        public bool AllowCancel { get; set; } = true;
        public bool ShowErrors { get; set; } = true;
        public bool ClearCookiesBeforeLogin { get; set; }
        public bool DoNotEscapeScope { get; set; }
        public string Title { get; set; }
        public bool HasCompleted { get; private set; }

        public event EventHandler<AuthenticatorCompletedEventArgs> Completed;
        public event EventHandler<AuthenticatorErrorEventArgs> Error;

        /// <summary>The authorize URL with client_id, redirect_uri, response_type=code, scope and state.</summary>
        public virtual Task<Uri> GetInitialUrlAsync()
        {
            var url = AuthorizeUrl.AbsoluteUri;
            url += (url.Contains("?") ? "&" : "?") + "client_id=" + Uri.EscapeDataString(ClientId ?? "")
                + "&redirect_uri=" + Uri.EscapeDataString(RedirectUrl.AbsoluteUri) + "&response_type=code"
                + "&scope=" + (DoNotEscapeScope ? Scope : Uri.EscapeDataString(Scope))
                + "&state=" + requestState;
            return Task.FromResult(new Uri(url));
        }

        public virtual void OnPageLoading(Uri url) => OnPageEncountered(url);
        public virtual void OnPageLoaded(Uri url) => OnPageEncountered(url);

        /// <summary>Pages other than the redirect URL are ignored; the redirect is handled once.</summary>
        protected virtual void OnPageEncountered(Uri url)
        {
            if (url == null || HasCompleted || redirectSeen || !IsRedirect(url)) return;
            redirectSeen = true;
            var values = ParseForm(url.Query.TrimStart('?'));
            foreach (var kv in ParseForm(url.Fragment.TrimStart('#'))) values[kv.Key] = kv.Value;
            OnRedirect(values);
        }

        /// <summary>Async void, as the web view's callbacks start it: the UI thread's context sees the exchange running.</summary>
        async void OnRedirect(IDictionary<string, string> values)
        {
            try
            {
                if (values.TryGetValue("error", out var error))
                    throw new AuthException(values.TryGetValue("error_description", out var d) ? d : error);
                if (!values.TryGetValue("state", out var state) || state != requestState)
                    throw new AuthException("Invalid state from server. Possible forgery!");
                if (!values.TryGetValue("code", out var code))
                    throw new AuthException("Expected code in the redirect, but did not receive one.");
                var form = new Dictionary<string, string>
                {
                    { "grant_type", "authorization_code" }, { "code", code },
                    { "redirect_uri", RedirectUrl.AbsoluteUri }, { "client_id", ClientId }
                };
                if (!string.IsNullOrEmpty(ClientSecret)) form["client_secret"] = ClientSecret;
                OnRetrievedAccountProperties(await RequestAccessTokenAsync(form));
            }
            catch (Exception ex) { redirectSeen = false; OnError(ex); }
        }

        /// <summary>POSTs the form to the token URL; the JSON (or form) answer as a dictionary.</summary>
        public virtual async Task<IDictionary<string, string>> RequestAccessTokenAsync(IDictionary<string, string> queryValues)
        {
            var response = await Http.PostAsync(AccessTokenUrl, new FormUrlEncodedContent(queryValues));
            var text = await response.Content.ReadAsStringAsync();
            IDictionary<string, string> data;
            try { data = text.TrimStart().StartsWith("{") ? ParseJson(text) : ParseForm(text); }
            catch (JsonException) { throw new AuthException("Token endpoint answered " + (int)response.StatusCode + ": " + text); }
            if (data.TryGetValue("error", out var error))
                throw new AuthException(data.TryGetValue("error_description", out var d) ? d : error);
            if (!response.IsSuccessStatusCode)
                throw new AuthException("Token endpoint answered " + (int)response.StatusCode + ": " + text);
            if (!data.ContainsKey("access_token"))
                throw new AuthException("Expected access_token in access token response, but did not receive one.");
            return data;
        }

        /// <summary>Resolves the username (GetUsernameAsync if set) and raises Completed with the Account.</summary>
        protected virtual async void OnRetrievedAccountProperties(IDictionary<string, string> accountProperties)
        {
            try
            {
                var username = GetUsernameAsync == null ? "" : await GetUsernameAsync(accountProperties);
                OnSucceeded(new Account(username, accountProperties));
            }
            catch (Exception ex) { OnError(ex); }
        }

        public virtual void OnSucceeded(Account account)
        {
            HasCompleted = true;
            Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(account));
        }

        public virtual void OnCancelled()
        {
            if (HasCompleted) return;
            HasCompleted = true;
            Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(null));
        }

        public virtual void OnError(string message) => OnError(new AuthException(message));
        public virtual void OnError(Exception ex) => Error?.Invoke(this, new AuthenticatorErrorEventArgs(ex));

        bool IsRedirect(Uri url) =>
            string.Equals(url.Scheme, RedirectUrl.Scheme, StringComparison.OrdinalIgnoreCase)
            && string.Equals(url.Host, RedirectUrl.Host, StringComparison.OrdinalIgnoreCase)
            && url.AbsolutePath.TrimEnd('/') == RedirectUrl.AbsolutePath.TrimEnd('/');

        static Dictionary<string, string> ParseJson(string text) =>
            JObject.Parse(text).Properties().Where(p => p.Value.Type != JTokenType.Null).ToDictionary(p => p.Name,
                p => p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Formatting.None));

        internal static Dictionary<string, string> ParseForm(string text)
        {
            var values = new Dictionary<string, string>();
            foreach (var pair in text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var i = pair.IndexOf('=');
                string Dec(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));
                values[Dec(i < 0 ? pair : pair.Substring(0, i))] = i < 0 ? "" : Dec(pair.Substring(i + 1));
            }
            return values;
        }
    }

    public class AuthenticatorCompletedEventArgs : EventArgs
    {
        public AuthenticatorCompletedEventArgs(Account account) { Account = account; }
        public Account Account { get; }
        public bool IsAuthenticated => Account != null;
    }

    public class AuthenticatorErrorEventArgs : EventArgs
    {
        public AuthenticatorErrorEventArgs(string message) : this(new AuthException(message)) { }
        public AuthenticatorErrorEventArgs(Exception exception) { Exception = exception; Message = exception?.Message; }
        public string Message { get; }
        public Exception Exception { get; }
    }

    public class AuthException : Exception
    {
        public AuthException(string message) : base(message) { }
        public AuthException(string message, Exception innerException) : base(message, innerException) { }
    }
}
