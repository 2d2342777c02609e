/*
 * Drives the energy services screens through AndroidHost and checks them against the fake backend:
 * the budget billing overview per contract, the amount worked out from typed meter readings, the
 * manually typed amount with its refusals, and the moving form sent after a fingerprint or a fresh
 * login. Each test first calls Open, which signs in, launches the app and opens one bottom bar
 * tab. Every later step taps or types on the front activity and then polls with Wait until the
 * host is idle and the expected views show. Settings and fingerprint flags that tests change are
 * captured at construction and put back in Dispose once the host has stopped.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Support.V4.Hardware.Fingerprint;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Xunit;
using zennorex.Core;
using zennorex.Core.Extensions;
using zennorex.Droid;
using zennorex.Droid.Fingerprint;
using zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio.Edit;

namespace zennorex.Tests
{
    /// <summary>The budget billing (disagio) and moving tabs of the energy services, driven through the host.</summary>
    [Collection("Database")]
    public class DisagioMoveScreenTests : IDisposable
    {
        /// <summary>
        /// Read when xUnit constructs the class for each test, so Dispose can restore both shared
        /// settings whatever the test set them to.
        /// </summary>
        readonly bool tour = Settings.AppTourCompleted, touchId = Settings.UserWantsTouchId;
        public void Dispose()
        {
            // The host is stopped before the settings are restored; Dispose runs after every test,
            // including failed ones.
            AndroidHost.Stop();
            (Settings.AppTourCompleted, Settings.UserWantsTouchId) = (tour, touchId);
            // Clears both fingerprint flags, which only the move theory sets to true.
            FingerprintManagerCompat.HardwarePresent = FingerprintManagerCompat.FingerprintsEnrolled = null;
        }
        static Activity Front => AndroidHost.Front;
        /// <summary>
        /// Only shown views count, so hidden views that share the id are skipped; matches come in
        /// the order AllViews yields them.
        /// </summary>
        static View[] All(int id) => Front.ContentRoot.AllViews().Where(v => v.Id == id && v.IsShown).ToArray();
        /// <summary>
        /// Single throws on zero or several shown matches, so each call also asserts that the id is
        /// unique on screen.
        /// </summary>
        static T One<T>(int id) where T : View => (T)All(id).Single();
        /// <summary>
        /// Casts every match to TextView, so an id on a view that is not a TextView throws.
        /// </summary>
        static string[] Texts(int id) => All(id).Select(v => ((TextView)v).Text).ToArray();
        /// <summary>
        /// PerformClick returns false when the view has no click listener, which fails the test.
        /// </summary>
        static void Tap(int id) => Assert.True(One<View>(id).PerformClick());
        static void Wait(Func<bool> done)
        {
            // Polls every 50 ms; each round drains the host's queued work, and done is only asked
            // once RunUntilIdle returns true. After 20 seconds the assert fails with the front
            // activity and each visible view's id name, plus its text for text views, to show
            // where the screen got stuck.
            for (var clock = Stopwatch.StartNew(); !(AndroidHost.RunUntilIdle() && done()); Thread.Sleep(50))
                Assert.True(clock.ElapsedMilliseconds < 20000, "timed out; " + Front + " shows " + string.Join(", ", AndroidHost.VisibleViews(Front).Select(v => AndroidHost.IdName(v.Id) + (v is TextView t ? "=" + t.Text : ""))));
        }
        /// <summary>
        /// Reads straight from the fake backend's data, so assertions follow what the backend holds
        /// now, including changes the app has sent.
        /// </summary>
        static JToken Contract(int i) => AppServices.Backend.Data["contracts"][i];

        /// <summary>Signs in, launches the app (this thread becomes the UI thread) and opens the energy services on the given bottom bar tab.</summary>
        static void Open(int tab)
        {
            // Signs in on the thread pool and blocks until done, before Launch, so the app starts
            // with an account already present.
            Task.Run(AppServices.SignInAsync).Wait();
            // Marks the tour as seen before launch; Dispose puts the old value back.
            Settings.AppTourCompleted = true;
            var app = typeof(MyApplication).Assembly;
            // The host is given the app's assembly and the folder it lies in.
            AndroidHost.Launch(Path.GetDirectoryName(app.Location), app);
            // StartActivity needs an activity to start from, so wait until one is in front.
            Wait(() => Front != null);
            // The tab id chooses which bottom bar tab the new activity selects.
            Front.StartActivity(EnergyServicesActivity.NewIntent(Front, tab));
            Wait(() => Front is EnergyServicesActivity);
        }

        [Fact]
        public void DisagioOverviewShowsThePaymentsOfTheChosenContract()
        {
            Open(Resource.Id.action_disagio);
            // Waits for the first payment rows to show before reading them.
            Wait(() => Texts(Resource.Id.Disagio).Length > 0);
            // The first contract shows exactly one text: its first payment as euros, with no sum
            // row.
            Assert.Equal(new[] { ((decimal)Contract(0)["Payments"][0]["Amount"]).ToEuroCurrency() }, Texts(Resource.Id.Disagio));
            var contracts = One<Spinner>(Resource.Id.meter_contracts);
            Assert.Equal(2, contracts.Count); // 300012347 has no meters and is left out

            // Choosing the second contract reloads the rows for it.
            contracts.SetSelection(1);
            // Three texts are expected, which the next assertion pins down as two payments and
            // their sum.
            Wait(() => Texts(Resource.Id.Disagio).Length == 3);
            var payments = Contract(1)["Payments"].Select(p => (decimal)p["Amount"]).ToList();
            // Worked example: payments 40 and 25 give the texts 40, 25 and 65, each formatted by
            // ToEuroCurrency.
            Assert.Equal(payments.Select(a => a.ToEuroCurrency()).Concat(new[] { payments.Sum().ToEuroCurrency() }), Texts(Resource.Id.Disagio));
            // Headlines are the payments' consumption descriptions in payment order; the sum row
            // adds none.
            Assert.Equal(Contract(1)["Payments"].Select(p => (string)p["Consumption_Descr"]), Texts(Resource.Id.Headline));
        }

        [Fact]
        public void CalculationShowsTheAmountFromTheTypedReadings()
        {
            Open(Resource.Id.action_disagio);
            // Find waits for a shown contract spinner with more than one entry, then selects entry
            // 1.
            Find(() => All(Resource.Id.meter_contracts).OfType<Spinner>().FirstOrDefault(c => c.Count > 1)).SetSelection(1); // gas and water
            Wait(() => Texts(Resource.Id.Disagio).Length == 3);
            Tap(Resource.Id.calculateDisagio);
            // The edit screen must show one readings group per meter; contract 1 has two.
            Wait(() => Front is EditDisagioActivity && All(Resource.Id.readingsGroupContainer).Length == 2);
            // For each meter, in order, opens its group, types a reading and computes the amount
            // the screen should show for it.
            var expected = Contract(1)["Meters"].Select((meter, i) =>
            {
                // Index i pairs the i-th group on screen with the i-th meter in the backend data.
                Assert.True(All(Resource.Id.readingsGroupContainer)[i].PerformClick());
                // Exactly one meter number field must show, the input of the group just opened.
                Wait(() => All(Resource.Id.meterNumber).Length == 1);
                var register = meter["Registers"].Single();
                var last = register["Readings"].Last();
                // Types a reading 500 above the last stored one.
                One<DigitView>(Resource.Id.meterNumber).Text = ((int)last["Value"] + 500).ToString();
                // Consumption of 500 over the days since the last reading, scaled to 365 days,
                // times the price. Example: 50 days and price 0.30 give 500 × 365 / 50 × 0.30 =
                // 1095.
                var yearlyCost = 500m * 365 / (DateTime.Today - (DateTime)last["Date"]).Days * (decimal)register["Price"];
                // Monthly amount is a twelfth rounded to whole units, halves away from zero: 1095
                // / 12 = 91.25 becomes 91.
                return Math.Round(yearlyCost / 12, 0, MidpointRounding.AwayFromZero).ToCurrencyString();
            }).ToList();
            Tap(Resource.Id.submit_icon);
            // Three Changed texts must appear; only the first two, one per meter, are compared
            // below.
            Wait(() => All(Resource.Id.Changed).Length == 3);

            // After the result shows, the edit screen still holds its fragment under the tag edit.
            Assert.IsType<EditDisagioFragment>(Front.FragmentManager.FindFragmentByTag("edit"));
            Assert.Equal(expected, Texts(Resource.Id.Changed).Take(2));
        }

        [Fact]
        public void ChangedAmountIsRefusedWhenTooLargeTooSmallOrUnchangedAndOtherwiseSent()
        {
            Open(Resource.Id.action_disagio);
            Wait(() => Texts(Resource.Id.Disagio).Length > 0);
            // Opens the editor for a typed amount, which shows a single Changed field.
            Tap(Resource.Id.manualValues);
            Wait(() => Front is EditDisagioActivity && All(Resource.Id.Changed).Length == 1);
            // Kept to check that each dismissed alert returns to this same editor instance.
            var editor = Front;
            // Backend change count before any attempt; none of the refused amounts may add to it.
            var changes = AppServices.Backend.Changes.Count;

            // 0 sends the current amount again (the client's rule for an empty new amount).
            foreach (var (amount, message) in new[] { ("900", ModalMessages.Disagio.AmountTooLarge), ("10", ModalMessages.Disagio.AmountTooSmall), ("0", ModalMessages.Disagio.AmountNotChanged) })
            {
                // Each case types an amount, submits, checks the alert's message, then taps the
                // dimmed background to close it.
                One<EditText>(Resource.Id.Changed).Text = amount;
                Tap(Resource.Id.Button);
                Wait(() => Front is AlertSheet);
                // Single also asserts that the sheet shows one message.
                Assert.Equal(message.MessageText, Texts(Resource.Id.message).Single());
                Tap(Resource.Id.dimLayout);
                Wait(() => Front == editor);
            }
            Assert.Equal(changes, AppServices.Backend.Changes.Count);

            // With this data, 95 passes every check above and is sent.
            One<EditText>(Resource.Id.Changed).Text = "95";
            Tap(Resource.Id.Button);
            // On success the editor is destroyed and an alert sheet is in front.
            Wait(() => editor.IsDestroyed && Front is AlertSheet);
            var change = AppServices.Backend.Changes.Last();
            // The backend records the operation name together with the amount.
            Assert.Equal(("ChangeBudgetBillingAmount", 95m), ((string)change["operation"], (decimal)change["amount"]));
            // The first contract's first payment now holds 95, which is what the overview reads.
            Assert.Equal(95m, (decimal)Contract(0)["Payments"][0]["Amount"]);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void MoveFormIsSentAfterTheFingerprintOrALoginAndSetsTheReminder(bool fingerprint)
        {
            // Both cases report a sensor with enrolled fingerprints; only the user's choice below
            // differs.
            FingerprintManagerCompat.HardwarePresent = FingerprintManagerCompat.FingerprintsEnrolled = true;
            Settings.UserWantsTouchId = fingerprint;
            Open(Resource.Id.action_move);
            // Waits for a shown list with all eight section holders bound; sections are then
            // addressed by index.
            var list = Find<RecyclerView>(() => All(Resource.Id.list).OfType<RecyclerView>().FirstOrDefault(l => l.Holders.Count == 8));
            View Section(int i) => list.Holders[i].ItemView;
            // Taps a section's header and waits until its details stub is shown.
            void Expand(int i) { Assert.True(Section(i).FindViewById(Resource.Id.move_details_header).PerformClick()); Wait(() => Section(i).FindViewById(Resource.Id.details_stub).IsShown); }
            void Type(int id, string text, int i) => Section(i).FindViewById<EditText>(id).Text = text;

            Expand(0);
            // The contract list in section 0 must first hold its two rows.
            Wait(() => Section(0).FindViewById<ViewGroup>(Resource.Id.move_contract_list).ChildCount == 2);
            // Ticks the second contract row, so the mail must carry contract 1 alone.
            Section(0).FindViewById<ViewGroup>(Resource.Id.move_contract_list).GetChildAt(1).FindViewById(Resource.Id.checkbox).PerformClick();
            Expand(1);
            // Section 1 takes the new address and a phone number.
            Type(Resource.Id.street, "Bahnhofstraße 5", 1); Type(Resource.Id.move_new_address_zip, "26123", 1);
            Type(Resource.Id.city, "Oldenburg", 1); Type(Resource.Id.move_new_address_reach, "0441 12345", 1);
            Expand(2);
            // Move-out is 30 days ahead and move-in the day after; the reminder below is tied to
            // move-out.
            var moveOut = DateTime.Today.AddDays(30);
            // Each date field opens its picker; UpdateDate takes a zero-based month, hence Month -
            // 1.
            foreach (var (field, picker, day) in new[] { (Resource.Id.move_out_date, Resource.Id.move_out_date_picker, moveOut), (Resource.Id.move_in_date, Resource.Id.move_in_date_picker, moveOut.AddDays(1)) })
            {
                Assert.True(Section(2).FindViewById(field).PerformClick());
                Section(2).FindViewById<DatePicker>(picker).UpdateDate(day.Year, day.Month - 1, day.Day);
            }
            Expand(3);
            // Choosing a bank change makes the holder and IBAN fields fillable and bankEdited true
            // in the mail.
            Section(3).FindViewById(Resource.Id.bank_account_change).PerformClick();
            Type(Resource.Id.move_bank_account_holder, "Max Mustermann", 3); Type(Resource.Id.move_bank_iban, "DE89 3704 0044 0532 0130 00", 3);
            Expand(4);
            // Section 4 describes the previous tenant, section 5 the next one, with different
            // names to tell them apart in the mail.
            Section(4).FindViewById(Resource.Id.move_tenant_radio_tenant).PerformClick();
            Type(Resource.Id.move_tenant_firstname, "Ben", 4); Type(Resource.Id.move_tenant_lastname, "Vogel", 4);
            Expand(5);
            Section(5).FindViewById(Resource.Id.move_tenant_radio_owner).PerformClick();
            Type(Resource.Id.move_tenant_firstname, "Eva", 5); Type(Resource.Id.move_tenant_lastname, "Kuhn", 5);
            // Tapping section 6 must tick its reminder checkbox.
            Assert.True(Section(6).PerformClick());
            Wait(() => Section(6).FindViewById<CheckBox>(Resource.Id.move_reminder_checkbox).Checked);
            // Mail count before sending, so the sent mail is the one added after it.
            var mails = AppServices.Backend.Mails.Count;

            if (fingerprint)
            {
                Assert.True(Section(7).FindViewById(Resource.Id.move_submit_imagebutton).PerformClick());
                // Submit starts the fingerprint listener and shows the scanner dialog.
                Wait(() => FingerprintManagerCompat.IsListening);
                var dialog = Front.FragmentManager.FindFragmentByTag<FingerprintAuthDialogFragment>("FingerprintScanner");
                Assert.True(dialog.Dialog.IsShowing);
                Assert.Equal(Core.Resources.TouchIdResources.DescriptionMove, dialog.View.FindViewById<TextView>(Resource.Id.fingerprint_requester).Text);
                // Simulates a matching finger; the form is then sent, the done layout shows and
                // the dialog closes.
                FingerprintManagerCompat.Touch(true);
                Wait(() => All(Resource.Id.done_layout).Length == 1);
                Assert.False(dialog.Dialog.IsShowing);
            }
            else
            {
                // The last sign-in is older than 12 hours: the login screen opens over the form, and the form is sent once it is done.
                var store = Xamarin.Auth.AccountStore.Create();
                // Single also asserts that exactly one account is stored under that service.
                var account = store.FindAccountsForServiceAsync("EWEACCOUNT").Result.Single();
                account.Properties["last_authentication_time"] = DateTime.Now.AddHours(-13).ToString();
                store.SaveAsync(account, "EWEACCOUNT").Wait();
                var form = Front;
                Assert.True(Section(7).FindViewById(Resource.Id.move_submit_imagebutton).PerformClick());
                // Waits until the login is done, the same form is back in front and shows its done
                // layout.
                Wait(() => Front == form && All(Resource.Id.done_layout).Length == 1);
            }
            // Parses the body of the one mail added since the count; it holds the form as JSON.
            var mail = JObject.Parse((string)AppServices.Backend.Mails.Skip(mails).Single()["body"]);
            Assert.Equal(new[] { (string)Contract(1)["Contract_ID"] }, mail["contracts"].Select(c => (string)c));
            // Move-out travels as dd.MM.yyyy; the tenant fields show sections 4 and 5 are not
            // mixed up.
            Assert.Equal(("Bahnhofstraße 5", "26123", moveOut.ToString("dd.MM.yyyy"), true, "DE89 3704 0044 0532 0130 00", "Vogel", "Eva"),
                ((string)mail["newAddressStreet"], (string)mail["newAddressZip"], (string)mail["moveOutDate"], (bool)mail["bankEdited"], (string)mail["bankIban"],
                 (string)mail["previousTenantLastname"], (string)mail["nextTenantFirstname"]));
            // Takes the newest moving notification whose user value is empty.
            var reminder = Xamarin.Forms.DependencyService.Get<INotificationModelDao>().getNotificationModels().Last(n => n.Type == LocalNotificationType.Moving && n.UserValue == "");
            // The reminder is set for 08:00 on the move-out day.
            Assert.Equal(moveOut.AddHours(8), reminder.date);
            var alarms = ((AlarmManager)Front.GetSystemService(Context.AlarmService)).Alarms;
            // The alarm uses the notification's id as its request code and fires at that time,
            // converted by Millis.
            Assert.Contains(alarms, a => a.Operation.RequestCode == reminder.ID && a.TriggerAtMillis == moveOut.AddHours(8).Millis());
        }

        /// <summary>
        /// Polls like Wait and returns the first non-null result; the assignment inside the
        /// condition keeps it.
        /// </summary>
        static T Find<T>(Func<T> find) where T : class { T found = null; Wait(() => (found = find()) != null); return found; }
    }
}
