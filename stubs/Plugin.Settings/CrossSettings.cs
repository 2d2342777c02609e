// Stand-in for Xam.Plugins.Settings (not served by any registry): CrossSettings.Current keeps the
// values in zennorex.settings.json in the data directory ($ZENNOREX_DATA_DIR, else the Personal
// folder, as Android keeps app files). Read on first use, written on every change; one lock.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        int GetValueOrDefault(string key, int defaultValue);
        long GetValueOrDefault(string key, long defaultValue);
        bool GetValueOrDefault(string key, bool defaultValue);
        DateTime GetValueOrDefault(string key, DateTime defaultValue);
        bool AddOrUpdateValue(string key, string value);
        bool AddOrUpdateValue(string key, int value);
        bool AddOrUpdateValue(string key, long value);
        bool AddOrUpdateValue(string key, bool value);
        bool AddOrUpdateValue(string key, DateTime value);
        bool Contains(string key);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static readonly Lazy<ISettings> current = new Lazy<ISettings>(() => new SettingsImplementation());
        public static ISettings Current => current.Value;
    }

    public class SettingsImplementation : ISettings
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly object gate = new object();
        readonly string file;
        Dictionary<string, string> values;

        public SettingsImplementation()
        {
            var dir = Environment.GetEnvironmentVariable("ZENNOREX_DATA_DIR");
            if (string.IsNullOrEmpty(dir)) dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            file = Path.Combine(dir, "zennorex.settings.json");
        }

        public string GetValueOrDefault(string key, string defaultValue) => Get(key, defaultValue, s => s);
        public int GetValueOrDefault(string key, int defaultValue) => Get(key, defaultValue, s => int.Parse(s, Inv));
        public long GetValueOrDefault(string key, long defaultValue) => Get(key, defaultValue, s => long.Parse(s, Inv));
        public bool GetValueOrDefault(string key, bool defaultValue) => Get(key, defaultValue, bool.Parse);
        public DateTime GetValueOrDefault(string key, DateTime defaultValue) =>
            Get(key, defaultValue, s => DateTime.Parse(s, Inv, DateTimeStyles.RoundtripKind));

        public bool AddOrUpdateValue(string key, string value) => Set(key, value);
        public bool AddOrUpdateValue(string key, int value) => Set(key, value.ToString(Inv));
        public bool AddOrUpdateValue(string key, long value) => Set(key, value.ToString(Inv));
        public bool AddOrUpdateValue(string key, bool value) => Set(key, value.ToString(Inv));
        public bool AddOrUpdateValue(string key, DateTime value) => Set(key, value.ToString("o", Inv));

        public bool Contains(string key) { lock (gate) return Values.ContainsKey(key); }

        Dictionary<string, string> Values => values ?? (values = File.Exists(file)
            ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) ?? new Dictionary<string, string>()
            : new Dictionary<string, string>());

        /// <summary>A missing key or a value stored as another type gives the default.</summary>
        T Get<T>(string key, T defaultValue, Func<string, T> parse)
        {
            lock (gate)
            {
                if (!Values.TryGetValue(key, out var s)) return defaultValue;
                try { return parse(s); } catch (FormatException) { return defaultValue; } catch (OverflowException) { return defaultValue; }
            }
        }

        /// <summary>A null string removes the key.</summary>
        bool Set(string key, string value)
        {
            lock (gate)
            {
                if (Values.TryGetValue(key, out var old) ? old == value : value == null) return false;
                if (value == null) Values.Remove(key); else Values[key] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, JsonConvert.SerializeObject(Values, Formatting.Indented));
                return true;
            }
        }
    }
}
