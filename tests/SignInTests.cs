/*
 * Covers sign-in, logout and access-token refresh through the services that DependencyService
 * resolves, using the backend that AppServices holds. Both tests are in the Database collection,
 * so xUnit runs them one at a time with the other tests of that collection.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Auth;
using Xamarin.Forms;
using Xunit;
using zennorex.Core;
using zennorex.Core.Extensions;

namespace zennorex.Tests
{
    [Collection("Database")]
    public class SignInTests
    {
        [Fact]
        public async Task SignInStoresTheCustomerAndLogoutEndsTheSession()
        {
            await AppServices.SignInAsync();
            var auth = DependencyService.Get<IAuthenticatorService>();
            Assert.True(await auth.IsAuthenticatedAsync());
            Assert.Equal("max.mustermann", await auth.GetUsernameAsync());
            Assert.Equal("26122", DependencyService.Get<ICustomerService>().GetAvailableCustomer().zip);
            Assert.Equal("Oldenburg Stadt", Settings.Region);

            await auth.LogoutAsync();
            Assert.False(await auth.IsAuthenticatedAsync());
        }

        [Fact]
        public async Task RefreshGetsNewTokensAndAnExpiredTokenIsRefreshedBeforeUse()
        {
            await AppServices.SignInAsync();
            var auth = DependencyService.Get<IAuthenticatorService>();
            var first = await auth.GetOAuthAccessTokenAsync();
            AppServices.Backend.ExpireAccessTokens();
            // The refresh is requested directly here, and the token that comes back must differ
            // from the first one.
            Assert.True(await auth.RefreshAccessTokenAsync());
            var second = await auth.GetOAuthAccessTokenAsync();
            Assert.NotEqual(first, second);
            Assert.NotNull(await DependencyService.Get<ICustomerService>().GetCustomerAsync());

            // An hour later: the token has expired at the backend and by the stored expiry; the next call that needs it refreshes first.
            AppServices.Backend.ExpireAccessTokens();
            var store = AccountStore.Create();
            var account = (await store.FindAccountsForServiceAsync("EWEACCOUNT")).Single();
            // Setting the stored expiry one minute in the past, in milliseconds through Millis,
            // makes the token expired locally as well as at the backend, so GetCustomerAsync must
            // refresh before it calls the backend.
            account.Properties["expires_at"] = DateTime.Now.AddMinutes(-1).Millis().ToString();
            await store.SaveAsync(account, "EWEACCOUNT");
            Assert.Equal("26122", (await DependencyService.Get<ICustomerService>().GetCustomerAsync()).zip);
            // A token that differs from the second one shows that a refresh happened inside the
            // customer call.
            Assert.NotEqual(second, await auth.GetOAuthAccessTokenAsync());
        }
    }
}
