// Stand-in for Mono.Android's Android.Locations, Android.Telephony, Android.Provider and Android.Media (not served by any registry): device answers come from what a host hands in.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Locations
{
    public class Address : Java.Lang.Object, IParcelable
    {
        public string PostalCode { get; set; }
        public string Locality { get; set; }
        public string Thoroughfare { get; set; }
        public string CountryCode { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int DescribeContents() => 0;
    }
    /// <summary>Reverse geocoding through a host-provided resolver (none: no addresses, as a device without a geocoder backend).</summary>
    public sealed class Geocoder : Java.Lang.Object
    {
        public static Func<double, double, int, IList<Address>> ReverseResolver;
        public Geocoder(Context context) { Context = context; }
        public Context Context { get; }
        public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults) => ReverseResolver?.Invoke(latitude, longitude, maxResults) ?? new List<Address>();
        public Task<IList<Address>> GetFromLocationAsync(double latitude, double longitude, int maxResults) => Task.Run(() => GetFromLocation(latitude, longitude, maxResults));
        public static Func<string, int, IList<Address>> NameResolver;
        public Task<IList<Address>> GetFromLocationNameAsync(string locationName, int maxResults) => Task.Run(() => NameResolver?.Invoke(locationName, maxResults) ?? new List<Address>());
    }
}

namespace Android.Telephony
{
    public enum PhoneType { None = 0, Gsm = 1, Cdma = 2, Sip = 3 }
    public class TelephonyManager : Java.Lang.Object
    {
        /// <summary>The radio the device has (a host sets None for a tablet without phone).</summary>
        public PhoneType PhoneType { get; set; } = PhoneType.Gsm;
    }
}

namespace Android.Provider
{
    public sealed class Settings : Java.Lang.Object
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS", ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS",
            ActionSettings = "android.settings.SETTINGS";
    }
}

namespace Android.Media
{
    public enum Stream { Ring = 2, Music = 3, Alarm = 4, Notification = 5 }
}
