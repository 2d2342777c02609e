using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Hardware;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xunit;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid;
using Application = Android.App.Application;
using Button = Android.Widget.Button;
using ImageView = Android.Widget.ImageView;
using RadioButton = Android.Widget.RadioButton;
using View = Android.Views.View;

namespace zennorex.Tests
{
    /// <summary>The meter reading tab of the energy services screen, signed in, against the backend stand-in.</summary>
    [Collection("Database")]
    public class CounterScreenTests
    {
        static T Get<T>() where T : class => DependencyService.Get<T>();
        /// <summary>
        /// Every view of type T under the activity's content root; id 0 means no filter by id.
        /// </summary>
        static T[] Views<T>(Activity a, int id = 0) where T : View => a.ContentRoot.AllViews().OfType<T>().Where(v => id == 0 || v.Id == id).ToArray();
        static void Idle() => Assert.True(AndroidHost.RunUntilIdle());
        /// <summary>Types into a reading field: the keyboard writes into the DigitView's hidden EditText; its boxes show the digits.</summary>
        static void Type(DigitView field, string text) => field.AllViews().OfType<EditText>().Single().Text = text;
        /// <summary>
        /// The digits shown in the boxes, in order: typing 18950 into a six-box field gives 018950,
        /// as asserted below.
        /// </summary>
        static string Boxes(DigitView field) => string.Concat(field.AllViews().OfType<SingleDigitView>().Select(d => d.Text));
        static void Submit(Activity a) { Views<ImageView>(a, Resource.Id.submit_icon).Single().PerformClick(); Idle(); }

        /// <summary>Starts the app (the first start imports the regions the sign-in needs), signs in on the UI thread as the login
        /// screen does, and opens the energy services on the counter tab: the readings of the first contract, loaded afresh.</summary>
        static EnergyServicesActivity OpenCounterTab()
        {
            Get<ICounterService>().DeleteAllCounterDataModels();
            Get<IDataTransporterService>().StoredObject = null; // as in a fresh process (a disagio screen left open may leave its model)
            var app = typeof(MyApplication).Assembly;
            AndroidHost.Launch(Path.GetDirectoryName(app.Location), app);
            Idle();
            // The sign-in task is not awaited: the test thread keeps running the host's loop while
            // it is pending, so work the sign-in posts there can run, and GetResult then rethrows
            // any failure.
            var signIn = AppServices.SignInAsync();
            while (!signIn.IsCompleted) AndroidHost.RunUntilIdle(1000);
            signIn.GetAwaiter().GetResult();
            AndroidHost.Front.StartActivity(EnergyServicesActivity.NewIntent(AndroidHost.Front, Resource.Id.action_counter));
            Idle();
            var screen = Assert.IsType<EnergyServicesActivity>(AndroidHost.Front);
            Assert.IsType<CounterFragment>(screen.FragmentManager.FindFragmentByTag("content"));
            return screen;
        }

        [Fact]
        public void ReadingsAreSentAfterARefusedOneAndTheReminderIsScheduled()
        {
            try
            {
                var screen = OpenCounterTab();
                var digits = Views<DigitView>(screen);
                Assert.Equal(2, digits.Length); // 300012345: HT and NT registers of one meter
                Type(digits[0], "100");
                Type(digits[1], "18950");
                Assert.Equal("018950", Boxes(digits[1]));
                // The HT reading 100 is refused, and the alert message joins ChangeMeterDataFailed
                // and the invalid-amount error with a space.
                Submit(screen);
                var sheet = Assert.IsType<AlertSheet>(AndroidHost.Front);
                Assert.Equal(CounterResources.ChangeMeterDataFailed + " " + ErrorResources.Counter_InvalidAmount, sheet.FindViewById<StyleTextView>(Resource.Id.message).Text);
                AndroidHost.PressBack();
                Idle();

                // Only the HT field is retyped; NT keeps 18950 from the refused attempt, as the
                // sent readings show.
                Type(Views<DigitView>(screen)[0], "44100");
                Submit(screen);
                // The last change the backend recorded carries the operation, the contract and the
                // readings in field order.
                var change = AppServices.Backend.Changes.Last();
                Assert.Equal(("ChangeMeterData", "300012345"), ((string)change["operation"], (string)change["contract"]));
                Assert.Equal(new[] { 44100m, 18950m }, change["readings"].Select(r => (decimal)r["value"]));

                Assert.Single(screen.FragmentManager.Fragments.OfType<CounterSuccessFragment>());
                // Choosing three months and saving stores two notifications for this contract, for
                // today plus three months and the day after, each with an alarm whose request code
                // is the notification ID.
                Views<RadioButton>(screen, Resource.Id.three).Single().PerformClick();
                Views<Button>(screen, Resource.Id.save).Single().PerformClick();
                Idle();
                var reminders = Get<INotificationModelDao>().getNotificationModels().Where(n => n.Type == LocalNotificationType.Counter && n.UserValue == "300012345").ToList();
                Assert.Equal(new[] { DateTime.Today.AddMonths(3), DateTime.Today.AddMonths(3).AddDays(1) }, reminders.Select(n => n.date.Date).OrderBy(d => d));
                var alarms = ((AlarmManager)Application.Context.GetSystemService(Android.Content.Context.AlarmService)).Alarms;
                Assert.All(reminders, n => Assert.Contains(alarms, a => a.Operation.RequestCode == n.ID));
                Assert.Equal(CounterReminderType.ThreeMonth, Settings.CounterReminderType);
            }
            finally { AndroidHost.Stop(); }
        }

        [Fact]
        public void TheCameraReadingIsWrittenIntoTheCounterModelAndShown()
        {
            try
            {
                var screen = OpenCounterTab();
                // With the camera permission removed, the camera screen must request it, and that
                // request holds only the camera permission.
                Activity.GrantedPermissions.Remove(Android.Manifest.Permission.Camera);
                // Index 1 is the NT register of the first contract, so after the scan the stored
                // readings are 0 and 18975.
                Views<Button>(screen, Resource.Id.auto_btn)[1].PerformClick();
                Idle();
                var camera = Assert.IsType<AutoMeterReadingActivity>(AndroidHost.Front);
                Assert.Equal(Android.Manifest.Permission.Camera, camera.PermissionRequests.Single().Value.Single());
                // The scanned 018975.3 is stored as 18975: the part after the point is dropped,
                // and the box shows 018975.
                MeterReadingDevice.Scan("018975.3");
                Idle();
                Assert.True(camera.IsDestroyed);
                Assert.Same(screen, AndroidHost.Front);
                var stored = Get<ICounterDataModelDao>().GetCounterDataModel().SelectedContract.MeterData[0].Registers;
                Assert.Equal(new[] { 0, 18975 }, stored.Select(r => r.Meterreading));
                Assert.Equal(new[] { "000000", "018975" }, Views<DigitView>(screen).Select(Boxes));

                Views<Spinner>(screen, Resource.Id.contracts).Single().SetSelection(1); // 300012346: a gas and a water meter, a section each
                Idle();
                foreach (var meter in new[] { 0, 1 })
                {
                    // Clicking a meter's header opens its section; after its scan, only that
                    // meter's readings container is visible, giving true,false for meter 0 and
                    // false,true for meter 1.
                    Views<View>(screen, Resource.Id.readingsGroupContainer)[meter].PerformClick();
                    Views<Button>(screen, Resource.Id.auto_btn)[meter].PerformClick();
                    Idle();
                    MeterReadingDevice.Scan("001234");
                    Idle();
                    Assert.Equal(new[] { meter == 0, meter == 1 }, Views<ViewGroup>(screen, Resource.Id.readingsContainer).Select(v => v.Visibility == ViewStates.Visible));
                }
            }
            finally { AndroidHost.Stop(); }
        }
    }
}
