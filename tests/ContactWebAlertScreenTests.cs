using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xunit;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid;
using zennorex.Droid.Contact;
using zennorex.Droid.Ui.Start;

namespace zennorex.Tests
{
    /// <summary>The contact screen, the app's web view and the alert sheet, each reached through the app's own navigation.</summary>
    [Collection("Database")]
    public class ContactWebAlertScreenTests : IDisposable
    {
        readonly bool tour = Settings.AppTourCompleted;
        static void Tap(View v) { v.PerformClick(); Assert.True(AndroidHost.RunUntilIdle()); }
        static string LastStarted => Context.StartedActivities.Last().Data?.ToString();

        public void Dispose() { AndroidHost.Stop(); Settings.AppTourCompleted = tour; }

        /// <summary>Signed in, launches the app (tour done); the drawer's user entry opens the energy services on the profile tab.</summary>
        static Activity Profile()
        {
            Task.Run(() => AppServices.SignInAsync()).Wait();
            Settings.AppTourCompleted = true;
            var app = typeof(MyApplication).Assembly;
            AndroidHost.Launch(Path.GetDirectoryName(app.Location), app);
            Assert.True(AndroidHost.RunUntilIdle());
            Tap(Assert.IsType<StartActivity>(AndroidHost.Front).FindViewById(Resource.Id.userName));
            return Assert.IsType<EnergyServicesActivity>(AndroidHost.Front);
        }

        [Fact]
        public void TheContactRowsExpandOneAtATimeAndDialOrOpenTheirLinks()
        {
            Tap(Profile().FindViewById(Resource.Id.contact_service_button));
            var contact = Assert.IsType<ObnoNoContactActivity>(AndroidHost.Front);
            var rows = contact.FindViewById<RecyclerView>(Resource.Id.list).Holders.Select(h => h.ItemView).ToList();
            Assert.Equal(ContactResources.Header, ((TextView)rows[0]).Text);
            Assert.Equal(new[] { ContactResources.SectionHelp, ContactResources.SectionContactForm, ContactResources.SectionHotline, ContactResources.SectionSellalixLocal,
                ContactResources.SectionSocialMedia, ContactResources.SectionHomeProtection }, rows.Skip(1).Select(r => r.FindViewById<TextView>(Resource.Id.title).Text));
            Func<View, bool> open = r => r.FindViewById(Resource.Id.stub_details).IsShown;
            Assert.DoesNotContain(rows.Skip(1), r => open(r));

            // One row open at a time: opening the hotlines closes help.
            Tap(rows[1].FindViewById(Resource.Id.card));
            Tap(rows[3].FindViewById(Resource.Id.card));
            Assert.Equal(new[] { rows[3] }, rows.Skip(1).Where(open));
            Tap(rows[3].FindViewById(Resource.Id.content_info_support_number));
            Assert.Equal(Intent.ActionView, Context.StartedActivities.Last().Action);
            Assert.Equal("tel:" + ContactResources.HotlineSupportNumber, LastStarted);
            Tap(rows[3].FindViewById(Resource.Id.content_button));
            Assert.Equal(Constants.CONTACT_HOTLINES_URL, LastStarted);

            Tap(rows[2].FindViewById(Resource.Id.card));
            Assert.Equal(new[] { rows[2] }, rows.Skip(1).Where(open));
            Assert.Equal(ContactResources.ContactFormButton, rows[2].FindViewById<TextView>(Resource.Id.content_simple_button).Text);
            Tap(rows[2].FindViewById(Resource.Id.content_simple_button));
            Assert.Equal(Constants.CONTACT_FORM_URL, LastStarted);
            Tap(rows[1].FindViewById(Resource.Id.content_simple_button));
            Assert.Equal(Constants.CONTACT_HELP_URL, LastStarted);
            Tap(rows[5].FindViewById(Resource.Id.content_social_youtube));
            Assert.Equal(Constants.CONTACT_YOUTUBE_URL, LastStarted);

            // Home protection shows the signed-in customer's number.
            Tap(rows[6].FindViewById(Resource.Id.card));
            Assert.Equal((string)AppServices.Backend.Data["customer"]["customer_Id"], rows[6].FindViewById<TextView>(Resource.Id.content_info_customerid_number).Text);
            Tap(rows[6].FindViewById(Resource.Id.content_info_number));
            Assert.Equal("tel:" + ContactResources.HomeProtectionNumber, LastStarted);
            Tap(rows[6].FindViewById(Resource.Id.content_button));
            Assert.Equal(Constants.CONTACT_HOMEPROTECTION_URL, LastStarted);

            // "Vor Ort" opens the map screen in a fresh task.
            Tap(rows[4].FindViewById(Resource.Id.content_simple_button));
            Assert.IsType<OnTheRoadActivity>(AndroidHost.Front);
            Assert.True(contact.IsDestroyed);
        }
    }
}
