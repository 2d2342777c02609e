/*
 * Tests login, logout and the profile in the energy services on AndroidHost, with the Screens
 * helpers and the fake backend. Sign-in and logout run through Sync, which blocks on a thread-pool
 * task rather than on the host's UI context. Profile signs in and opens the profile tab; the other
 * tests start from it, check what it shows, edit it through the change screen and read the result
 * back from Backend.Data. One test alters AppServices.LiveData and restores it in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Support.Design.Widget;
using Android.Widget;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using zennorex.Droid;
using zennorex.Droid.Ui.ObnoNo.EnergyServices.Profile;
using zennorex.Droid.Ui.Start;
using Activity = Android.App.Activity;
using View = Android.Views.View;
using static zennorex.Tests.Screens;

namespace zennorex.Tests
{
    /// <summary>Login and logout from the drawer and the energy services screen, the energy services tabs and deep links,
    /// the profile and its change screen, driven on the host from the start screen.</summary>
    [Collection("Database")]
    public class EnergyServicesLoginProfileTests : IDisposable
    {
        static IAuthenticatorService Auth => DependencyService.Get<IAuthenticatorService>();
        /// <summary>Waits for app work off the UI thread's context (the host's UI context would wait for the looper).</summary>
        static T Sync<T>(Func<Task<T>> work) => Task.Run(work).Result;
        /// <summary>
        /// The bottom bar whose selected item tells which tab is open.
        /// </summary>
        static BottomNavigationView Bar(Activity a) => a.FindViewById<BottomNavigationView>(Resource.Id.bottombar);

        public void Dispose() => Screens.Stop();

        /// <summary>Signed in, the drawer's user entry opens the energy services on the profile tab.</summary>
        internal static EnergyServicesActivity Profile()
        {
            // Sync needs a result, so the sign-in lambda returns 0.
            Sync(async () => { await AppServices.SignInAsync(); return 0; });
            Tap(Start().FindViewById(Resource.Id.userName));
            var services = Assert.IsType<EnergyServicesActivity>(AndroidHost.Front);
            // The profile tab is selected and its fragment sits under the tag content.
            Assert.Equal(Resource.Id.action_dataProfile, Bar(services).SelectedItemId);
            Assert.IsType<DataProfileFragment>(services.FragmentManager.FindFragmentByTag("content"));
            return services;
        }

        [Fact]
        public void LoginFromTheDrawerAndTheEnergyServicesStoresTheAccountAndLogoutClearsIt()
        {
            Sync(async () => { await Auth.LogoutAsync(); return 0; });
            var start = Start();
            // Logged out, tapping the user name signs in on the spot and start stays in front.
            Tap(start.FindViewById(Resource.Id.userName));
            Assert.Same(start, AndroidHost.Front);
            Assert.Equal("max.mustermann", Sync(Auth.GetUsernameAsync));
            Assert.Equal("Max", DependencyService.Get<ICustomerService>().GetAvailableCustomer().CustomerName);
            Assert.Equal("Max", start.FindViewById<TextView>(Resource.Id.userName).Text);

            Tap(start.FindViewById(Resource.Id.userName));
            var services = Assert.IsType<EnergyServicesActivity>(AndroidHost.Front);
            // Logout clears the stored username and customer and swaps the content for the
            // logged-out fragment.
            Tap(services.FindViewById(Resource.Id.logout));
            Assert.Null(Sync(Auth.GetUsernameAsync));
            Assert.Null(DependencyService.Get<ICustomerService>().GetAvailableCustomer());
            Assert.Equal(SideMenuResources.Login, services.FindViewById<TextView>(Resource.Id.userName).Text);
            Assert.IsType<EnergyServicesNotLoggedInFragment>(services.FragmentManager.FindFragmentByTag("content"));

            // Logging in from that fragment keeps the same activity and brings the profile back.
            Tap(services.FindViewById(Resource.Id.btnLogin));
            Assert.Same(services, AndroidHost.Front);
            Assert.True(Settings.LoggedIn);
            Assert.Equal("max.mustermann", Sync(Auth.GetUsernameAsync));
            Assert.IsType<DataProfileFragment>(services.FragmentManager.FindFragmentByTag("content"));
        }

        [Fact]
        public void DeepLinksOpenTheTabTheyNameAndTheProfileShowsCustomerAndContracts()
        {
            var services = Profile();
            Assert.Equal("1000123", services.FindViewById<TextView>(Resource.Id.customerNumber).Text);
            Assert.Contains("Max Mustermann", services.FindViewById<TextView>(Resource.Id.customerPersonalDataContainer).Text);
            Assert.Contains("26122 Oldenburg", services.FindViewById<TextView>(Resource.Id.address).Text);
            var contracts = services.FindViewById<LinearLayout>(Resource.Id.contractsContainer);
            // Contract rows follow the backend's order; each row shows icons for its meter kinds.
            Assert.Equal(new[] { "300012345", "300012346" }, Enumerable.Range(0, contracts.ChildCount)
                .Select(i => contracts.GetChildAt(i).FindViewById<TextView>(Resource.Id.contractNumberValueLabel).Text));
            Assert.True(contracts.GetChildAt(0).FindViewById(Resource.Id.contract_power).IsShown);
            var gasAndWater = contracts.GetChildAt(1);
            Assert.True(gasAndWater.FindViewById(Resource.Id.contract_gas).IsShown && gasAndWater.FindViewById(Resource.Id.contract_water).IsShown);

            // The move button starts a new services activity on the move tab instead of switching
            // this one.
            Tap(services.FindViewById(Resource.Id.report_move_button));
            var move = Assert.IsType<EnergyServicesActivity>(AndroidHost.Front);
            Assert.NotSame(services, move);
            Assert.Equal(Resource.Id.action_move, Bar(move).SelectedItemId);
            Assert.IsType<MoveFragment>(move.FragmentManager.FindFragmentByTag("content"));
        }

        [Fact]
        public void ChangeProfileDataRefusesAnInvalidPhoneAndEmailAndSendsAValidChange()
        {
            Tap(Profile().FindViewById(Resource.Id.meinewe_change_button));
            var card = Assert.IsType<ChangeProfileDataActivity>(AndroidHost.Front);
            EditText phone = card.FindViewById<EditText>(Resource.Id.et_change_profile_businessPhone), mail = card.FindViewById<EditText>(Resource.Id.et_change_profile_businessEmail);
            // Backend change count, so the refused attempt can be shown to send nothing.
            int changes = AppServices.Backend.Changes.Count;
            phone.Text = "call me";
            mail.Text = "max at work";
            // Invalid phone and email keep the card open with errors on both fields.
            Tap(card.FindViewById(Resource.Id.right_button));
            Assert.Same(card, AndroidHost.Front);
            Assert.NotNull(card.FindViewById<TextInputLayout>(Resource.Id.til_change_profile_businessPhone).Error);
            Assert.NotNull(card.FindViewById<TextInputLayout>(Resource.Id.til_change_profile_businessEmail).Error);
            Assert.Equal(changes, AppServices.Backend.Changes.Count);

            phone.Text = "0441 7654321";
            mail.Text = "max@firma.example";
            Tap(card.FindViewById(Resource.Id.right_button));
            // A valid change closes the card and writes only the business fields; the private
            // phone keeps its value.
            Assert.True(card.IsDestroyed);
            var customer = AppServices.Backend.Data["customer"];
            Assert.Equal("0441 7654321", (string)customer["phone_busi"]);
            Assert.Equal("max@firma.example", (string)customer["email_busi"]);
            Assert.Equal("0441 1234567", (string)customer["phone_priv"]);
            // The success shows as an info card across the full width; back closes it.
            var sheet = Assert.IsType<AlertSheet>(AndroidHost.Front);
            Assert.Equal((ProfileResources.SuccessHeader, ProfileResources.SuccessText),
                (sheet.FindViewById<TextView>(Resource.Id.headline).Text, sheet.FindViewById<TextView>(Resource.Id.message).Text));
            var info = sheet.FindViewById(Resource.Id.card);
            // The info card is blue and has no left margin, so it spans the full width.
            Assert.Equal(Colors.Blue.ToAndroid(), ((ColorDrawable)info.Background).Color);
            Assert.Equal(0, ((FrameLayout.LayoutParams)info.LayoutParameters).LeftMargin);
            AndroidHost.PressBack();
            Idle();
            var services = Assert.IsType<EnergyServicesActivity>(AndroidHost.Front);

            // The stored "no title" choice reads back as the placeholder, so a second change goes through too.
            Tap(services.FindViewById(Resource.Id.meinewe_change_button));
            card = Assert.IsType<ChangeProfileDataActivity>(AndroidHost.Front);
            card.FindViewById<EditText>(Resource.Id.et_change_profile_businessPhone).Text = "0441 1111111";
            Tap(card.FindViewById(Resource.Id.right_button));
            // The second change reaches the backend, showing the stored title reads back as valid.
            Assert.Equal("0441 1111111", (string)AppServices.Backend.Data["customer"]["phone_busi"]);

            // A second last name where none is stored differs in more than 3 characters: the form refuses it and sends nothing.
            AndroidHost.PressBack();
            Idle();
            Tap(services.FindViewById(Resource.Id.meinewe_change_button));
            card = Assert.IsType<ChangeProfileDataActivity>(AndroidHost.Front);
            card.FindViewById<EditText>(Resource.Id.et_change_profile_name2).Text = "Lüdenscheid";
            Tap(card.FindViewById(Resource.Id.right_button));
            Assert.Same(card, AndroidHost.Front);
            Assert.Equal(ProfileResources.ErrorNameCharChange, card.FindViewById<TextInputLayout>(Resource.Id.til_change_profile_name2).Error);

            // Changed elsewhere since the app loaded it, the server's copy is further off: the form passes "Lüd", the server refuses it (E17),
            // its message shows and nothing is stored.
            AppServices.LiveData["customer"]["lastname2"] = "Brinkmann";
            // The finally resets the live copy so later tests start from an empty second last
            // name.
            try
            {
                // Against the app's empty copy this passes the form's check; against the live copy
                // it does not.
                card.FindViewById<EditText>(Resource.Id.et_change_profile_name2).Text = "Lüd";
                Tap(card.FindViewById(Resource.Id.right_button));
                sheet = Assert.IsType<AlertSheet>(AndroidHost.Front);
                Assert.Equal(ProfileResources.ErrorNameCharChange, sheet.FindViewById<TextView>(Resource.Id.message).Text);
                // The refused change leaves the backend's second last name as it was.
                Assert.Equal("Brinkmann", (string)AppServices.Backend.Data["customer"]["lastname2"]);
            }
            finally { AppServices.LiveData["customer"]["lastname2"] = ""; }
        }
    }
}
