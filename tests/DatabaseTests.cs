using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Xamarin.Forms;
using Xunit;
using zennorex.Core;
using zennorex.Core.Extensions;
using zennorex.Core.Model.Garbage;
using zennorex.Core.Models.Notification;
using zennorex.Core.Services.Database.Dao;
using zennorex.Core.Services.GarbageService;
using zennorex.Core.Services.RegionService;
using zennorex.Droid.LocalNotifications;
using Region = zennorex.Core.Services.RegionService.Model.Region;

namespace zennorex.Tests
{
    /// <summary>What MyApplication.OnCreate does before DependencyService is used: Forms.Init with the application context,
    /// with the Droid assembly loaded so its PathService and SQLite platform are found.</summary>
    public sealed class AppServices : IDisposable
    {
        /// <summary>The backend stand-in, on the port of ZENNOREX_BACKEND_URL, for the whole run.</summary>
        public static zennorex.Backend.BackendServer Backend;
        /// <summary>The backend's live data, for a test that adds to it for a while (Backend.Data is a copy).</summary>
        public static Newtonsoft.Json.Linq.JObject LiveData => (Newtonsoft.Json.Linq.JObject)typeof(zennorex.Backend.BackendServer)
            .GetField("data", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Backend);

        public AppServices()
        {
            // The null check starts the server only once; Dispose sets Backend back to null, so a
            // later construction would start a new one.
            if (Backend == null) { Backend = new zennorex.Backend.BackendServer(); Backend.Start(); }
            Assert.NotNull(TestEnvironment.DataDir);
            // The database goes to the Personal folder ($HOME, fixed when Mono starts): the test project gives each run a fresh one.
            Assert.Contains("zennorex-tests-home-", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            Assert.NotNull(typeof(zennorex.Droid.PathService).Assembly);
            // Forms.Init runs at most once per process; null is the saved-state bundle.
            if (!Forms.IsInitialized) Forms.Init(Android.App.Application.Context, null);
        }

        /// <summary>
        /// xUnit calls this once, after the last test of the collection.
        /// </summary>
        public void Dispose() { Backend?.Dispose(); Backend = null; }

        /// <summary>Signs in as the login screen does: the authorize page redirects at once, and the redirect goes to the
        /// app's authenticator, which stores the account and loads the customer before Authenticated is raised. The regions are
        /// stored first, as the start (MyApplication.LoadRegions) leaves them (the sign-in sets the region from the customer's
        /// zip), and no customer but the user's, as a logout leaves it (other tests store customers of their own).</summary>
        public static async Task SignInAsync()
        {
            DependencyService.Get<ICustomerService>().DeleteAllCustomerDataModels();
            // The region CSV comes from the app's own assets and is imported before the sign-in
            // starts.
            await DependencyService.Get<IRegionService>().ImportRegions(Android.App.Application.Context.Assets.Open("regionLatLng.csv"));
            var service = DependencyService.Get<IAuthenticatorService>();
            // The events are turned into a task: Authenticated completes it with true, and
            // AuthenticationFailed faults it with the event's Cause; the Try methods make any
            // later event a no-op.
            var done = new TaskCompletionSource<bool>();
            IAuthenticatorServiceAuthenticateHandler ok = (s, e) => done.TrySetResult(true);
            IAuthenticatorServiceAuthenticationFailedHandler failed = (s, e) => done.TrySetException(e.Cause);
            // The handlers are attached before the flow starts, so an event raised inside
            // OnPageLoading is not missed.
            service.Authenticated += ok;
            service.AuthenticationFailed += failed;
            try
            {
                var authenticator = service.GetOAuth2Authenticator();
                var url = await authenticator.GetInitialUrlAsync();
                // With AllowAutoRedirect off, the authorize page's redirect response stays
                // visible, and its Location header is handed to the authenticator as a web view
                // would report the page.
                using (var http = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { AllowAutoRedirect = false }))
                {
                    var response = await http.GetAsync(url);
                    authenticator.OnPageLoading(response.Headers.Location);
                }
                // Waits at most 20000 ms: if the delay ends first, Assert.Same fails instead of
                // the test hanging.
                Assert.Same(done.Task, await Task.WhenAny(done.Task, Task.Delay(20000)));
                // Awaiting the finished task rethrows the failure cause, if there was one.
                Assert.True(await done.Task);
            }
            finally { service.Authenticated -= ok; service.AuthenticationFailed -= failed; }
        }
    }

    /// <summary>
    /// Classes marked Collection("Database") share one AppServices instance, and xUnit runs their
    /// tests one after another.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<AppServices> { }

    [Collection("Database")]
    public class DatabaseTests
    {
        static T Get<T>() where T : class => DependencyService.Get<T>();

        [Fact]
        public void CustomerIsSavedThenUpdatedFromSoapItem()
        {
            var dao = Get<ICustomerDao>();
            dao.DeleteAllCustomers();
            dao.saveOrUpdateCustomer(new SoapCustomerItem { customer_Id = "1000001", firstname = "Anna", lastname1 = "Meyer", street = "Hauptstr.", housenumber = "1", zip = "26122", city = "Oldenburg", email_priv = "anna@example.org" });
            var first = dao.getCustomerForCustomerId("1000001");
            dao.saveOrUpdateCustomer(new SoapCustomerItem { customer_Id = "1000001", firstname = "Anna", lastname1 = "Schulz", street = "Gartenweg", housenumber = "7a", zip = "26123", city = "Oldenburg", phone_priv = "0441 123" });

            var c = dao.GetAvailableCustomer();
            Assert.Equal(first.ID, c.ID);
            Assert.Equal(("Schulz", "Gartenweg", "7a", "26123", "0441 123", null), (c.lastname1, c.street, c.housenumber, c.zip, c.phone_priv, c.email_priv));
            Assert.Equal("Schulz", dao.getCustomerForCustomerId("1000001").lastname1);
            // Exactly one Customer row remains, so the second save added no duplicate.
            Assert.Equal(1, Get<IDatabaseAccess>().GetConnection().Table<Customer>().Count());
        }

        [Fact]
        public void CounterDataModelKeepsContractsMetersAndRegisters()
        {
            var dao = Get<ICounterDataModelDao>();
            dao.DeleteAllCounterDataModels();
            RegisterViewModel Reg(string id, RegisterViewModel.RegisterType t) => new RegisterViewModel { RegisterId = id, Type = t };
            var readingDate = new DateTime(2026, 3, 1, 10, 0, 0);
            // The whole tree of contracts, meters and registers is stored in one call.
            dao.InsertCounterDataModelWithChildren(new CounterDataModel
            {
                SelectedContractId = "C1", LastChange = readingDate,
                Contracts = new List<ContractViewModel>
                {
                    new ContractViewModel { Contract_Id = "C1", MeterreadingDate = readingDate, MeterData = new List<MeterDataViewModel>
                    {
                        new MeterDataViewModel { DeviceNumber = "D-01", ConsumptionType = ConsumptionType.Strom,
                            Registers = new List<RegisterViewModel> { Reg("001", RegisterViewModel.RegisterType.H), Reg("002", RegisterViewModel.RegisterType.N) } },
                        new MeterDataViewModel { DeviceNumber = "G-07", ConsumptionType = ConsumptionType.Gas,
                            Registers = new List<RegisterViewModel> { Reg("001", RegisterViewModel.RegisterType.Item0) } },
                    } },
                    new ContractViewModel { Contract_Id = "C2", MeterData = new List<MeterDataViewModel>() },
                },
            });

            var model = dao.GetCounterDataModel();
            Assert.Equal(new[] { "C1", "C2" }, model.Contracts.Select(c => c.Contract_Id).OrderBy(s => s));
            // SelectedContract resolves SelectedContractId, here C1.
            var contract = model.SelectedContract;
            Assert.Equal(readingDate, contract.MeterreadingDate);
            Assert.Equal(new[] { "D-01", "G-07" }, contract.MeterData.Select(m => m.DeviceNumber).OrderBy(s => s));
            var power = contract.MeterData.Single(m => m.DeviceNumber == "D-01");
            Assert.Equal(ConsumptionType.Strom, power.ConsumptionType);
            Assert.Equal(new[] { "001:H", "002:N" }, power.Registers.Select(r => r.RegisterId + ":" + r.Type).OrderBy(s => s));
            Assert.Single(contract.MeterData.Single(m => m.DeviceNumber == "G-07").Registers);
            Assert.Empty(model.Contracts.Single(c => c.Contract_Id == "C2").MeterData);
            Assert.False(model.isValid); // no readings entered yet

            foreach (var r in contract.MeterData.SelectMany(m => m.Registers))
            {
                // Each register is saved on its own: 777 for register 002 and 12345 for the two
                // registers numbered 001, one per meter.
                r.Meterreading = r.RegisterId == "002" ? 777 : 12345;
                dao.UpdateRegisterViewModel(r);
            }
            var again = dao.GetCounterDataModel();
            var reg = again.SelectedContract.MeterData.Single(m => m.DeviceNumber == "D-01").Registers.Single(r => r.RegisterId == "002");
            Assert.Equal(777, reg.Meterreading);
            // A register read back is linked to its parent meter.
            Assert.Equal("D-01", reg.MeterDataViewModel.DeviceNumber);
            // With readings in all three registers, isValid is now true.
            Assert.True(again.isValid);

            dao.DeleteAllCounterDataModels();
            // After deleting, GetCounterDataModel still returns a model, but with Contracts null,
            // and the register table is empty too.
            var empty = dao.GetCounterDataModel();
            Assert.Null(empty.Contracts);
            Assert.Equal(0, Get<IDatabaseAccess>().GetConnection().Table<RegisterViewModel>().Count());
        }

        [Fact]
        public void MoveFormKeepsAddressAndTenants()
        {
            var service = Get<IMovingService>();
            service.DeleteAllMovingDataModels();
            // A new moving model already has its new address and both tenant entries, with the
            // next tenant typed NEXT.
            var move = service.CreateMovingDataModel();
            Assert.NotNull(move.newAddress);
            Assert.Equal(TenantDataModel.TenantType.NEXT, move.nextTenantAddress.tenantType);

            move.newAddress.street = "Bahnhofstr. 5"; move.newAddress.zip = "26122"; move.newAddress.city = "Oldenburg"; move.newAddress.phone = "0441 99";
            // Each part is saved through its own update method before the parent model.
            service.updateAddressDataModel(move.newAddress);
            move.previousTenantAddress.tenantMode = TenantDataModel.TenantMode.TENANT;
            move.previousTenantAddress.firstname = "Ben"; move.previousTenantAddress.lastname = "Vogel";
            service.updateTenantDataModel(move.previousTenantAddress);
            move.nextTenantAddress.tenantMode = TenantDataModel.TenantMode.OWNER;
            move.nextTenantAddress.firstname = "Eva"; move.nextTenantAddress.lastname = "Kuhn";
            service.updateTenantDataModel(move.nextTenantAddress);
            move.selectedContracts.Add("C1");
            move.moveOutDate = new DateTime(2026, 5, 31); move.moveInDate = new DateTime(2026, 6, 1);
            service.updateMovingDataModel(move);

            var read = Get<IMovingDataModelDao>().getMovingDataModel();
            Assert.Equal(move.ID, read.ID);
            Assert.Equal(("Bahnhofstr. 5", "26122", "Oldenburg", "0441 99"), (read.newAddress.street, read.newAddress.zip, read.newAddress.city, read.newAddress.phone));
            // The previous tenant reads back as PREVIOUS, although the test never set that type.
            Assert.Equal((TenantDataModel.TenantType.PREVIOUS, TenantDataModel.TenantMode.TENANT, "Ben", "Vogel"),
                (read.previousTenantAddress.tenantType, read.previousTenantAddress.tenantMode, read.previousTenantAddress.firstname, read.previousTenantAddress.lastname));
            Assert.Equal((TenantDataModel.TenantMode.OWNER, "Eva", "Kuhn"), (read.nextTenantAddress.tenantMode, read.nextTenantAddress.firstname, read.nextTenantAddress.lastname));
            Assert.Equal(new[] { "C1" }, read.selectedContracts);
            Assert.Equal((new DateTime(2026, 5, 31), new DateTime(2026, 6, 1)), (read.moveOutDate, read.moveInDate));
            Assert.True(read.isFormCompleted);

            service.DeleteMovingDataModel(read);
            // After deleting, a new model gets another ID and empty parts, so nothing from the
            // deleted form carries over.
            var fresh = service.CreateMovingDataModel();
            Assert.NotEqual(read.ID, fresh.ID);
            Assert.Null(fresh.newAddress.street);
            Assert.Null(fresh.previousTenantAddress.firstname);
            Assert.Empty(fresh.selectedContracts);
        }

        [Fact]
        public void NotificationsAreStoredListedAndDeleted()
        {
            var dao = Get<INotificationModelDao>();
            var model = new NotificationModel { title = "Zählerstand", description = "Bitte ablesen", date = new DateTime(2030, 1, 2, 8, 0, 0), Type = LocalNotificationType.Counter, UserValue = "C1" };
            // createNotification sets a non-zero ID on the object passed in.
            dao.createNotification(model);
            Assert.NotEqual(0, model.ID);
            var read = dao.getNotificationModel(model.ID);
            Assert.Equal(("Zählerstand", "Bitte ablesen", model.date, LocalNotificationType.Counter, "C1"), (read.title, read.description, read.date, read.Type, read.UserValue));
            Assert.Contains(dao.getNotificationModels(), n => n.ID == model.ID);
            dao.deleteNotification(model.ID);
            Assert.DoesNotContain(dao.getNotificationModels(), n => n.ID == model.ID);
            // Reading a deleted ID throws instead of returning null.
            Assert.ThrowsAny<Exception>(() => dao.getNotificationModel(model.ID));
        }

        [Fact]
        public void LocalNotificationSetsAnAlarmAndIsCancelledByType()
        {
            var context = Android.App.Application.Context;
            var alarms = ((AlarmManager)context.GetSystemService(Context.AlarmService)).Alarms;
            // Three days ahead, so the alarm lies in the future.
            var when = DateTime.Now.AddDays(3);
            LocalNotifications.SendLocalNotification(context, "Umzug", "Zähler ablesen", when, LocalNotificationType.Moving, "move-1");

            var model = Get<INotificationModelDao>().getNotificationModels().Single(n => n.Type == LocalNotificationType.Moving && n.UserValue == "move-1");
            Assert.Equal("Umzug", model.title);
            // An alarm is matched to its stored notification through its request code, which
            // equals the notification ID.
            var alarm = alarms.Single(a => a.Operation.RequestCode == model.ID);
            Assert.Equal((AlarmType.RtcWakeup, when.Millis()), (alarm.Type, alarm.TriggerAtMillis));
            Assert.Equal(AlarmReceiver.ACTION_SHOW_NOTIFICATION, alarm.Operation.Intent.Action);
            // The intent carries the notification ID; -1 is only the default returned if the extra
            // were missing.
            Assert.Equal(model.ID, alarm.Operation.Intent.GetIntExtra(AlarmReceiver.EXTRA_ID, -1));

            // Cancelling by type removes both the alarm and the stored notification.
            LocalNotifications.CancelLocalNotificationsForType(context, LocalNotificationType.Moving);
            Assert.DoesNotContain(alarms, a => a.Operation.RequestCode == model.ID);
            Assert.DoesNotContain(Get<INotificationModelDao>().getNotificationModels(), n => n.ID == model.ID);
        }

        [Fact]
        public void GarbageSettingsAreStored()
        {
            var dao = Get<IGarbageDao>();
            // If no model is stored yet, one is created, as GarbageViewModelExists returning true
            // right after shows.
            var model = dao.GetGarbageViewModel();
            Assert.True(dao.GarbageViewModelExists());
            model.SelectedStreet = "Achternstraße"; model.SelectedHouseNumber = "12a"; model.SelectedAreaUid = "area-7";
            // Waste types are stored as enum names.
            model.selectedGarbageTypes = new List<string> { GarbageType.Biowaste.ToString(), GarbageType.Paperwaste.ToString() };
            model.EveningNotification = true; model.MorningNotification = false;
            Get<IGarbageService>().UpdateGarbageViewModel(model);

            // GetGarbageViewModelAsync first loads the street list from the backend, then returns this same DAO read.
            var read = dao.GetGarbageViewModel();
            Assert.Equal(model.ID, read.ID);
            Assert.Equal(("Achternstraße", "12a", "area-7", true, false), (read.SelectedStreet, read.SelectedHouseNumber, read.SelectedAreaUid, read.EveningNotification, read.MorningNotification));
            Assert.Equal(new[] { "Biowaste", "Paperwaste" }, read.selectedGarbageTypes);
            // The Selected flags follow selectedGarbageTypes: Biowaste and Paperwaste are true,
            // YellowSack false, and Valid is true with street, house number and types set.
            Assert.True(read.BiowasteSelected && read.PaperwasteSelected && !read.YellowSackSelected && read.Valid);
        }

        [Fact]
        public async Task RegionsAreImportedAndSelectedByZipAndName()
        {
            var service = Get<IRegionService>();
            await service.GetAllRegionsAsync(); // creates the table; cleared so the import runs on an empty one
            Get<IDatabaseAccess>().GetConnection().DeleteAll<Region>();
            // Semicolon-separated fields under a header; zips are space-separated inside quotes,
            // the first region's list is empty, and the blank line between two rows must be
            // skipped.
            var csv = "Name;LngEnd;LatEnd;LngStart;LatStart;Zips\n" +
                      "Überregional (Deutschland);15.04;55.06;5.87;47.27;\"\"\n" +
                      "Oldenburg Stadt;8.30;53.19;8.15;53.10;\"26121 26122 26123\"\n\n" +
                      "Ammerland;8.20;53.30;7.70;53.10;\"26160 26655\"\n";
            await service.ImportRegions(new MemoryStream(Encoding.UTF8.GetBytes(csv)));

            // Names come back in alphabetical order, with Überregional after Oldenburg.
            Assert.Equal(new[] { "Ammerland", "Oldenburg Stadt", "Überregional (Deutschland)" }, await service.GetAllRegionsAsync());
            Assert.False(service.IsRegionSelected());
            // With nothing selected, the selected region is Überregional, the first row of the
            // CSV.
            Assert.Equal("Überregional (Deutschland)", (await service.GetSelectedRegionAsync()).Name);

            await service.SetRegionForZipAsync("26122");
            var selected = await service.GetSelectedRegionAsync();
            Assert.True(service.IsRegionSelected());
            // 26122 is in Oldenburg Stadt's list; LatStart 53.10 and LngEnd 8.30 show the columns
            // are read by the header's order, not swapped.
            Assert.Equal(("Oldenburg Stadt", 53.10f, 8.30f), (selected.Name, selected.LatStart, selected.LngEnd));
            Assert.Equal(new[] { "26121", "26122", "26123" }, selected.Zips);
            // The selection is also stored by name in Settings.
            Assert.Equal("Oldenburg Stadt", Settings.Region);

            await service.SetRegionForNameAsync("Ammerland");
            Assert.Equal("Ammerland", (await service.GetSelectedRegionAsync()).Name);

            // RegionDao's documented rule: a zip no region lists falls back to the first stored region
            // (the interface says "may find none" and SetRegionForZipAsync checks for null).
            await service.SetRegionForZipAsync("99999");
            Assert.Equal("Überregional (Deutschland)", (await service.GetSelectedRegionAsync()).Name);
        }
    }
}
