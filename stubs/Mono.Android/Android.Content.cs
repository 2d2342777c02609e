// Stand-in for Mono.Android's Android.Content (+ .PM) (not served by any registry): contexts (starts go to the host), intents with extras in a Bundle, shared preferences (kept in files under a running host), package info.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm", InputMethodService = "input_method", ConnectivityService = "connectivity",
            NotificationService = "notification", TelephonyService = "phone", LayoutInflaterService = "layout_inflater";
        /// <summary>Every activity start, service start/stop and broadcast the app asked for, in order (the host reads and drives them).</summary>
        public static readonly List<Intent> StartedActivities = new List<Intent>();
        public static readonly List<Intent> StartedServices = new List<Intent>();
        public static readonly List<Intent> StoppedServices = new List<Intent>();
        public static readonly List<Intent> SentBroadcasts = new List<Intent>();
        /// <summary>Host hook that answers GetSystemService(name) (null means: no such service here).</summary>
        public static Func<Context, string, Java.Lang.Object> SystemServiceFactory;
        public Context() { }
        public Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public virtual Context ApplicationContext => Android.App.Application.Context;
        public virtual string PackageName => "zennorex.Droid";
        public virtual Res.Resources Resources => Res.Resources.System;
        public virtual Res.AssetManager Assets => Res.AssetManager.Default;
        public virtual PM.PackageManager PackageManager => PM.PackageManager.Default;
        public virtual Res.Resources.Theme Theme => Resources.NewTheme();
        public virtual void SetTheme(int resid) => ThemeResId = resid;
        public int ThemeResId { get; protected set; }
        public virtual string GetString(int resId) => Resources.GetString(resId);
        public virtual string GetString(int resId, params Java.Lang.Object[] args) => Resources.GetString(resId, args);
        /// <summary>The app's system services by name (one each, made on first use), so a host can read what the app did with them.</summary>
        public static readonly Dictionary<string, Java.Lang.Object> SystemServices = new Dictionary<string, Java.Lang.Object>();
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            var s = SystemServiceFactory?.Invoke(this, name);
            if (s != null) return s;
            lock (SystemServices)
            {
                if (SystemServices.TryGetValue(name, out s)) return s;
                switch (name)
                {
                    case AlarmService: s = new Android.App.AlarmManager(); break;
                    case NotificationService: s = new Android.App.NotificationManager(); break;
                    case ConnectivityService: s = new Android.Net.ConnectivityManager(); break;
                    case TelephonyService: s = new Android.Telephony.TelephonyManager(); break;
                    case InputMethodService: s = new Android.Views.InputMethods.InputMethodManager(); break;
                    case LayoutInflaterService: return Android.Views.LayoutInflater.From(this);
                    default: return null;
                }
                return SystemServices[name] = s;
            }
        }
        public virtual void StartActivity(Intent intent) => Start(intent, null);
        /// <summary>Records the start; a running host opens the app's own activities (others are recorded only).</summary>
        internal void Start(Intent intent, Action<Android.App.Result, Intent> resultTo) { lock (StartedActivities) StartedActivities.Add(intent); Android.App.AndroidHost.StartRequested(intent, resultTo); }
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual ComponentName StartService(Intent service) { lock (StartedServices) StartedServices.Add(service); Android.App.AndroidHost.ServiceRequested(service, true); return service.Component; }
        public virtual bool StopService(Intent name) { lock (StoppedServices) StoppedServices.Add(name); Android.App.AndroidHost.ServiceRequested(name, false); return true; }
        public virtual void SendBroadcast(Intent intent) { lock (SentBroadcasts) SentBroadcasts.Add(intent); Android.App.AndroidHost.BroadcastSent(intent); }
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);
    }
    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        public ContextWrapper(Context baseContext) { BaseContext = baseContext; }
        public ContextWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public Context BaseContext { get; private set; }
        protected virtual void AttachBaseContext(Context @base) => BaseContext = @base;
    }
    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context pkg, Type cls) { PackageName = pkg?.PackageName; ClassName = cls.FullName; Type = cls; }
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
        public Type Type { get; }
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW", ActionSend = "android.intent.action.SEND", ActionDial = "android.intent.action.DIAL",
            ActionMain = "android.intent.action.MAIN", ActionBootCompleted = "android.intent.action.BOOT_COMPLETED",
            ExtraSubject = "android.intent.extra.SUBJECT", ExtraText = "android.intent.extra.TEXT", ExtraTitle = "android.intent.extra.TITLE",
            ExtraReferrer = "android.intent.extra.REFERRER";
        Bundle extras;
        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { SetClass(packageContext, type); }
        public Intent(Intent o) { if (o != null) { Action = o.Action; Data = o.Data; Type = o.Type; Flags = o.Flags; Component = o.Component; if (o.extras != null) extras = new Bundle(o.extras); } }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ActivityFlags Flags { get; set; }
        public ComponentName Component { get; set; }
        /// <summary>The extras as Android hands them out (null when there are none).</summary>
        public Bundle Extras => extras == null ? null : new Bundle(extras);
        Bundle E => extras ?? (extras = new Bundle());
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetClass(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); return this; }
        public bool HasExtra(string name) => extras != null && extras.ContainsKey(name);
        public Intent PutExtra(string name, string value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, int value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, long value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, double value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, IParcelable value) { E.Values[name] = value; return this; }
        public Intent PutStringArrayListExtra(string name, IList<string> value) { E.PutStringArrayList(name, value); return this; }
        T Read<T>(string name, T def) => extras != null && extras.Values.TryGetValue(name, out var v) && v is T t ? t : def;
        public string GetStringExtra(string name) => Read<string>(name, null);
        public int GetIntExtra(string name, int defaultValue) => Read(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => Read(name, defaultValue);
        public double GetDoubleExtra(string name, double defaultValue) => extras != null && extras.Values.TryGetValue(name, out var v) && (v is double || v is float || v is int || v is long) ? Convert.ToDouble(v) : defaultValue;
        public IList<string> GetStringArrayListExtra(string name) => extras?.GetStringArrayList(name);
        public int DescribeContents() => 0;
        public override string ToString() => "Intent { act=" + Action + " dat=" + Data + " cmp=" + Component?.ClassName + " }";
    }
    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000, SingleTop = 0x20000000, NewTask = 0x10000000, ClearTop = 0x4000000, ClearTask = 0x8000, NoAnimation = 0x10000
    }
    public enum FileCreationMode { Private = 0, Append = 32768 }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException() { }
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract void OnReceive(Context context, Intent intent);
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute { public bool Enabled { get; set; } public string Process { get; set; } }
    public interface IDialogInterface : IJavaObject { void Cancel(); void Dismiss(); }
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
    public interface IDialogInterfaceOnDismissListener : IJavaObject { void OnDismiss(IDialogInterface dialog); }

    public interface ISharedPreferences : IJavaObject
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        bool GetBoolean(string key, bool defValue);
    }
    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
        void Apply();
    }
    /// <summary>Named preference stores; with <see cref="Folder"/> set (by the host) each is read from and committed to
    /// Folder/&lt;name&gt;.xml in Android's shared_prefs format, else kept in memory.</summary>
    public class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> stores = new Dictionary<string, SharedPreferences>();
        static string folder;
        /// <summary>Setting it forgets the stores read so far, so they are read again from the new folder.</summary>
        public static string Folder { get => folder; set { lock (stores) { folder = value; stores.Clear(); } } }
        public static SharedPreferences Get(string name) { lock (stores) { if (!stores.TryGetValue(name ?? "", out var s)) { stores[name ?? ""] = s = new SharedPreferences(name); s.Load(); } return s; } }
        string FilePath => folder == null ? null : Path.Combine(folder, (Name ?? "default") + ".xml");
        void Load()
        {
            if (!File.Exists(FilePath)) return;
            foreach (var e in System.Xml.Linq.XDocument.Load(FilePath).Root.Elements())
            {
                string k = (string)e.Attribute("name"), v = (string)e.Attribute("value");
                Values[k] = e.Name.LocalName == "int" ? int.Parse(v) : e.Name.LocalName == "boolean" ? bool.Parse(v) : (object)e.Value;
            }
        }
        void Save()
        {
            if (folder == null) return;
            Directory.CreateDirectory(folder);
            new System.Xml.Linq.XElement("map", Values.Select(kv => kv.Value is string str ? new System.Xml.Linq.XElement("string", new System.Xml.Linq.XAttribute("name", kv.Key), str)
                : new System.Xml.Linq.XElement(kv.Value is int ? "int" : "boolean", new System.Xml.Linq.XAttribute("name", kv.Key), new System.Xml.Linq.XAttribute("value", kv.Value.ToString().ToLowerInvariant())))).Save(FilePath);
        }
        public SharedPreferences(string name) { Name = name; }
        public string Name { get; }
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        /// <summary>Raised after a commit (a host persists here).</summary>
        public event EventHandler Committed;
        internal void RaiseCommitted() => Committed?.Invoke(this, EventArgs.Empty);
        T Read<T>(string key, T def) { lock (Values) return Values.TryGetValue(key, out var v) && v is T t ? t : def; }
        public ISharedPreferencesEditor Edit() => new Editor(this);
        public string GetString(string key, string defValue) => Read(key, defValue);
        public int GetInt(string key, int defValue) => Read(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Read(key, defValue);
        class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs; readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            public Editor(SharedPreferences p) { prefs = p; }
            ISharedPreferencesEditor Put(string k, object v) { changes[k] = v; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) => Put(key, null);
            public bool Commit()
            {
                lock (prefs.Values)
                {
                    foreach (var kv in changes) if (kv.Value == null) prefs.Values.Remove(kv.Key); else prefs.Values[kv.Key] = kv.Value;
                    prefs.Save();
                }
                changes.Clear(); prefs.RaiseCommitted(); return true;
            }
            public void Apply() => Commit();
        }
    }
}

namespace Android.Content.PM
{
    [Flags] public enum ConfigChanges { Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64, Orientation = 128, ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048, LayoutDirection = 8192, FontScale = 0x40000000 }
    public enum Permission { Denied = -1, Granted = 0 }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5, SensorLandscape = 6, SensorPortrait = 7, ReverseLandscape = 8, ReversePortrait = 9, FullSensor = 10, Locked = 14 }
    [Flags] public enum PackageInfoFlags { Activities = 1, MetaData = 128 }
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
    }
    public class PackageManager : Java.Lang.Object
    {
        public static readonly PackageManager Default = new PackageManager();
        /// <summary>Packages the host says are installed (name -> info); the host registers the app's own from its manifest.</summary>
        public readonly Dictionary<string, PackageInfo> Installed = new Dictionary<string, PackageInfo>();
        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (Installed.TryGetValue(packageName, out var p)) return p;
            throw new NameNotFoundException(packageName);
        }
        public PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);
        public virtual Intent GetLaunchIntentForPackage(string packageName) => Installed.ContainsKey(packageName) ? new Intent(Intent.ActionMain) { Component = new ComponentName(packageName, packageName) } : null;
        public class NameNotFoundException : Java.Lang.Exception { public NameNotFoundException() { } public NameNotFoundException(string name) : base(name) { } }
    }
}
