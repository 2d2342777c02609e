/*
 * Declares the garbage calendar service. It covers the view model, whether to show the tab and
 * onboarding, streets and house numbers, monthly dates and notifications.
 */
using System;
using zennorex.Core.Model.Garbage;
using System.Threading.Tasks;
using System.Collections.Generic;
using zennorex.Core.Models.Notification;

namespace zennorex.Core.Services.GarbageService {

    public interface IGarbageService {
        Task<GarbageViewModel> GetGarbageViewModelAsync ();
        void UpdateGarbageViewModel (GarbageViewModel model);
        bool ShouldShowGarbageTab();
        bool ShowOnboarding();
        /// <summary>
        /// The Load methods return a plain Task, while GetAllStreets and GetAllHousenumbers return
        /// the lists.
        /// </summary>
        Task LoadAllStreetsAsync ();
        Task LoadAllHousenumbersForStreetAsync (String street);
        /// <summary>
        /// Takes the model explicitly and returns the GarbageDate entries for its selected month.
        /// </summary>
        Task<List<GarbageDate>> GetAllDatesForSelectedMonthAsync (GarbageViewModel model);
        Task<List<NotificationModel>> GetNotificationsForCurrentModel ();
        /// <summary>
        /// Returns the position of the selected house number as an int.
        /// </summary>
        Task<int> IndexOfSelectedHousenumber ();
        void ResetDates();

        Task<List<String>> GetAllStreets ();
        Task<List<GarbageHouseNumber>> GetAllHousenumbers ();
        void ResetHousenumbers();
    }
}
