/*
 * Serves the garbage collection tab by fetching streets, house numbers and collection dates for
 * Settings.Region from a REST service and reading or writing the user's selections through
 * IGarbageDao. Each list is cached in a field on first load and kept until GetAllStreets,
 * ResetHousenumbers or ResetDates clears it. Callers load streets, then house numbers for the
 * chosen street, then dates for the chosen area. From the cached dates it builds month views and
 * evening or morning notification entries filtered to the selected garbage types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using zennorex.Core.Model.Garbage;
using Xamarin.Forms;
using zennorex.Core.Services.Database.Dao;
using zennorex.Core.Resources;
using zennorex.Core.Models.Notification;
using zennorex.Core.Services.GarbageService.Rest.Model;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.Services.GarbageService.GarbageService))]

namespace zennorex.Core.Services.GarbageService
{
    public class GarbageService : RestService, IGarbageService
    {
        /// <summary>
        /// Regions for which ShouldShowGarbageTab returns true, compared exactly with
        /// Settings.Region.
        /// </summary>
        private List<String> validRegionsForGarbage = new List<String>() { "Oldenburg Stadt" };
        /// <summary>
        /// Street names for Settings.Region; null until the first LoadAllStreetsAsync, then kept.
        /// </summary>
        private List<String> allStreets;
        /// <summary>
        /// House numbers for one street; null means not loaded, so the next load requests the
        /// street it is given.
        /// </summary>
        private List<GarbageHouseNumber> allHousenumbers;
        /// <summary>
        /// Collection dates for one area; an empty list means not loaded, so an empty response is
        /// requested again next time.
        /// </summary>
        private List<GarbageDate> allDates = new List<GarbageDate>();

        public async Task<GarbageViewModel> GetGarbageViewModelAsync()
        {
            await this.LoadAllStreetsAsync();
            return DependencyService.Get<IGarbageDao>().GetGarbageViewModel();
        }

        /// <summary>
        /// Needs allHousenumbers loaded first, by GetAllHousenumbers or
        /// LoadAllHousenumbersForStreetAsync; returns -1 when the stored house number is not in the
        /// list.
        /// </summary>
        public async Task<int> IndexOfSelectedHousenumber()
        {
            var model = await this.GetGarbageViewModelAsync();
            List<string> housenumberStrings = allHousenumbers.Select(hn => hn.houseNumber).ToList();
            return housenumberStrings.IndexOf(model.SelectedHouseNumber);
        }

        /// <summary>
        /// Single throws when Settings.Region matches no entry or more than one, and the catch
        /// turns that into false.
        /// </summary>
        public Boolean ShouldShowGarbageTab()
        {
            try
            {
                String valid = this.validRegionsForGarbage.Single(s => s == Settings.Region);
                return (valid != null);
            }
            catch (Exception ex) { }
            return false;
        }

        public void UpdateGarbageViewModel(GarbageViewModel model)
        {
            DependencyService.Get<IGarbageDao>().UpdateGarbageViewModel(model);
        }

        public Boolean ShowOnboarding()
        {
            return !Settings.GarbageOnboardingCompleted;
        }

        /// <summary>
        /// Loads dates for the area stored in the DAO but filters by the passed model's month, year
        /// and types; a date with types A and B, only A selected, comes back with A alone, and one
        /// with only B is dropped.
        /// </summary>
        public async Task<List<GarbageDate>> GetAllDatesForSelectedMonthAsync(GarbageViewModel model)
        {
            var currentViewModel = await GetGarbageViewModelAsync();
            await this.LoadAllDatesAsync(Settings.Region, currentViewModel.SelectedAreaUid);
            List<GarbageDate> allDatesForSelectedMonth = this.allDates.Select(d => new GarbageDate { Date = d.Date, types = d.types.ToList() }).Where(d => ((d.Date.Month == model.SelectedMonth) && (d.Date.Year == model.SelectedYear))).ToList();
            List<GarbageDate> allDatesForGarbageTypes = allDatesForSelectedMonth.Where(d => d.types.Any(d2 => model.selectedGarbageTypes.Contains(d2))).ToList();

            foreach (GarbageDate date in allDatesForGarbageTypes)
            {
                // Narrows each date's types to the selected ones on copies, so the shared allDates
                // cache keeps all types for later calls.
                date.types.RemoveAll(t => !model.selectedGarbageTypes.Contains(t));
            }

            return allDatesForGarbageTypes;
        }

        /// <summary>
        /// Returns at once when dates are cached, ignoring both arguments, so a new region or area
        /// takes effect only after ResetDates.
        /// </summary>
        private async Task LoadAllDatesAsync(String regionName, String areaUid)
        {
            if (this.allDates.Count() > 0)
                return;

            var restDates = await this.RequestListForPath<RestGarbageDate>(Constants.CDPService_URL + Constants.CDPService_Garbage + "/" + Constants.CDPService_Dates + "/" + Uri.EscapeUriString(regionName) + "/" + areaUid, null, Constants.CDPService_TOKEN);
            this.allDates = restDates.Select(ge => GarbageDate.FromRestResponse(ge)).ToList();
        }

        /// <summary>
        /// Reads the cache only, keeping today and later, earliest first; empty until dates are
        /// loaded.
        /// </summary>
        public List<GarbageDate> AllDatesFromNow()
        {
            return this.allDates.Where(t => (t.Date >= DateTime.Today)).OrderBy(t => t.Date).ToList();
        }

        /// <summary>
        /// Evening entries fall at 18:00 the day before collection, morning ones at 06:30 on the
        /// day; a collection on the 5th gives 18:00 on the 4th and 06:30 on the 5th. If the
        /// DateTime constructor throws, the date stays DateTime.MinValue.
        /// </summary>
        private NotificationModel CreateNotificationModelFromGarbageDate(GarbageDate date, Boolean forEvening)
        {
            DateTime notificationDate = DateTime.MinValue;
            String notificationTitle = String.Empty;
            if (forEvening)
            {
                notificationTitle = RegioResources.NotificationsTitleEvening;
                DateTime notificationDateFirst = date.Date.AddDays(-1);
                try
                {
                    notificationDate = new DateTime(notificationDateFirst.Year, notificationDateFirst.Month, notificationDateFirst.Day, 18, 0, 0);
                }
                catch (Exception ex) { }
            }
            else
            {
                notificationTitle = RegioResources.NotificationsTitleMorning;
                try
                {
                    notificationDate = new DateTime(date.Date.Year, date.Date.Month, date.Date.Day, 6, 30, 0);
                }
                catch (Exception ex) { }
            }

            return new NotificationModel()
            {
                date = notificationDate,
                title = notificationTitle,
                description = date.GetNotificationDescription(forEvening),
            };
        }

        public async Task<List<NotificationModel>> GetNotificationsForCurrentModel()
        {
            var model = await GetGarbageViewModelAsync();
            // Uses only dates already in the cache; this method does not load them, so it returns
            // nothing until dates have been loaded.
            // As in the month view, only dates with a selected type, each naming only the selected
            // types; copies, so the cache keeps all types.
            List<GarbageDate> dates = this.AllDatesFromNow()
                .Select(d => new GarbageDate { Date = d.Date, types = d.types.Where(t => model.selectedGarbageTypes.Contains(t)).ToList() })
                .Where(d => d.types.Any()).ToList();
            List<NotificationModel> eveningNotifications = new List<NotificationModel>();
            if (model.EveningNotification)
            {
                eveningNotifications.AddRange(dates.Select(date => this.CreateNotificationModelFromGarbageDate(date, true)).ToList());
            }
            List<NotificationModel> morningNotifications = new List<NotificationModel>();
            if (model.MorningNotification)
            {
                morningNotifications.AddRange(dates.Select(date => this.CreateNotificationModelFromGarbageDate(date, false)).ToList());
            }

            // Evening entries come first, then morning ones; Union drops entries that compare
            // equal.
            return eveningNotifications.Union(morningNotifications).ToList();
        }

        /// <summary>
        /// Requests only while allStreets is null; an empty response is kept and not requested
        /// again.
        /// </summary>
        public async Task LoadAllStreetsAsync()
        {
            if (this.allStreets == null)
            {
                this.allStreets = await this.RequestListForPath<String>(Constants.CDPService_URL + Constants.CDPService_Garbage + "/" + Constants.CDPService_Streets + "/" + Uri.EscapeUriString(Settings.Region), null, Constants.CDPService_TOKEN);
            }
        }

        /// <summary>
        /// Clears the house-number cache so the next GetAllHousenumbers requests numbers for the
        /// street selected then.
        /// </summary>
        public async Task<List<String>> GetAllStreets()
        {
            await this.LoadAllStreetsAsync();
            this.allHousenumbers = null;
            return this.allStreets;
        }

        /// <summary>
        /// Uses the street stored in the DAO; a list cached for an earlier street is returned
        /// unchanged unless the cache was cleared since.
        /// </summary>
        public async Task<List<GarbageHouseNumber>> GetAllHousenumbers()
        {
            var model = await this.GetGarbageViewModelAsync();
            await this.LoadAllHousenumbersForStreetAsync(model.SelectedStreet);
            return this.allHousenumbers;
        }

        public void ResetHousenumbers()
        {
            this.allHousenumbers = null;
        }

        /// <summary>
        /// Once loaded, later calls ignore street until allHousenumbers is set back to null.
        /// </summary>
        public async Task LoadAllHousenumbersForStreetAsync(String street)
        {
            if (this.allHousenumbers == null)
            {
                var restHouseNumbers = await this.RequestListForPath<RestGarbageHouseNumber>(Constants.CDPService_URL + Constants.CDPService_Garbage + "/" + Constants.CDPService_HouseNumbers + "/" + Uri.EscapeUriString(Settings.Region) + "/" + Uri.EscapeUriString(street), null, Constants.CDPService_TOKEN);
                this.allHousenumbers = restHouseNumbers.Select(ge => GarbageHouseNumber.FromRestResponse(ge)).ToList();
            }
        }

        /// <summary>
        /// Empties the cache so the next GetAllDatesForSelectedMonthAsync requests dates again for
        /// the current region and area.
        /// </summary>
        public void ResetDates()
        {
            this.allDates = new List<GarbageDate>();
        }
    }
}
