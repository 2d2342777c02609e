/*
 * Manages OAuth2 login state with Xamarin.Auth. It builds authenticators, keeps the resulting
 * account in the platform AccountStore under one service identifier, and stamps each saved account
 * with a computed expiry and a last-authentication time. IsAuthenticatedAsync compares that expiry
 * with the clock and, when it has passed, refreshes through refreshAccessTokenFlow. After an
 * interactive login the customer is fetched and the region set before Authenticated is raised; a
 * login that fails deletes the account and raises AuthenticationFailed. Logout calls the logout
 * endpoint, clears customer, counter and moving data, deletes the account and raises
 * Unauthenticated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

using Xamarin.Auth;
using Xamarin.Forms;

using Newtonsoft.Json;

using zennorex.Core.Configuration;
using zennorex.Core.Extensions;
using zennorex.Core.Resources;
using zennorex.Core.Services.RegionService;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.AuthenticatorService))]

namespace zennorex.Core
{
    public class AuthenticatorService : IAuthenticatorService
    {
        /// <summary>
        /// Twelve hours; NeedsReauthentication reports true once the last saved authentication is
        /// at least this old.
        /// </summary>
        public static readonly TimeSpan REAUTHENTICATION_GRACE_PERIOD = new TimeSpan(12, 0, 0);

        private const string OAUTH_CLIENT_ID = "YOUR_OAUTH_CLIENT_ID";
        private const string OAUTH_SCOPE = "offline_access%20openid";

        private static readonly Uri OAUTH_AUTHORIZE_URL = new Uri(Constants.OAuth_Authorize_URL);
        private static readonly Uri OAUTH_REDIRECT_URL = new Uri("prinefen://app/");
        private static readonly Uri OAUTH_TOKEN_URL = new Uri(Constants.OAuth_Token_URL);
        private static readonly Uri OAUTH_LOGOUT_URL = new Uri(Constants.OAuth_Logout_URL);

        /// <summary>
        /// Service key for every AccountStore lookup, save and delete; only the first account found
        /// under it is ever used.
        /// </summary>
        private const string ACCOUNT_IDENTIFIER = "EWEACCOUNT";

        private const string PROPERTY_ACCESS_TOKEN = "access_token";
        private const string PROPERTY_REFRESH_TOKEN = "refresh_token";
        private const string PROPERTY_ACCESS_TOKEN_EXPIRES_IN = "expires_in";
        /// <summary>
        /// Not sent by the server: the completion handlers compute it from expires_in as an
        /// absolute time in milliseconds.
        /// </summary>
        private const string PROPERTY_ACCESS_TOKEN_EXPIRES_AT = "expires_at";
        /// <summary>
        /// Written with DateTime.Now.ToString() and read back with DateTime.Parse, so both sides
        /// depend on the current culture.
        /// </summary>
        private const string PROPERTY_LAST_AUTHENTICATION_TIME = "last_authentication_time";
        private const string PROPERTY_JWT_TOKEN = "id_token";

        private readonly AccountStore accountStore;

        private readonly SingleCallFlowQueue<bool> refreshAccessTokenFlow;

        /// <summary>
        /// One minute: the token counts as expired this long before its stored expiry, so a refresh
        /// starts before the server would reject it.
        /// </summary>
        private static readonly TimeSpan OAUTH_ACCESS_TOKEN_GRACE_TIME = new TimeSpan(0, 1, 0);

        public event IAuthenticatorServiceAuthenticateHandler Authenticated;
        public event IAuthenticatorServiceUnauthenticateHandler Unauthenticated;
        public event IAuthenticatorServiceAuthenticationFailedHandler AuthenticationFailed;

        /// <summary>
        /// Hold the handlers from the most recent SetupOAuthAuthenticator call and are overwritten
        /// on each call; errorAction detaches whatever the field holds when it runs.
        /// </summary>
        private EventHandler<AuthenticatorErrorEventArgs> errorAction;
        private EventHandler<AuthenticatorCompletedEventArgs> completedAction;


        protected void OnAuthenticated(EventArgs e)
        {
            Authenticated?.Invoke(this, e);
        }

        protected void OnUnauthenticated(EventArgs e)
        {
            Unauthenticated?.Invoke(this, e);
        }

        protected void OnAuthenticationFailed(AuthenticationFailedEventArgs e)
        {
            AuthenticationFailed?.Invoke(this, e);
        }

        public AuthenticatorService()
        {
            accountStore = AccountStore.Create();
            // The queued flow calls the public RefreshAccessTokenAsync, so its results and the
            // logout on AuthException apply here as well.
            refreshAccessTokenFlow = new SingleCallFlowQueue<bool>(() =>
            {
                return RefreshAccessTokenAsync();
            });
        }

        /// <summary>
        /// Passed to the authenticator as its username delegate. With an id_token it decodes the
        /// payload without a signature check, reads "sub" and drops everything up to the first '/':
        /// "abc/xyz" becomes "xyz", and a subject without '/' gives IndexOf -1 and Remove(0, 0), so
        /// it is kept whole. A missing "sub" throws. Without a token it falls back to the stored
        /// account's username, and returns an empty string when there is no account.
        /// </summary>
        private async Task<string> ExtractUsernameAsync(IDictionary<string, string> accountProperties)
        {
            if (accountProperties.ContainsKey(PROPERTY_JWT_TOKEN)) {
                var jwtToken = accountProperties[PROPERTY_JWT_TOKEN];

                // Decoding and JSON parsing run on the thread pool.
                return await Task.Run<string>(() => {
                    var decodedToken = JWT.Decode(jwtToken);
                    var claims = JsonConvert.DeserializeObject<Dictionary<string,string>>(decodedToken);
                    var subject = claims["sub"];
                    var separatorIndex = subject.IndexOf('/');
                    return subject.Remove(0, separatorIndex+1);
                });
            }

            var account = await GetAccountAsync();
            if (account != null)
            {
                return account.Username;
            }

            return string.Empty;
        }

        /// <summary>
        /// Every authenticator built here carries the login completion handler, including those
        /// created only to refresh a token.
        /// </summary>
        private OAuth2AuthenticatorWithRefreshToken SetupOAuthAuthenticator()
        {
            var authenticator = new OAuth2AuthenticatorWithRefreshToken(
                clientId: OAUTH_CLIENT_ID,
                clientSecret: Constants.OAUTH_CLIENT_SECRET,
                scope: OAUTH_SCOPE,
                authorizeUrl: OAUTH_AUTHORIZE_URL,
                redirectUrl: OAUTH_REDIRECT_URL,
                accessTokenUrl: OAUTH_TOKEN_URL,
                getUsernameAsync: ExtractUsernameAsync,
                isUsingNativeUI: false
                )
            {
                AllowCancel = true,
                ShowErrors = false,
                ClearCookiesBeforeLogin = true,
                DoNotEscapeScope = true,
                Title = "Log In"
            };

            // Does nothing except detach itself; errors are not reported further, and ShowErrors
            // is off.
            errorAction = (object sender, AuthenticatorErrorEventArgs e) =>
            {
                authenticator.Error -= errorAction;
            };

            completedAction = async (object sender, AuthenticatorCompletedEventArgs eventArgs) =>
			{
                // A cancelled or failed login leaves the stored state and events untouched.
                if (!eventArgs.IsAuthenticated)
                    return;
                
                try 
                {
                    var account = eventArgs.Account;

                    // These next two statements will extend the account with a custom property
                    // previously it is not included in the initial tokens returend by the request to those.
                    // These two custom properties are used to get know when the token expires and thus need to be refreshed

                    var expiresInSeconds = int.Parse(account.Properties[PROPERTY_ACCESS_TOKEN_EXPIRES_IN]);


                    // Example: expires_in 3600 gives the current time plus one hour in
                    // milliseconds. A missing or non-numeric expires_in throws here and takes the
                    // catch path.
                    long expiresAtMillis = DateTime.Now.AddSeconds(expiresInSeconds).Millis();
                    account.Properties[PROPERTY_ACCESS_TOKEN_EXPIRES_AT] = expiresAtMillis.ToString();
                    // SaveAccountAsync also stamps the last authentication time before storing.
                    await SaveAccountAsync(account);


                    // in addition try to request the customer data from our server
                    // if that works while login -> do setup the customer locally
                    var customerService = DependencyService.Get<ICustomerService>();
                    var customer = await customerService.GetCustomerAsync();
                    // Only a returned customer marks the user as logged in, sets the region from
                    // its zip and raises Authenticated; a null customer deletes the account and
                    // raises no event.
                    if (customer != null)
                    {
                        Settings.LoggedIn = true;
                        if (customer != null)
                        {
                            await DependencyService.Get<IRegionService>().SetRegionForZipAsync(customer.zip);
                        }
                        OnAuthenticated(new EventArgs());
                    }
                    else {
                        // We are still authenticated, but backend returned no customer data, let's logout for authentication an get a new access token
                        await DeleteCurrentAccount();
                    }


				} catch (Exception){
                    // an authentification exception needs a logout to remove the current authentification information from xamarin.auth
                    await DeleteCurrentAccount();

                    // The original exception is replaced by a generic localized message before
                    // subscribers see it.
                    var genericException = new Exception(StringResources.ExceptionGenericError);
                    OnAuthenticationFailed(new AuthenticationFailedEventArgs(genericException));
                }
            };
                
            authenticator.Error += errorAction;
                
            authenticator.Completed += completedAction;

            return authenticator;
        }

        public OAuth2Authenticator GetOAuth2Authenticator()
        {
            return SetupOAuthAuthenticator();
        }

        /// <summary>
        /// AuthException logs out and yields false. HttpRequestException yields true, so the
        /// session is kept while offline. Any other exception reaches the caller. The refresh token
        /// is read outside the try, so reading it can itself trigger a logout in
        /// GetAccountPropertyAsync.
        /// </summary>
        public async Task<bool> RefreshAccessTokenAsync()
        {
            var refreshToken = await GetOAuthRefreshTokenAsync();
            try
            {
                return await RefreshAccessTokenAsync(refreshToken); 
            } 
            catch (AuthException)
            {
                // ContinueWith yields false whether or not the logout task faulted.
                return await LogoutAsync().ContinueWith((logoutTask) => { return false; });
            }
            catch (HttpRequestException)
            {
                // assume no internet connection
                return true;
            }
        }

        /// <summary>
        /// Turns the event-based refresh into a Task through a TaskCompletionSource. Because the
        /// authenticator comes from SetupOAuthAuthenticator, the login completion handler is
        /// attached too and runs alongside the handler below, so a successful refresh also fetches
        /// the customer.
        /// </summary>
        private Task<bool> RefreshAccessTokenAsync(string refreshToken)
        {
            var taskSource = new TaskCompletionSource<bool>();

            var authenticator = SetupOAuthAuthenticator();
            authenticator.Error += (object sender, AuthenticatorErrorEventArgs e) =>
            {
                taskSource.SetException(e.Exception);
            };
            authenticator.Completed += async (object sender, AuthenticatorCompletedEventArgs e) =>
            {
                if (e.IsAuthenticated)
                {
                    try
                    {
                        var account = e.Account;
                        // Recomputes the absolute expiry from the new expires_in, as in the login
                        // handler, so IsAccessTokenValid sees the refreshed lifetime.
                        var expiresInSeconds = int.Parse(account.Properties[PROPERTY_ACCESS_TOKEN_EXPIRES_IN]);
                        account.Properties[PROPERTY_ACCESS_TOKEN_EXPIRES_AT] = DateTime.Now.AddSeconds(expiresInSeconds).Millis().ToString();
                        await SaveAccountAsync(account);
                    }
                    catch (Exception ex)
                    {
                        taskSource.TrySetException(ex);
                        return;
                    }
                }
                // The result mirrors IsAuthenticated, so a completion without authentication
                // resolves to false instead of faulting.
                taskSource.SetResult(e.IsAuthenticated);
            };
            // Success is signalled only through Completed; this continuation forwards faults,
            // passing the task's exception through UnpackAggregateException.
            authenticator.RequestRefreshAccessTokenAsync(refreshToken).ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    taskSource.SetException(task.Exception.UnpackAggregateException());
                }
            });

            return taskSource.Task;
        }

        /// <summary>
        /// The LoggedIn flag is cleared even when no account is stored.
        /// </summary>
        public async Task DeleteCurrentAccount()
        {
            Settings.LoggedIn = false;
            var account = await GetAccountAsync();
            if (account != null)
            {
                await accountStore.DeleteAsync(account, ACCOUNT_IDENTIFIER);
            }
        }

        /// <summary>
        /// With no stored account this returns at once: nothing is cleared and Unauthenticated is
        /// not raised.
        /// </summary>
        public async Task LogoutAsync()
        {
            var account = await GetAccountAsync();
            if (account != null)
            {
                try
                {
                    // The request is built with the stored account; any failure of the call is
                    // swallowed, so local cleanup still runs.
                    var request = new OAuth2Request("GET", OAUTH_LOGOUT_URL, null, account);
                    var response = await request.GetResponseAsync();
                    if (response != null)
                    {
                        string userJson = response.GetResponseText();
                    }
                }
                catch (Exception)
                {
                    // Exception handling for logout request.  Empty exception to catch all exceptions
                    // because a network error or something else occurred while performing the logout 
                    // request.
                }
                finally
                {
                    // Local data is cleared in finally whatever the server call did. Only
                    // AuthException is swallowed here; any other exception skips the
                    // Unauthenticated event below.
                    try
                    {
                        // clear data model if logged out
                        var customersDataStore = DependencyService.Get<ICustomerService>();
                        var countersDataStore = DependencyService.Get<ICounterService>();
                        var movingsDataStore = DependencyService.Get<IMovingService>();

                        customersDataStore.DeleteAllCustomerDataModels();
                        countersDataStore.DeleteAllCounterDataModels();
                        movingsDataStore.DeleteAllMovingDataModels();


                        await DeleteCurrentAccount();
                    }
                    catch (AuthException)
                    {
                    }

                    OnUnauthenticated(new EventArgs());
                }
            }
        }

        /// <summary>
        /// False without an account and true while the token is within its validity window;
        /// otherwise the answer comes from the refresh flow.
        /// </summary>
        public async Task<bool> IsAuthenticatedAsync()
        {
            var account = await GetAccountAsync();
            if (account == null)
            {
                return false;
            }

            // check if access token is valid (already or after refresh)
            var accessTokenIsValid = await IsAccessTokenValid();
            if (accessTokenIsValid)
            {
                return true;
            }

            return await refreshAccessTokenFlow.Call();
        }

        /// <summary>
        /// Returns the stored username, or null when no account exists, without checking token
        /// validity.
        /// </summary>
        public async Task<string> GetUsernameAsync()
        {
            var account = await GetAccountAsync();
            if (account == null)
            {
                return null;
            }

            return account.Username;
        }

        /// <summary>
        /// Can trigger a refresh and, through it, a logout; returns null whenever the user is not
        /// authenticated.
        /// </summary>
        public async Task<string> GetOAuthAccessTokenAsync()
        {
            if (!await IsAuthenticatedAsync())
            {
                return null;
            }

            return await GetAccountPropertyAsync(PROPERTY_ACCESS_TOKEN);
        }

        private Task<string> GetOAuthRefreshTokenAsync()
        {
            return GetAccountPropertyAsync(PROPERTY_REFRESH_TOKEN);
        }

        /// <summary>
        /// Example: an expiry of 10:30:00 makes the token valid only before 10:29:00.
        /// </summary>
        private async Task<bool> IsAccessTokenValid()
        {
            var expiryDate = await GetOAuthAccessTokenExpiryDateAsync();
            var expiryDateWithGracePeriod = expiryDate.Subtract(OAUTH_ACCESS_TOKEN_GRACE_TIME);

            return DateTime.Now < expiryDateWithGracePeriod;
        }

        /// <summary>
        /// A missing or unparsable value gives MinValue plus one minute, which becomes MinValue
        /// after the grace is subtracted, so the token always counts as invalid.
        /// </summary>
        private async Task<DateTime> GetOAuthAccessTokenExpiryDateAsync()
        {
            var expiresAt = await GetAccountPropertyAsync(PROPERTY_ACCESS_TOKEN_EXPIRES_AT);
            long lExpiresAt = 0;
            if (Int64.TryParse(expiresAt, out lExpiresAt))
            {
                return lExpiresAt.FromMillis();
            }
            return (DateTime.MinValue).Add(OAUTH_ACCESS_TOKEN_GRACE_TIME); // just a dummy
        }

        /// <summary>
        /// MinValue when there is no account or the property is missing, which makes
        /// NeedsReauthentication return true.
        /// </summary>
        public async Task<DateTime> GetLastAuthenticationTimeAsync()
        {
            var lastAuthentication = await GetAccountPropertyAsync(PROPERTY_LAST_AUTHENTICATION_TIME);
            if (lastAuthentication == null)
            {
                return DateTime.MinValue;
            }

            return DateTime.Parse(lastAuthentication);
        }

        /// <summary>
        /// Null when the store holds no account under the identifier.
        /// </summary>
        private async Task<Account> GetAccountAsync()
        {
            var accounts = await accountStore.FindAccountsForServiceAsync(ACCOUNT_IDENTIFIER);
            return accounts.FirstOrDefault();
        }

        /// <summary>
        /// A missing key is treated as an inconsistent account: it runs the full LogoutAsync, which
        /// clears data and raises Unauthenticated, and then returns null.
        /// </summary>
        private async Task<String> GetAccountPropertyAsync(string propertyKey)
        {
            var account = await GetAccountAsync();
            if (account == null)
            {
                return null;
            }

            try
            {
                return account.Properties[propertyKey];
            }
            catch (KeyNotFoundException)
            {
                // Exception handling for inconsistent accounts.
                await LogoutAsync();
                return null;
            }
        }

        /// <summary>
        /// Mutates the passed account by adding the timestamp, then overwrites the stored entry.
        /// </summary>
        private async Task SaveAccountAsync(Account account)
        {
            account.Properties[PROPERTY_LAST_AUTHENTICATION_TIME] = DateTime.Now.ToString();
            await accountStore.SaveAsync(account, ACCOUNT_IDENTIFIER);
        }

        /// <summary>
        /// Example: with a last authentication at 08:00 and a current time of 20:00, the cutoff is
        /// 08:00 and the result is true.
        /// </summary>
        public async Task<bool> NeedsReauthentication()
        {
            var lastAuthenticationTime = await GetLastAuthenticationTimeAsync();
            return lastAuthenticationTime <= DateTime.Now.Subtract(REAUTHENTICATION_GRACE_PERIOD)
                ? true
                : false;
        }
    }
}
