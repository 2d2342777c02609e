// Stand-in for the camera and the Java code of the Tellalix meter-reading SDK that the app ships (a device and a vendor
// library; not served by any registry): it answers the JNI calls the binding makes on MeterReadingFragment and
// MeterReadingResult, and Scan hands the reading a caller gives it to the fragment's listener, as the SDK does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.Hardware
{
    public static class MeterReadingDevice
    {
        const string Pkg = "com/tellalix/meterreading/";
        /// <summary>Whether the camera has a torch (hasTorch).</summary>
        public static bool HasTorch { get; set; } = true;
        static readonly Dictionary<Tuple<IntPtr, string>, object> properties = new Dictionary<Tuple<IntPtr, string>, object>();
        static readonly Dictionary<IntPtr, string> readings = new Dictionary<IntPtr, string>();

        /// <summary>The SDK's Java side (JNIEnv.MethodHandler): the fragment keeps what its setters get and its getters return it;
        /// hasTorch is the device's; a result gives its reading string. Other calls answer null.</summary>
        public static object Answer(IntPtr obj, IntPtr method, object[] args)
        {
            var m = JNIEnv.DescribeMember(method)?.Split('|');
            if (m == null || !m[0].StartsWith(Pkg)) return null;
            if (m[0] == Pkg + "MeterReadingResult")
                lock (readings) return (m[1] == "rawReadingString" || m[1] == "cleanReadingString") && readings.TryGetValue(obj, out var r) ? JNIEnv.NewString(r) : (object)null;
            if (m[1] == "hasTorch") return HasTorch;
            var key = Tuple.Create(obj, System.Text.RegularExpressions.Regex.Replace(m[1], "^(set|get|is)", ""));
            lock (properties)
            {
                if (m[1].StartsWith("set")) { properties[key] = args.FirstOrDefault(); return m[2].EndsWith(")Z") ? (object)true : null; }
                return properties.TryGetValue(key, out var v) ? v is IJavaObject j ? Java.Lang.Object.Keep(j) : v : null;
            }
        }

        /// <summary>The camera reads <paramref name="reading"/> (as "012345.6"): the SDK of the meter-reading fragment resumed on the front
        /// activity hands it, as one MeterReadingResult, to onScanReadings of its MeterReadingListener (the activity it is attached to),
        /// on the UI thread. Throws when no such fragment shows or the camera permission is not granted.</summary>
        public static void Scan(string reading)
        {
            var activity = AndroidHost.Front;
            var fragment = activity?.FragmentManager.Fragments.LastOrDefault(f => f.IsResumed && JNIEnv.GetClassNameFromInstance(f.Handle) == "com.tellalix.meterreading.MeterReadingFragment")
                ?? throw new InvalidOperationException("No meter-reading camera shows on the front activity");
            if (activity.CheckSelfPermission(Manifest.Permission.Camera) != Permission.Granted) throw new InvalidOperationException("The camera permission is not granted");
            var onScan = activity.GetType().GetInterfaces().Where(i => i.GetCustomAttribute<RegisterAttribute>()?.Name == Pkg + "MeterReadingListener")
                .SelectMany(i => i.GetMethods()).Select(x => x.GetCustomAttribute<RegisterAttribute>()).FirstOrDefault(r => r?.Name == "onScanReadings")
                ?? throw new InvalidOperationException(activity.GetType().Name + " is no MeterReadingListener");
            var result = JNIEnv.StartCreateInstance(JNIEnv.FindClass(Pkg + "MeterReadingResult"), IntPtr.Zero);
            lock (readings) readings[result] = reading;
            // The runtime wraps the Java result in its managed peer; the list is handed over as a Java list.
            var peer = Activator.CreateInstance(Java.Interop.TypeManager.GetJavaToManagedType(Pkg + "MeterReadingResult"), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { result, JniHandleOwnership.DoNotTransfer }, null);
            var list = Java.Lang.Object.Keep(new JavaList(new[] { peer }));
            // The listener's Java callable wrapper runs the native callback its interface's [Register] connector names.
            var c = onScan.Connector.Split(new[] { ':' }, 2);
            var callback = (Delegate)Type.GetType(c[1], true).GetMethod(c[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
            new Handler(Looper.MainLooper).Post(() => callback.DynamicInvoke(JNIEnv.Handle, Java.Lang.Object.Keep(activity), fragment.Handle, list, IntPtr.Zero, IntPtr.Zero));
        }
    }
}
