// Stand-in for Mono.Android's Android.Locations, Android.Telephony, Android.Provider and Android.Media (not served by any registry): device answers come from what a host hands in; the geocoder answers from its own places file (places.csv).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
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
    /// <summary>Geocoding from the stand-in's own places file (places.csv, embedded): a position gives the nearest places; a name gives the
    /// places whose street or place name, zip or locality it names, those naming most first.</summary>
    public sealed class Geocoder : Java.Lang.Object
    {
        static readonly Lazy<Address[]> places = new Lazy<Address[]>(() =>
        {
            using (var reader = new StreamReader(typeof(Geocoder).Assembly.GetManifestResourceStream("places.csv")))
                return reader.ReadToEnd().Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).Select(l => l.Split(';'))
                    .Select(f => new Address { Thoroughfare = f[0], PostalCode = f[1], Locality = f[2], CountryCode = "DE",
                        Latitude = double.Parse(f[3], CultureInfo.InvariantCulture), Longitude = double.Parse(f[4], CultureInfo.InvariantCulture) }).ToArray();
        });
        public Geocoder(Context context) { Context = context; }
        public Context Context { get; }
        public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults) => places.Value
            .OrderBy(p => Math.Pow(p.Latitude - latitude, 2) + Math.Pow((p.Longitude - longitude) * Math.Cos(latitude * Math.PI / 180), 2)).Take(maxResults).ToList();
        public Task<IList<Address>> GetFromLocationAsync(double latitude, double longitude, int maxResults) => Task.Run(() => GetFromLocation(latitude, longitude, maxResults));
        public Task<IList<Address>> GetFromLocationNameAsync(string locationName, int maxResults) => Task.Run(() => (IList<Address>)places.Value
            .Select(p => (place: p, named: new[] { p.Thoroughfare, p.PostalCode, p.Locality }.Count(f => locationName.IndexOf(f, StringComparison.OrdinalIgnoreCase) >= 0)))
            .Where(m => m.named > 0).OrderByDescending(m => m.named).Take(maxResults).Select(m => m.place).ToList());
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
