using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using zennorex.Core;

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
    }
}
