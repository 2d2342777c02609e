// Stand-in for Mono.Android's Android.OS (not served by any registry): Bundle is a dictionary; Handler/Looper post to the host's one UI thread.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object, IParcelable
    {
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public Bundle() { }
        public Bundle(int capacity) { }
        public Bundle(Bundle b) { if (b != null) PutAll(b); }
        public bool ContainsKey(string key) => Values.ContainsKey(key);
        public void PutAll(Bundle b) { foreach (var kv in b.Values) Values[kv.Key] = kv.Value; }
        T Read<T>(string key, T def) => key != null && Values.TryGetValue(key, out var v) && v is T t ? t : def;
        public string GetString(string key) => Read<string>(key, null);
        public string GetString(string key, string defaultValue) => Read(key, defaultValue);
        public int GetInt(string key) => Read(key, 0);
        public int GetInt(string key, int defaultValue) => Read(key, defaultValue);
        public bool GetBoolean(string key) => Read(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Read(key, defaultValue);
        public IParcelable GetParcelable(string key) => Read<IParcelable>(key, null);
        public IList<string> GetStringArrayList(string key) => Read<IList<string>>(key, null);
        public void PutString(string key, string value) => Values[key] = value;
        public void PutInt(string key, int value) => Values[key] = value;
        public void PutBoolean(string key, bool value) => Values[key] = value;
        public void PutParcelable(string key, IParcelable value) => Values[key] = value;
        public void PutStringArrayList(string key, IList<string> value) => Values[key] = value == null ? null : new List<string>(value);
        public int DescribeContents() => 0;
    }

    /// <summary>Only DescribeContents is required here: the binding's parcelables implement no WriteToParcel (nothing is parcelled on the host).</summary>
    public interface IParcelable : IJavaObject
    {
        int DescribeContents();
    }
    public interface IParcelableCreator : IJavaObject
    {
        Java.Lang.Object CreateFromParcel(Parcel source);
        Java.Lang.Object[] NewArray(int size);
    }
    [Flags] public enum ParcelableWriteFlags { None = 0, ReturnValue = 1 }
    public sealed class Parcel : Java.Lang.Object { }
    public interface IBinder : IJavaObject { }
    public class Binder : Java.Lang.Object, IBinder { }

    public class Build : Java.Lang.Object
    {
        public class VERSION : Java.Lang.Object
        {
            /// <summary>The API level the host stands in for (set by a host if needed).</summary>
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.O;
        }
    }
    public enum BuildVersionCodes
    {
        Base = 1, IceCreamSandwich = 14, JellyBean = 16, Kitkat = 19, Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28
    }

    /// <summary>The host's main looper: one queue of work run on the UI thread (a host drains it with RunPending).</summary>
    public class Looper : Java.Lang.Object
    {
        static readonly Looper main = new Looper();
        internal readonly Queue<Action> Queue = new Queue<Action>();
        public static Looper MainLooper => main;
        /// <summary>The UI thread (set by the host; until then every thread counts as the UI thread).</summary>
        public System.Threading.Thread Thread { get; set; }
        public bool IsCurrentThread => Thread == null || Thread == System.Threading.Thread.CurrentThread;
        /// <summary>Runs queued work until the queue is empty; returns how many items ran.</summary>
        public int RunPending()
        {
            int n = 0;
            while (true)
            {
                Action a;
                lock (Queue) { if (Queue.Count == 0) return n; a = Queue.Dequeue(); }
                a(); n++;
            }
        }
        internal void Post(Action a) { lock (Queue) { Queue.Enqueue(a); System.Threading.Monitor.PulseAll(Queue); } }
        /// <summary>Waits up to the given time for queued work; true when some is waiting.</summary>
        public bool WaitForWork(int millis) { lock (Queue) { if (Queue.Count == 0) System.Threading.Monitor.Wait(Queue, Math.Max(0, millis)); return Queue.Count > 0; } }
        internal void Clear() { lock (Queue) Queue.Clear(); }
    }
    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;
        public Handler() : this(Looper.MainLooper) { }
        public Handler(Looper looper) { this.looper = looper ?? Looper.MainLooper; }
        public Looper Looper => looper;
        public bool Post(Action action) { looper.Post(action); return true; }
        public bool Post(Java.Lang.IRunnable r) => Post(r.Run);
        public bool PostDelayed(Action action, long delayMillis) { System.Threading.Tasks.Task.Delay((int)Math.Max(0, delayMillis)).ContinueWith(_ => looper.Post(action)); return true; }
        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) => PostDelayed(r.Run, delayMillis);
        public void RemoveCallbacks(Java.Lang.IRunnable r) { }
    }
}
