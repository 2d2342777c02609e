/*
 * Keeps a user's garbage-collection settings as one row of the SQLite GarbageViewModel table:
 * address, area, chosen garbage types and reminder preferences. The chosen types are a list of
 * GarbageType names that SQLiteNetExtensions serializes into a text column, and the Selected
 * properties and Valid all read that list. Month and year navigation live only in memory. The two
 * notification methods flip DeleteOldNotifications and save the whole object at once through
 * IGarbageService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zennorex.Core.Model.Garbage;
using Xamarin.Forms;
using zennorex.Core.Services.GarbageService;
using SQLite.Net;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;
using System.Globalization;

namespace zennorex.Core.Model.Garbage
{
    [Table("GarbageViewModel")]
    public class GarbageViewModel
    {
        [PrimaryKeyAttribute, AutoIncrementAttribute]
        public int ID { get; set; }
        public string SelectedStreet { get; set; }
        public string SelectedHouseNumber { get; set; }
        public string SelectedAreaUid { get; set;}
        public bool EveningNotification { get; set; }
        public bool MorningNotification { get; set; }
        public bool DeleteOldNotifications { get; set; }

        public bool Valid
        {
            get
            {
                // Valid needs a non-empty street, a non-empty house number and at least one
                // selected type; the area uid is not checked.
                return !String.IsNullOrEmpty(SelectedStreet)
                     && !String.IsNullOrEmpty(SelectedHouseNumber)
                     && (BiowasteSelected || YellowSackSelected || PaperwasteSelected || ResidualwasteSelected || SummerBiowasteSelected);
            }
        }

        /// <summary>
        /// Both fields start at 0. A year of 0 means unset and becomes the current year when it is
        /// first read or when the month changes.
        /// </summary>
        int selectedMonth;
        int selectedYear;
        /// <summary>
        /// Ignore keeps month and year out of the table, so they reset after the row is reloaded.
        /// </summary>
        [Ignore]
        public int SelectedMonth
        {
            get
            {
                return selectedMonth;
            }
            set
            {
                // Set to 0 while at month 1, the month becomes 12 of the previous year. Setting 12
                // while at month 1 also moves back one year. Setting 13 from any month gives month
                // 1 of the next year. Everything else, including 0 from other months, is stored
                // unchanged without range checks.
                if (selectedYear == 0)
                { selectedYear = DateTime.Now.Year; }

                if (selectedMonth == 1 && value == 12)
                {
                    selectedMonth = 12;
                    selectedYear = selectedYear - 1;
                }
                if (this.selectedMonth == 1 && value == 0)
                {
                    selectedMonth = 12;
                    selectedYear = selectedYear - 1;
                }
                else if (value == 13)
                {
                    selectedMonth = 1;
                    selectedYear = selectedYear + 1;
                }
                else
                {
                    selectedMonth = value;
                }
            }
        }

        [Ignore]
        public int SelectedYear
        {
            get
            {
                if (selectedYear == 0)
                { selectedYear = DateTime.Now.Year; }

                return selectedYear;
            }
            set
            {
                selectedYear = value;
            }
        }

        // Diese Funktionen dienen dem Ursprünglichen Verhalten wo die Termine nur entfernt aber nicht selektiert wurden
        // da dies prinzipiell keinen Sinn macht eine Entfernung des Termines führt auch zur Selektierung hier.
        // Die getrennte Speicherung in der Datenbank ist aber erforderlich für den Serivce.
        public void PrepareForNotificationsRemoval()
        {
            DeleteOldNotifications = true;
            // Persists the whole object, not only the flag, so any other unsaved edits to this
            // instance are written at the same time.
            DependencyService.Get<IGarbageService>().UpdateGarbageViewModel(this);
        }

        public void PersistNotificationsRemovedState()
        {
            // Writes the cleared flag back the same way, again saving every property of this
            // instance.
            DeleteOldNotifications = false;
            DependencyService.Get<IGarbageService>().UpdateGarbageViewModel(this);
        }

        // Auf Android (und allgemein) können Klassen/Arrays nicht in SQLite gespeichert werden,
        // daher wird mittels SQLiteNetExtensions für die Speicherung blobbed und beim Laden ge-unblobbed.
        // Eigentlich werden das SQLiteConnection.Table(s) selbst erledigen, aber hier wird manuell behandelt aus Kompatiblitätsgründen
        [TextBlob("selectedGarbageTypesBlobbed")]
        public List<string> selectedGarbageTypes { get; set; }
        /// <summary>
        /// This column holds the serialized list, and the attribute above refers to it by name, so
        /// renaming this property breaks the link to existing rows.
        /// </summary>
        public string selectedGarbageTypesBlobbed { get; set; }

        public bool BiowasteSelected
        {
            get
            {
                // A null list counts as no type selected instead of throwing.
                if (selectedGarbageTypes == null)
                    return false;
                return selectedGarbageTypes.Contains(GarbageType.Biowaste.ToString());
            }
        }
        public bool YellowSackSelected
        {
            get
            {
                if (selectedGarbageTypes == null)
                    return false;
                return selectedGarbageTypes.Contains(GarbageType.Yellowsack.ToString());
            }
        }
        public bool PaperwasteSelected
        {
            get
            {
                if (selectedGarbageTypes == null)
                    return false;
                return selectedGarbageTypes.Contains(GarbageType.Paperwaste.ToString());
            }
        }
        public bool ResidualwasteSelected
        {
            get
            {
                if (selectedGarbageTypes == null)
                    return false;
                return selectedGarbageTypes.Contains(GarbageType.Residualwaste.ToString());
            }
        }
        public bool SummerBiowasteSelected
        {
            get
            {
                if (selectedGarbageTypes == null)
                    return false;
                return selectedGarbageTypes.Contains(GarbageType.SummerBiowaste.ToString());
            }
        }

        public string DateHeader(int month)
        {
            // GetMonthName accepts 1 to 13 and throws ArgumentOutOfRangeException otherwise. The
            // year comes from SelectedYear, so an unset year shows the current one.
            string MonateStr = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month);
            return MonateStr + " " + SelectedYear;
        }

        public bool MaySwitchMonth(bool directionNext, int month)
        {
            return true;
        }
    }
}
