/*
 * Persists app preferences and cached content as key–value pairs through the Plugin.Settings
 * CrossSettings store, exposing each one as a static typed property. Getters supply a fallback for
 * an unset key, such as false, 0, -1, "None", an empty string or DateTime.MinValue depending on
 * the property, and every setter writes through AddOrUpdateValue at once. Imprint and
 * DynamicContent seed themselves from embedded JSON resources on first read. ParkopediaUID creates
 * and stores a GUID the first time it is read.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System;
using System.IO;
using System.Reflection;

namespace zennorex.Core
{

    public static class Settings
    {
		/// <summary>
		/// These strings are the persisted identifiers, so renaming one loses access to values
		/// already saved under the old name.
		/// </summary>
		private const string UserWantsTouchIdKey = "user_wants_touch_id";
		private const string RegionKey = "region";
		private const string AndroidNotificationKey = "androidNotification";
		private const string RegionKeyPrimaryKey = "regionPrimaryKey";
		private const string RegionKeySelected = "regionSelected";
		private const string ImprintTimestampKey = "imprint_timestamp";
		private const string ImprintKey = "imprint";
		private const string DynamicContentKey = "dynamicContent";
		private const string DynamicContentTimestampKey = "dynamicContent_timestamp";
		private const string CounterRemindeMeKey = "counter_remind_me";
		private const string LoggedInKey = "logged_in";
		private const string LocalServiceLastUpdateTimestampKey = "local_service_last_update";
		private const string HasPreviouslyTriedToRegisterForPushNotificationsKey = "HasPreviouslyTriedToRegisterForPushNotifications";
		private const string StoresLastUpdateTimestampKey = "stores_last_update";
		private const string ResellersLastUpdateTimestampKey = "resellers_last_update";
		private const string GasstationsLastUpdateTimestampKey = "gasstations_last_update";
        private const string ParkopediaUidKey = "parkopedia_uid";
		private const string AppTourCompletedKey = "appTour_completed";
        private const string GarbageOnboardingCompletedKey = "garbageOnboarding_completed";

        /// <summary>
        /// The store is fetched on each access rather than cached, so every property goes through
        /// CrossSettings.Current.
        /// </summary>
        private static ISettings AppSettings
        {
            get { return CrossSettings.Current; }
        }

		public static CounterReminderType CounterReminderType
        {
			get {
				// The value is stored as the enum's name; the switch maps known names back, and
				// any other string falls to None. For example, a stored "ThreeMonth" returns
				// ThreeMonth, while a stored "Yearly" returns None.
				string crt = AppSettings.GetValueOrDefault(CounterRemindeMeKey, "None");

				CounterReminderType counterReminderType = CounterReminderType.None;

				switch (crt)
				{
					case "OneMonth":
						counterReminderType = CounterReminderType.OneMonth;
						break;
					case "ThreeMonth":
						counterReminderType = CounterReminderType.ThreeMonth;
						break;
					case "SixMonth":
						counterReminderType = CounterReminderType.SixMonth;
						break;
					default:
						counterReminderType = CounterReminderType.None;
						break;
				}

				return counterReminderType;
			}
			set
			{
				// Writing value.ToString() means the case labels above must stay in step with the
				// enum member names, or saved values read back as None.
				AppSettings.AddOrUpdateValue(CounterRemindeMeKey, value.ToString());
			}
        }
        public static long ResellersLastUpdateTimestamp
        {
            get { 
                // An unset key returns 0, the same fallback used by the stores and gas stations
                // timestamps.
                return AppSettings.GetValueOrDefault(ResellersLastUpdateTimestampKey, 0L);
            }
            set
            {
                AppSettings.AddOrUpdateValue(ResellersLastUpdateTimestampKey, value);
            }
        }
        public static long StoresLastUpdateTimestamp
        {
            get
            {
                return AppSettings.GetValueOrDefault(StoresLastUpdateTimestampKey, 0L);
            }
            set
            {
                AppSettings.AddOrUpdateValue(StoresLastUpdateTimestampKey, value);
            }
        }
		public static long GasstationsLastUpdateTimestamp
		{
            get
            {
                return AppSettings.GetValueOrDefault(GasstationsLastUpdateTimestampKey, 0L);
            }
            set
            {
                AppSettings.AddOrUpdateValue(GasstationsLastUpdateTimestampKey, value);
            }
        }
        public static bool LoggedIn
        {
            get { return AppSettings.GetValueOrDefault(LoggedInKey, false); }
            set
            {
                AppSettings.AddOrUpdateValue(LoggedInKey, value);
            }
        }

        public static bool UserWantsTouchId
        {
            get { return AppSettings.GetValueOrDefault(UserWantsTouchIdKey, false); }
            set
            {
                AppSettings.AddOrUpdateValue(UserWantsTouchIdKey, value);
            }
        }

        public static bool AndroidNotification
        {
            // Unlike the other flags, this one reads as true when it has never been stored.
            get { return AppSettings.GetValueOrDefault(AndroidNotificationKey, true); }
            set
            {
                AppSettings.AddOrUpdateValue(AndroidNotificationKey, value);
            }
        }

        public static string Region
        {
            get { return AppSettings.GetValueOrDefault(RegionKey, string.Empty); }
            set
            {
                AppSettings.AddOrUpdateValue(RegionKey, value);
            }
        }

        public static int RegionPrimaryKey
        {
            // When no region key has been stored, -1 is returned.
            get { return AppSettings.GetValueOrDefault(RegionKeyPrimaryKey, -1); }
            set
            {
                AppSettings.AddOrUpdateValue(RegionKeyPrimaryKey, value);
            }
        }

        public static bool RegionSelected
        {
            get { return AppSettings.GetValueOrDefault(RegionKeySelected, false); }
            set
            {
                AppSettings.AddOrUpdateValue(RegionKeySelected, value);
            }
        }

        public static DateTime ImprintTimestamp
        {
            // default(DateTime) equals DateTime.MinValue, the same fallback
            // DynamicContentTimestamp uses.
            get { return AppSettings.GetValueOrDefault(ImprintTimestampKey, default(DateTime)); }
            set
            {
                AppSettings.AddOrUpdateValue(ImprintTimestampKey, value);
            }
        }

        public static string Imprint
        {
            get
            {
                // we won't have the file yet for the initial download
                // so we use internal resources
                if (!AppSettings.Contains(ImprintKey))
                {
                    var assembly = typeof(Settings).GetTypeInfo().Assembly;
                    // On first read the embedded JSON resource is copied into settings, so later
                    // reads return the stored copy and any setter value replaces it. If the
                    // resource name does not match, stream is null and the StreamReader
                    // constructor throws.
                    var stream = assembly.GetManifestResourceStream("zennorex.Core.Resources.Impressum.json");
                    string text;
                    using (var reader = new System.IO.StreamReader(stream))
                    {
                        text = reader.ReadToEnd();
                    }

                    AppSettings.AddOrUpdateValue(ImprintKey, text);
                }

                // After seeding the key exists, so the "[]" fallback applies only if the stored
                // entry vanished in between.
                return AppSettings.GetValueOrDefault(ImprintKey, "[]");
            }
            set
            {
                AppSettings.AddOrUpdateValue(ImprintKey, value);
            }
        }

        public static DateTime DynamicContentTimestamp
        {
            get { return AppSettings.GetValueOrDefault(DynamicContentTimestampKey, DateTime.MinValue); }
            set
            {
                AppSettings.AddOrUpdateValue(DynamicContentTimestampKey, value);
            }
        }

        public static string DynamicContent
        {
            get
            {
                // we won't have the file yet for the initial download
                // so we use internal resources
                if (!AppSettings.Contains(DynamicContentKey))
                {
                    var assembly = typeof(Settings).GetTypeInfo().Assembly;
                    // This uses the same first-read seeding as Imprint, but from a different
                    // embedded resource.
                    var stream = assembly.GetManifestResourceStream("zennorex.Core.Resources.content.json");
                    string text;
                    using (var reader = new System.IO.StreamReader(stream))
                    {
                        text = reader.ReadToEnd();
                    }
                    AppSettings.AddOrUpdateValue(DynamicContentKey, text);
                }

                // The fallback here is an empty string, whereas Imprint falls back to "[]".
                return AppSettings.GetValueOrDefault(DynamicContentKey, "");
            }
            set
            {
                AppSettings.AddOrUpdateValue(DynamicContentKey, value);
            }
        }

		public static bool HasPreviouslyTriedToRegisterForPushNotifications
		{
			// This reads as false until a registration attempt has stored true.
			get { return AppSettings.GetValueOrDefault(HasPreviouslyTriedToRegisterForPushNotificationsKey, false); }
			set
			{
				AppSettings.AddOrUpdateValue(HasPreviouslyTriedToRegisterForPushNotificationsKey, value);
			}
		}

        public static string ParkopediaUID { 
            get {
                // The property is read-only. A missing or empty value is replaced by a new GUID
                // that is saved, so later reads return the same id until the settings are cleared.
                var value = AppSettings.GetValueOrDefault(ParkopediaUidKey, "");
                if (string.IsNullOrEmpty(value))
                {
                    value = Guid.NewGuid().ToString();
                    AppSettings.AddOrUpdateValue(ParkopediaUidKey, value);
                }

                return value;
            } 
        }

		/// <summary>
		/// Property to save if the user completed the onboarding
		/// </summary>
		/// <value><c>true</c> if app tour completed; otherwise, <c>false</c>.</value>
		public static bool AppTourCompleted
		{
			get { return AppSettings.GetValueOrDefault(AppTourCompletedKey, false); }
			set
			{
				AppSettings.AddOrUpdateValue(AppTourCompletedKey, value);
			}
		}

        public static bool GarbageOnboardingCompleted
        {
            // This flag is stored under its own key, independent of AppTourCompleted, and stays
            // false until set.
            get { return AppSettings.GetValueOrDefault(GarbageOnboardingCompletedKey, false); }
            set
            {
                AppSettings.AddOrUpdateValue(GarbageOnboardingCompletedKey, value);
            }
        }
    }
}
