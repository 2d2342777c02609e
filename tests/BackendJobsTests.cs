/*
 * Runs the app's jobs end to end through its registered services and checks each result against
 * the backend held by AppServices, whose Data, Changes and Mails lists show what was stored,
 * recorded or mailed. Most tests sign in first through AppServices.SignInAsync. Services come from
 * DependencyService, so cached models, settings and live data carry from one test to the next;
 * each test deletes, resets or restores what it touched before it ends. The Database collection
 * keeps these tests from running in parallel with others in that collection. Paged lists are
 * driven by Pages, which keeps loading while a Recorder logs new data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xunit;
using zennorex.Core;
using zennorex.Core.Model.Garbage;
using zennorex.Core.Resources;
using zennorex.Core.Services;
using zennorex.Core.Services.AppsOffers;
using zennorex.Core.Services.DynamicImageService;
using zennorex.Core.Services.GarbageService;
using zennorex.Core.Services.RegioService;
using zennorex.Core.Services.RegioService.RestModel;
using zennorex.Core.Services.RegionService;
using zennorex.Core.Services.YoutubeService;

namespace zennorex.Tests
{
    /// <summary>The app's jobs through its registered services against the backend stand-in, and the error paths they rest on.</summary>
    [Collection("Database")]
    public class BackendJobsTests
    {
        /// <summary>
        /// DependencyService.Get with its default fetch target hands back one shared global
        /// instance, so any state a service caches survives from call to call and from test to
        /// test.
        /// </summary>
        static T Get<T>() where T : class => DependencyService.Get<T>();
        /// <summary>
        /// Every service here talks to this server, and the assertions read its Data, Changes and
        /// Mails directly to see what a call really did.
        /// </summary>
        static zennorex.Backend.BackendServer Backend => AppServices.Backend;
        /// <summary>
        /// Single throws when no contract or more than one carries the id, so a mistyped id fails
        /// at the lookup instead of yielding null further on.
        /// </summary>
        static JToken Contract(string id) => Backend.Data["contracts"].Single(c => (string)c["Contract_ID"] == id);
        /// <summary>
        /// Walks contract, then meter by DeviceNumber, then register by Register, and returns the
        /// final entry of Readings; a submitted reading is checked through this, so it must be
        /// appended at the end.
        /// </summary>
        static JToken LastReading(string contract, string device, string register) =>
            Contract(contract)["Meters"].Single(m => (string)m["DeviceNumber"] == device)["Registers"].Single(r => (string)r["Register"] == register)["Readings"].Last();

        [Fact]
        public async Task CustomerContractsAndMetersAreLoaded()
        {
            // The customer and contract calls need a signed-in session, so sign-in comes first.
            await AppServices.SignInAsync();
            var customer = await Get<ICustomerService>().GetCustomerAsync();
            var expected = Backend.Data["customer"];
            // The three fields are compared as one tuple, so a mismatch reports all of them
            // together.
            Assert.Equal(((string)expected["customer_Id"], (string)expected["lastname1"], (string)expected["email_priv"]), (customer.customer_Id, customer.lastname1, customer.email_priv));

            var contracts = await Get<IContractsService>().LoadContractsDataAsync(); // 300012347 has no meter and is left out
            // Assert.Equal on sequences compares element by element, so the service must keep the
            // backend's contract order.
            Assert.Equal(new[] { "300012345", "300012346" }, contracts.Select(c => c.Contract_ID));
            Assert.Equal("Poststraße 12, 26122 Oldenburg", contracts[0].Adress_Line);
            var meter = await Get<IMeterService>().LoadMeterDataAsync("300012346");
            // Each register flattens to type:device:register:kind; the gas and water contract
            // yields one register per meter, gas first.
            Assert.Equal(new[] { "G:55667788:1:Item0", "W:99001122:1:Item0" }, meter.MeterData.SelectMany(m => m.Registers.Select(r => $"{m.ConsumptionType}:{m.DeviceNumber}:{r.RegisterId}:{r.RegisterType}")));
            // The power contract has a single meter with two registers, and Single fails if a
            // second meter appears.
            Assert.Equal(new[] { "1:H", "2:N" }, (await Get<IMeterService>().LoadMeterDataAsync("300012345")).MeterData.Single().Registers.Select(r => r.RegisterId + ":" + r.RegisterType));

            // A day-old counter model is replaced by one stored model with the contracts.
            var counter = Get<ICounterService>();
            // Clearing first makes the inserted model the only stored one.
            counter.DeleteAllCounterDataModels();
            // LastChange 25 hours back is more than a day old, so CreateOrGetCounterDataModel must
            // not hand this empty model back.
            Get<ICounterDataModelDao>().InsertCounterDataModelWithChildren(new CounterDataModel { LastChange = DateTime.Now.AddHours(-25) });
            Assert.Equal(new[] { "300012345", "300012346" }, (await counter.CreateOrGetCounterDataModel()).Contracts.Select(c => c.Contract_Id));
            // One row after the call shows that the stale model was replaced, not stored next to a
            // new one.
            Assert.Equal(1, Get<IDatabaseAccess>().GetConnection().Table<CounterDataModel>().Count());
            counter.DeleteAllCounterDataModels();
        }

        [Fact]
        public async Task MeterReadingsAreSubmittedAndALowerOneIsRejected()
        {
            await AppServices.SignInAsync();
            var counter = Get<ICounterService>();
            // With no stored model, the model is built from the backend's contracts.
            counter.DeleteAllCounterDataModels();
            var model = await counter.CreateOrGetCounterDataModel(); // as the counter screen loads it
            Assert.Equal(new[] { "300012345", "300012346" }, model.Contracts.Select(c => c.Contract_Id));
            // The selected contract starts as the first one, so its single meter is the one the
            // readings go to.
            var contract = model.SelectedContract;
            Assert.Equal("300012345", contract.Contract_Id);
            var registers = contract.MeterData.Single().Registers;
            foreach (var r in registers) r.Meterreading = (int)LastReading("300012345", "11223344", r.RegisterId)["Value"] + 50; // kept small: CounterScreenTests types fixed readings above these
            // UpdateCounterDataModel stores the edited readings; isValid is then read from the
            // same model object.
            counter.UpdateCounterDataModel(model);
            Assert.True(model.isValid);

            // The submit sends both registers; afterwards each register's last reading must carry
            // today's date as yyyy-MM-dd and exactly the submitted value.
            var result = await counter.ChangeMeterDataAsync(contract);
            Assert.True(result.Success);
            foreach (var r in registers)
                Assert.Equal((DateTime.Today.ToString("yyyy-MM-dd"), (decimal)r.Meterreading), ((string)LastReading("300012345", "11223344", r.RegisterId)["Date"], (decimal)LastReading("300012345", "11223344", r.RegisterId)["Value"]));
            var change = Backend.Changes.Last();
            // One change record covers the whole submit, with two readings for the two registers.
            Assert.Equal(("ChangeMeterData", "300012345", 2), ((string)change["operation"], (string)change["contract"], change["readings"].Count()));

            // The counts are taken before the rejected submit so that Skip can isolate whatever it
            // adds.
            int changes = Backend.Changes.Count, mails = Backend.Mails.Count;
            registers[0].Meterreading -= 100; // below the reading just stored
            result = await counter.ChangeMeterDataAsync(contract);
            Assert.False(result.Success);
            // Assert.Same checks reference identity, so the service must return the shared
            // ModalMessages instance and not a copy with equal text.
            Assert.Same(ModalMessages.Counter.InvalidAmount, result.ModalMessage); // E40
            // No change record is added for a rejected reading.
            Assert.Equal(changes, Backend.Changes.Count);
            // Adding the 100 back gives the stored value: if the accepted reading was 1050, the
            // form now holds 950, and 950 + 100 = 1050 must still be the backend's last reading.
            Assert.Equal(registers[0].Meterreading + 100, (int)LastReading("300012345", "11223344", registers[0].RegisterId)["Value"]);
            var mail = Backend.Mails.Skip(mails).Single(); // the rejected reading is reported by error mail
            // The error mail goes to the errormail/false path, and its body carries the error
            // code.
            Assert.Equal("errormail/false", (string)mail["path"]);
            Assert.Contains("E40", (string)mail["body"]);
            counter.DeleteAllCounterDataModels(); // as the counter screen does once the readings are sent
        }

        [Fact]
        public async Task ProfileChangeIsValidatedSentAndReadBack()
        {
            await AppServices.SignInAsync();
            var service = Get<ICustomerService>();
            var c = await service.GetCustomerAsync();
            // Switching between two numbers makes the mobile field differ from the stored one on
            // every run, even after earlier runs changed it.
            var mobile = c.mobile_priv == "0170 7654321" ? "0170 7654322" : "0170 7654321";
            CustomerChangeRequest Request(string email) => new CustomerChangeRequest // as ChangeProfileDataFragment fills it from its fields
            {
                Salutation = c.salutation, Title = c.title, Firstname = c.firstname, NameAffix = c.name_affix, Lastname1 = c.lastname1, Lastname2 = c.lastname2,
                PhonePrivate = c.phone_priv, PhonePrivateId = c.phone_priv_id, PhoneBusiness = c.phone_busi, PhoneBusinessId = c.phone_busi_id,
                FaxPrivate = c.fax_priv, FaxPrivateId = c.fax_priv_id, FaxBusiness = c.fax_busi, FaxBusinessId = c.fax_busi_id,
                MobilePrivate = mobile, MobilePrivateId = c.mobile_priv_id, MobileBusiness = c.mobile_busi, MobileBusinessId = c.mobile_busi_id,
                EmailPrivate = email, EmailPrivateId = c.email_priv_id, EmailBusiness = c.email_busi, EmailBusinessId = c.email_busi_id
            };
            // The view model checks the request against this customer's current values.
            var vm = new CustomerViewModel { customer = c };
            // This value fails the email check, so TryApplyChange returns false and sets the
            // private email error text.
            Assert.False(vm.TryApplyChange(Request("max at example.org")));
            Assert.Equal(ProfileResources.ErrorEmail, vm.EmailPrivateError);

            var request = Request("max.m@example.org");
            // A valid request passes, and TryApplyChange clears the fields that did not change.
            Assert.True(vm.TryApplyChange(request));
            Assert.Null(request.PhonePrivate); // unchanged fields are not sent
            // ChangeCustomer sends only the fields left in the request.
            Assert.True((await service.ChangeCustomer(request)).Success);
            var read = await service.GetCustomerAsync();
            // The read-back shows the two changed fields updated and the phone, left out of the
            // request, still holding its old value.
            Assert.Equal((mobile, "max.m@example.org", c.phone_priv), (read.mobile_priv, read.email_priv, read.phone_priv));
            // Checking the backend's data shows the change was stored there, not only in a local
            // copy.
            Assert.Equal(mobile, (string)Backend.Data["customer"]["mobile_priv"]);
        }

        [Fact]
        public async Task BudgetBillingIsReadCalculatedAndChanged()
        {
            await AppServices.SignInAsync();
            var service = Get<IDisagioService>();
            // The view model holds both contracts with their payments and meters.
            var vm = await service.CreateDisagioViewModel();
            Assert.Equal(new[] { "300012345", "300012346" }, vm.Contracts.Select(c => c.Contract_Id));
            var gasWater = vm.Contracts[1];
            // The amounts must match the backend's payments one by one and in order.
            Assert.Equal(Contract("300012346")["Payments"].Select(p => (decimal)p["Amount"]), gasWater.Payments.Select(p => p.Amount));
            Assert.Equal(new[] { "Gas", "Wasser" }, gasWater.Payments.Select(p => p.ConsumptionType.ToString()));
            Assert.Equal(new[] { "55667788", "99001122" }, gasWater.MeterData.Select(m => m.DeviceNumber));

            // Calculation from readings entered on the form: about a year's use since the last readings.
            foreach (var m in gasWater.MeterData)
            foreach (var r in m.Registers)
                r.Meterreading = (int)LastReading("300012346", m.DeviceNumber, r.RegisterId)["Value"] + (m.ConsumptionType == ConsumptionType.Gas ? 2000 : 150);
            // The amounts are worked out from the readings on the form, and each payment gets its
            // NewAmount.
            var calculated = await service.CalculateBudgetBillingAmountAsync(gasWater);
            Assert.True(calculated.Success);
            // The change reason is set to the calculated-amount text, and every payment gets a
            // positive new amount that differs from its current one.
            Assert.Equal(DisagioResources.CalculatedDisagio, gasWater.ChangeReason);
            Assert.All(gasWater.Payments, p => Assert.True(p.NewAmount > 0 && p.NewAmount != p.Amount));

            // Single fails if the power contract ever carries more than one payment.
            var power = vm.Contracts[0].Payments.Single();
            Assert.Equal((PaymentsConsumptionType.Strom, "Strom"), (power.ConsumptionType, power.ConsumptionDescription));
            Assert.Equal((decimal)Contract("300012345")["Payments"][0]["Amount"], power.Amount);
            // A rise of one unit is small enough to be accepted.
            power.NewAmount = power.Amount + 1;
            var changed = await service.ChangeBudgetBillingAmountAsync(vm.Contracts[0]);
            Assert.True(changed.Success);
            Assert.Equal(DisagioResources.SubmitSuccessBody, changed.ModalMessage.MessageText);
            // The backend's payment now holds the raised amount.
            Assert.Equal(power.Amount + 1, (decimal)Contract("300012345")["Payments"][0]["Amount"]);
            Assert.Equal(("ChangeBudgetBillingAmount", "300012345"), ((string)Backend.Changes.Last()["operation"], (string)Backend.Changes.Last()["contract"]));

            // The local Amount was not updated by the accepted change, so ten times it is far
            // above the stored value and is refused.
            power.NewAmount = power.Amount * 10;
            var refused = await service.ChangeBudgetBillingAmountAsync(vm.Contracts[0]);
            Assert.False(refused.Success);
            Assert.Same(ModalMessages.Disagio.AmountTooLarge, refused.ModalMessage); // E24
            // The refused change leaves the backend at the amount stored just before.
            Assert.Equal(power.Amount + 1, (decimal)Contract("300012345")["Payments"][0]["Amount"]);
        }

        [Fact]
        public async Task MoveReportIsMailed()
        {
            var moving = Get<IMovingService>();
            // Deleting stored moving models gives a fresh start.
            moving.DeleteAllMovingDataModels();
            var move = moving.CreateMovingDataModel();
            move.newAddress.street = "Bahnhofstr. 5"; move.newAddress.zip = "26122"; move.newAddress.city = "Oldenburg";
            move.nextTenantAddress.firstname = "Eva";
            move.selectedContracts.Add("300012345");
            // Fixed dates let the test check their text in the mail body.
            move.moveOutDate = new DateTime(2027, 1, 31); move.moveInDate = new DateTime(2027, 2, 1);
            // Counting the mails first lets Skip pick out the one this send adds.
            int mails = Backend.Mails.Count;
            Assert.True(await moving.SendMailAsync(move));

            // Exactly one mail is added, and it goes to the plain mail path.
            var mail = Backend.Mails.Skip(mails).Single();
            Assert.Equal("mail", (string)mail["path"]);
            // The body is a JSON string: dates are written as dd.MM.yyyy, and contracts is an
            // array of ids.
            var body = JObject.Parse((string)mail["body"]);
            Assert.Equal(("Bahnhofstr. 5", "31.01.2027", "01.02.2027", "Eva", "300012345"),
                ((string)body["newAddressStreet"], (string)body["moveOutDate"], (string)body["moveInDate"], (string)body["nextTenantFirstname"], (string)body["contracts"][0]));
            // Without tenant data the report is mailed too.
            move.previousTenantAddress = move.nextTenantAddress = null;
            // Null tenant addresses must neither throw nor make SendMailAsync return false.
            Assert.True(await moving.SendMailAsync(move));
            // The model is deleted so later tests start without it.
            moving.DeleteMovingDataModel(move);
        }

        [Fact]
        public async Task MapPlacesAreLoadedAndFiltered()
        {
            var maps = Get<IMapsService>();
            // The names are sorted before comparing, so only the set of stores is checked and not
            // the service's order.
            Assert.Equal(new[] { "Elektro Janssen", "Heizungsbau Meyer", "Kundencenter Delmenhorst", "Kundencenter Oldenburg" }, // the deleted store is dropped
                (await maps.GetStoresAsync(true, true, true)).Select(s => s.Name).OrderBy(n => n));
            // Each flag narrows the result: the third flag alone gives one place, the first alone
            // gives two.
            Assert.Equal(new[] { "Heizungsbau Meyer" }, (await maps.GetStoresAsync(false, false, true)).Select(s => s.Name));
            Assert.Equal(2, (await maps.GetStoresAsync(true, false, false)).Count);
            Assert.Equal(new[] { "Erdgastankstelle Ammerland", "Erdgastankstelle Oldenburg Nord" }, // the LPG station (no tag 7) is dropped
                (await maps.GetGasstationsAsync()).Select(g => g.Name).OrderBy(n => n));
            // A store reload that fails (the reseller list does not load) is started again on the next check.
            maps.GetType().GetField("lastCheckStores", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(maps, DateTime.MinValue);
            Settings.StoresLastUpdateTimestamp = 0;
            var resellers = AppServices.LiveData["resellers"];
            // An empty reseller array makes the reload fail.
            AppServices.LiveData["resellers"] = new JArray(0);
            // The finally restores the reseller list even if the call throws.
            try { await maps.GetStoresAsync(true, true, true); }
            finally { AppServices.LiveData["resellers"] = resellers; }
            // The next call reloads in full and yields the four stores again.
            Assert.Equal(4, (await maps.GetStoresAsync(true, true, true)).Count);
            Assert.Equal(new[] { "Hauptbahnhof:mivotra", "Rathaus Delmenhorst:SELLALIX_OWL", "Schlossplatz:SELLALIX" },
                (await maps.GetHotspotsAsync()).Select(h => h.Name + ":" + h.Brand).OrderBy(n => n));
            Assert.Equal(3, (await maps.GetChargePointsAsync()).Count);

            // The box is given as two latitude and longitude pairs, and CanGetParkingSpaces
            // accepts it.
            Assert.True(maps.CanGetParkingSpaces(53.13, 8.20, 53.15, 8.23));
            var spaces = await maps.GetParkingSpacesAsync(53.13, 8.20, 53.15, 8.23); // the Delmenhorst garage is outside the box
            Assert.Equal(new[] { "Parkplatz Bahnhof Süd:False", "Stadt Parkhaus Waffenplatz:True" }, spaces.Select(p => p.Name + ":" + p.ParkingGarage).OrderBy(n => n));
            // With includeParkingLots false only the garage remains, the one with id P1.
            Assert.Equal(new[] { "P1" }, (await maps.GetParkingSpacesAsync(53.13, 8.20, 53.15, 8.23, includeParkingLots: false)).Select(p => p.Id));
        }

        /// <summary>
        /// Logs each listener callback as a word, in call order, and keeps every delivered item, so
        /// a test can check both the sequence of outcomes and the items.
        /// </summary>
        class Recorder : IOnDataLoadedListener<CDPItem>
        {
            public readonly List<string> Log = new List<string>();
            public readonly List<CDPItem> Items = new List<CDPItem>();
            public void OnFailure(string error) => Log.Add("failure");
            public void OnNetworkError() => Log.Add("network");
            public void OnNewData(List<CDPItem> newData) { Items.AddRange(newData); Log.Add("data"); }
            public void OnNoDataAtAll() => Log.Add("none");
            public void OnNoMoreData() => Log.Add("end");
        }

        /// <summary>Loads pages as the list screens do on scrolling, until the provider reports the end (or an error).</summary>
        static async Task<Recorder> Pages(PagedRequestProvider<CDPItem> provider)
        {
            var r = new Recorder();
            provider.OnDataLoadedListener = r;
            // LoadNext runs once, then again each time the newest entry is data; one page and then
            // the end gives the log data, end.
            do await provider.LoadNext(); while (r.Log.Last() == "data");
            return r;
        }

        [Fact]
        public async Task EventsDestinationsAndNewsArePaged()
        {
            var regio = Get<IRegioService>();
            var events = await Pages(regio.GetEvents("Oldenburg Stadt", new List<string> { "All" }));
            // All events arrive in one page, then the end is reported.
            Assert.Equal(new[] { "data", "end" }, events.Log);
            Assert.Equal(new[] { "Oldenburger Kultursommer", "Kramermarkt", "Comedy-Tour Nord", "Baskets Heimspiel" }, events.Items.Select(i => i.title));
            // A multi-day event keeps its date as a range string.
            Assert.Equal("26.09.-05.10.2025", events.Items[1].date);
            // A category filter keeps only the matching events, in the same order.
            Assert.Equal(new[] { "Kramermarkt", "Comedy-Tour Nord" }, (await Pages(regio.GetEvents("Oldenburg Stadt", new List<string> { "Markets", "Humor" }))).Items.Select(i => i.title));

            // A region with null categories filters by region only.
            Assert.Equal(new[] { "Heide-Freizeitpark", "Park der Gärten" }, (await Pages(regio.GetDestinations("Ammerland", null))).Items.Select(i => i.title));
            Assert.Equal(new[] { "Landesmuseum für Natur und Mensch", "Nordwolle Museum" }, (await Pages(regio.GetDestinations(null, new List<string> { "Museum" }))).Items.Select(i => i.title));
            // A filter that matches nothing reports none without ever reporting data.
            Assert.Equal(new[] { "none" }, (await Pages(regio.GetDestinations("Ammerland", new List<string> { "Zoo" }))).Log);

            var news = await Pages(regio.GetNews("Ammerland"));
            Assert.Equal(new[] { "Energiespartipps für den Sommer:02.05.2025", "Glasfaserausbau im Ammerland:20.04.2025" }, news.Items.Select(i => i.title + ":" + i.date));
            // An unknown region makes the provider report a failure rather than empty data.
            Assert.Equal(new[] { "failure" }, (await Pages(regio.GetNews("Atlantis"))).Log);
        }

        [Fact]
        public async Task GarbageStreetsHouseNumbersDatesAndNotifications()
        {
            // The region setting decides whether the garbage tab is shown and which streets load.
            Settings.Region = "Oldenburg Stadt";
            var garbage = Get<IGarbageService>();
            Assert.True(garbage.ShouldShowGarbageTab());
            Assert.Equal(new[] { "Achternstraße", "Donnerschweer Straße", "Poststraße" }, await garbage.GetAllStreets());

            var model = await garbage.GetGarbageViewModelAsync();
            model.SelectedStreet = "Poststraße";
            garbage.UpdateGarbageViewModel(model);
            // ResetHousenumbers drops cached numbers so they load for the street just saved.
            garbage.ResetHousenumbers();
            var numbers = await garbage.GetAllHousenumbers();
            // House numbers 1 to 24 come back as strings, in order.
            Assert.Equal(Enumerable.Range(1, 24).Select(i => i.ToString()), numbers.Select(n => n.houseNumber));
            Assert.Equal("OL-2", numbers.Single(n => n.houseNumber == "13").areaUid);

            model.SelectedHouseNumber = "13"; model.SelectedAreaUid = "OL-2";
            model.selectedGarbageTypes = new List<string> { GarbageType.Biowaste.ToString(), GarbageType.Paperwaste.ToString() };
            model.EveningNotification = true; model.MorningNotification = false;
            garbage.UpdateGarbageViewModel(model);
            // The index is zero-based, so house number 13 in the list 1 to 24 is at index 12.
            Assert.Equal(12, await garbage.IndexOfSelectedHousenumber());
            // ResetDates drops cached dates so the month loads for the new selection.
            garbage.ResetDates();
            model.SelectedYear = DateTime.Today.Year; model.SelectedMonth = 1;
            var dates = await garbage.GetAllDatesForSelectedMonthAsync(model);
            // OL-2: bio waste every 14 days from 2025-01-14, paper every 28 days from 2025-01-15.
            var first = new DateTime(2025, 1, 14);
            Assert.NotEmpty(dates);
            Assert.All(dates, d => Assert.Equal((DateTime.Today.Year, 1), (d.Date.Year, d.Date.Month)));
            // A date holds bio waste exactly when its day count from the first bio date is a
            // multiple of 14: 28 days after gives true, 7 days after gives false.
            Assert.All(dates, d => Assert.Equal(d.types.Contains("Biowaste"), (d.Date - first).Days % 14 == 0));
            // Paper waste is counted from the day after the first bio date, every 28 days.
            Assert.All(dates, d => Assert.Equal(d.types.Contains("Paperwaste"), (d.Date - first.AddDays(1)).Days % 28 == 0));

            var notifications = await garbage.GetNotificationsForCurrentModel();
            Assert.NotEmpty(notifications);
            // Only the evening notification is on, so each notification has the evening title and
            // fires at hour 18.
            Assert.All(notifications, n => Assert.Equal((RegioResources.NotificationsTitleEvening, 18), (n.title, n.date.Hour)));
            // No notification is set before yesterday.
            Assert.True(notifications.Min(n => n.date) >= DateTime.Today.AddDays(-1));

            // OL-2 collects residual waste and yellow sacks on the same days: showing the month for one kind keeps the other for later.
            model.selectedGarbageTypes = new List<string> { GarbageType.Residualwaste.ToString() };
            await garbage.GetAllDatesForSelectedMonthAsync(model);
            model.selectedGarbageTypes = new List<string> { GarbageType.Yellowsack.ToString() };
            // The yellow sack dates must still be loaded after the residual waste dates were
            // shown.
            Assert.NotEmpty(await garbage.GetAllDatesForSelectedMonthAsync(model));
            // Cached dates and numbers are cleared for later tests.
            garbage.ResetDates(); garbage.ResetHousenumbers();
        }

        [Fact]
        public async Task TeasersOffersImprintAndVideos()
        {
            var teaser = await Get<IDynamicImageService>().GetStartTeaserModel();
            Assert.Equal(6, teaser.ScrollTimer);
            // The last path segment of each link names the teaser, in order.
            Assert.Equal(new[] { "app", "strom", "emobil" }, teaser.TeaserImages.Select(i => i.Link.Split('/').Last()));
            Assert.EndsWith("app-phone.jpg", teaser.TeaserImages[0].Phone.Url);
            // The offer items name the screens they open, in order.
            Assert.Equal(new[] { "OffersStrom", "OffersHeizung" }, (await Get<IDynamicImageService>().GetOfferItems()).Select(o => o.ScreenName));
            var offers = await Get<IAppsOffersService>().GetOffersListAsync();
            Assert.Equal(("Ökostrom für Oldenburg", "https://energy-provider.example/oekostrom"), (offers[0].Description, offers[0].Link));
            Assert.Contains("offers/strom-", offers[0].ImageUrl);

            var imprint = Get<IImpressumService>();
            // A default timestamp makes the next load fetch the imprint in full.
            Settings.ImprintTimestamp = default(DateTime); // as on a first start
            // The first load returns the imprint as a JSON array and stores it in
            // Settings.Imprint.
            var loaded = (JArray)await imprint.LoadImpressumAsync();
            Assert.Equal("Impressum", (string)loaded[0]["Text"]);
            Assert.Contains("Sellalix Energie AG", Settings.Imprint);
            Assert.Null(await imprint.LoadImpressumAsync()); // 304: not modified since
            // The copy stored earlier stays when the backend answers not modified.
            Assert.Contains("Sellalix Energie AG", Settings.Imprint);

            var videos = await Get<IYoutubeService>().GetYoutubeItemsFromPlaylistAsync();
            Assert.Equal(new[] { "vidLeuchte04", "vidKuehlen03", "vidHeizen002", "vidStandby01" }, videos.Select(v => v.VideoId)); // newest first
            Assert.Equal("LED statt Glühbirne", videos[0].Title);
            // The thumbnail URL is built from the video id.
            Assert.EndsWith("youtube/img/vidLeuchte04/mqdefault.jpg", videos[0].MediumThumbnailUrl);
        }

        [Fact]
        public async Task CallsWhileTheBackendIsDownFailAsConnectionErrors()
        {
            // Signing in happens while the backend is still up.
            await AppServices.SignInAsync();
            // The finally restarts the backend even when an assertion fails, so later tests can
            // reach it.
            Backend.Stop();
            try
            {
                await Assert.ThrowsAsync<ConnectionException>(() => Get<IContractsService>().LoadContractsDataAsync()); // SOAP: WebException
                // REST: Mono's HttpClient fails with a SocketException inside, not the WebException RestService maps, so the list gets the generic failure.
                Assert.Equal(new[] { "failure" }, (await Pages(Get<IRegioService>().GetNews(null))).Log);
                Assert.True(await Get<IAuthenticatorService>().RefreshAccessTokenAsync()); // offline: the user stays signed in
            }
            finally { Backend.Start(); }
            // Once the backend is back, the contracts load again.
            Assert.Equal(2, (await Get<IContractsService>().LoadContractsDataAsync()).Count);
        }
    }
}
