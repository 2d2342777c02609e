/*
 * Contract for OAuth2 sign-in through Xamarin.Auth: it hands out the authenticator and raises
 * Authenticated, Unauthenticated or AuthenticationFailed events. Async members report login state,
 * username, access token and last authentication time, and perform logout, token refresh and
 * account deletion.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Auth;

namespace zennorex.Core
    {
    public delegate void IAuthenticatorServiceAuthenticateHandler(object sender, EventArgs e);
    /// <summary>
    /// Only this handler takes AuthenticationFailedEventArgs; the other two take plain EventArgs.
    /// </summary>
    public delegate void IAuthenticatorServiceAuthenticationFailedHandler(object sender, AuthenticationFailedEventArgs e);
    public delegate void IAuthenticatorServiceUnauthenticateHandler(object sender, EventArgs e);

    /// <summary>
    /// Interface for the service class providing methods for authentication with OAuth2 providers.
    /// </summary>
    public interface IAuthenticatorService
        {
        /// <summary>
        /// Return the OAuth2 authenticator
        /// </summary>
        OAuth2Authenticator GetOAuth2Authenticator();
        Task LogoutAsync();
        Task<bool> RefreshAccessTokenAsync();
        Task DeleteCurrentAccount();

        event IAuthenticatorServiceAuthenticateHandler Authenticated;
        event IAuthenticatorServiceUnauthenticateHandler Unauthenticated;
        event IAuthenticatorServiceAuthenticationFailedHandler AuthenticationFailed;

        Task<bool> IsAuthenticatedAsync();
        Task<string> GetUsernameAsync();
        Task<string> GetOAuthAccessTokenAsync();
        Task<DateTime> GetLastAuthenticationTimeAsync();
        Task<bool> NeedsReauthentication();
        }
    }
