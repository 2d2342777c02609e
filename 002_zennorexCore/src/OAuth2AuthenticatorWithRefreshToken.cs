using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using Xamarin.Auth;

namespace zennorex.Core
{
    /// <summary>
    /// Adds a refresh_token grant to Xamarin.Auth's OAuth2Authenticator. The constructor hands all
    /// arguments to the base unchanged.
    /// </summary>
    public class OAuth2AuthenticatorWithRefreshToken : OAuth2Authenticator
    {
        //
        // Summary:
        //     Initializes a new instance of the OAuth2AuthenticatorWithRefreshToken
        //     class.
        //
        // Parameters:
        //   clientId:
        //     Client identifier assigned by the authentication service provider, which is
        //     used to authenticate the client when requesting an access token.
        //
        //   clientSecret:
        //     Client secret assigned by the authentication service provider.
        //
        //   scope:
        //     A string representing the scope of the access request. May be empty or null
        //     but only if Xamarin.Auth.OAuth2Authenticator.RequestAccessTokenAsync(System.Collections.Generic.IDictionary{System.String,System.String}) is overridden and handles the parameter properly.
        //
        //   authorizeUrl:
        //     URL pointing to which the user agent will be directed at the beginning of the
        //     login process.
        //
        //   redirectUrl:
        //     URL provided by the authentication service provider to act as a dummy redirect
        //     point. Upon seeing this URL, the authenticator will intercept the redirect
        //     and extract the response data pertinent to the authorization request. The
        //     URL is OAuth2-provider specific and will be quoted (%XX) if necessary.
        //
        //   accessTokenUrl:
        //     URL to be requested in order to convert the authorization code obtained from
        //     the Xamarin.Auth.OAuth2Authenticator.AuthorizeUrl into an access token. This
        //     token is used to complete user authentication. The URL is OAuth2-provider
        //     specific and will be quoted (%XX) if necessary.
        //
        //   getUsernameAsync:
        //     A delegate that gets the username from the account properties.
        //
        //   isUsingNativeUI:
        //     Whether or not to use native UI when starting the authenticator's intent. If
        //     this is set to false, you must set the current Xamarin.Auth.OAuth2Authenticator.Activity
        //     when starting the intent in order for the web authenticator to present its
        //     UI.
        public OAuth2AuthenticatorWithRefreshToken(string clientId, string clientSecret, string scope, Uri authorizeUrl, Uri redirectUrl, Uri accessTokenUrl, GetUsernameAsyncFunc getUsernameAsync, bool isUsingNativeUI) : base(clientId, clientSecret, scope, authorizeUrl, redirectUrl, accessTokenUrl, getUsernameAsync, isUsingNativeUI) {

        }

        //
        // From here on we have our own custom flows for the case of a "refresh_token"
        //
        public async virtual Task<int> RequestRefreshAccessTokenAsync(string refreshToken)
        {
            // Form fields of the refresh_token grant. client_secret is added only when one is
            // configured.
            var queryValues = new Dictionary<string, string>
            {
                { "refresh_token", refreshToken },
                { "client_id", ClientId },
                { "grant_type", "refresh_token" }
            };

            if (!string.IsNullOrEmpty(ClientSecret))
            {
                queryValues["client_secret"] = ClientSecret;
            }

            var accountProperties = await RequestAccessTokenAsync(queryValues);
            // Passes the new properties to the base class, which resolves the username and raises
            // Completed. The subscribers save the tokens there.
            OnRetrievedAccountProperties(accountProperties);

            // Seconds of validity, e.g. 3600. Throws if expires_in is missing or not an integer.
            return int.Parse(accountProperties["expires_in"]);
        }

    }
}
