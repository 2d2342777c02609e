using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Hardware;
using Android.Views;
using Android.Widget;
using View = Android.Views.View;
using Button = Android.Widget.Button;
using RadioButton = Android.Widget.RadioButton;
using ImageView = Android.Widget.ImageView;
using Application = Android.App.Application;
using Xamarin.Forms;
using Xunit;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid;

namespace zennorex.Tests
{
    /// <summary>The meter reading tab of the energy services screen, signed in, against the backend stand-in.</summary>
    [Collection("Database")]
    public class CounterScreenTests
    {
        static T Get<T>() where T : class => DependencyService.Get<T>();
        static T[] Views<T>(Activity a, int id = 0) where T : View => a.ContentRoot.AllViews().OfType<T>().Where(v => id == 0 || v.Id == id).ToArray();
        static void Idle() => Assert.True(AndroidHost.RunUntilIdle());

        /// <summary>Signs in, starts the app and opens the energy services on the counter tab (the readings of the first contract).</summary>
        static EnergyServicesActivity OpenCounterTab()
        {
            AppServices.SignInAsync().GetAwaiter().GetResult();
            Get<ICounterService>().DeleteAllCounterDataModels();
            var app = typeof(MyApplication).Assembly;
            AndroidHost.Launch(Path.GetDirectoryName(app.Location), app);
            Idle();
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
                digits[0].Text = "100";
                digits[1].Text = "18950";
                Views<ImageView>(screen, Resource.Id.submit_icon).Single().PerformClick();
                Idle();
                var sheet = Assert.IsType<AlertSheet>(AndroidHost.Front);
                Assert.Equal(CounterResources.ChangeMeterDataFailed + " " + ErrorResources.Counter_InvalidAmount, sheet.FindViewById<StyleTextView>(Resource.Id.message).Text);
                AndroidHost.PressBack();
                Idle();

                Views<DigitView>(screen)[0].Text = "44100";
                Views<ImageView>(screen, Resource.Id.submit_icon).Single().PerformClick();
                Idle();
                var change = AppServices.Backend.Changes.Last();
                Assert.Equal(("ChangeMeterData", "300012345"), ((string)change["operation"], (string)change["contract"]));
                Assert.Equal(new[] { 44100m, 18950m }, change["readings"].Select(r => (decimal)r["value"]));

                Assert.Single(screen.FragmentManager.Fragments.OfType<CounterSuccessFragment>());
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
    }
}
