// Stand-in for Mono.Android's Android.Runtime (not served by any registry): JNI plumbing over plain handles; the "Java side" is a managed table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }
    public interface IJavaObject : IDisposable { IntPtr Handle { get; } }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)] public sealed class GeneratedEnumAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class PreserveAttribute : Attribute { public bool AllMembers; public bool Conditional; }

    public static class Extensions
    {
        /// <summary>
        /// Only a managed type test: the result is null unless the object already implements T,
        /// whereas Xamarin.Android's JavaCast checks the Java type and can give a new peer of T.
        /// </summary>
        public static T JavaCast<T>(this IJavaObject instance) where T : class, IJavaObject => instance as T;
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Hands back the delegate unchanged, where Xamarin.Android wraps it so that a managed
        /// exception thrown in the callback is raised in Java.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    /// <summary>One JNI argument (jvalue).</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] readonly byte z;
        [FieldOffset(0)] readonly int i;
        [FieldOffset(0)] readonly long j;
        [FieldOffset(0)] readonly float f;
        [FieldOffset(0)] readonly double d;
        [FieldOffset(0)] readonly IntPtr l;
        public static readonly JValue Zero = new JValue(0L);
        public JValue(bool value) : this() { z = (byte)(value ? 1 : 0); }
        public JValue(sbyte value) : this() { i = value; }
        public JValue(char value) : this() { i = value; }
        public JValue(short value) : this() { i = value; }
        public JValue(int value) : this() { i = value; }
        public JValue(long value) : this() { j = value; }
        public JValue(float value) : this() { f = value; }
        public JValue(double value) : this() { d = value; }
        public JValue(IntPtr value) : this() { l = value; }
        public JValue(IJavaObject value) : this() { l = Java.Lang.Object.Keep(value); }
        /// <summary>The value as the JNI type letter of a signature says (objects as their peers when known).</summary>
        public object As(char type) => type == 'Z' ? z != 0 : type == 'J' ? j : type == 'F' ? f : type == 'D' ? d : type == 'L' || type == '[' ? (Java.Lang.Object.Peek(l) ?? (object)l) : (object)i;
    }

    /// <summary>The "Java VM": classes, fields and static fields are kept per handle in managed dictionaries; calls answer defaults.</summary>
    public static class JNIEnv
    {
        static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr>();
        static readonly Dictionary<IntPtr, string> classNames = new Dictionary<IntPtr, string>();
        static readonly Dictionary<string, IntPtr> members = new Dictionary<string, IntPtr>();
        static readonly Dictionary<Tuple<IntPtr, IntPtr>, object> fields = new Dictionary<Tuple<IntPtr, IntPtr>, object>();
        static readonly Dictionary<IntPtr, IntPtr> instanceClass = new Dictionary<IntPtr, IntPtr>();

        /// <summary>
        /// Always zero here, not a JNIEnv pointer for the current thread.
        /// </summary>
        public static IntPtr Handle => IntPtr.Zero;
        /// <summary>
        /// Any name gets a handle, registered on first use and reused after, where the real
        /// FindClass fails for a class that does not exist.
        /// </summary>
        public static IntPtr FindClass(string classname)
        {
            lock (classes)
            {
                if (!classes.TryGetValue(classname, out var h)) { classes[classname] = h = Java.Lang.Object.Register(classname); classNames[h] = classname; }
                return h;
            }
        }
        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle) => cachedJniClassHandle != IntPtr.Zero ? cachedJniClassHandle : (cachedJniClassHandle = FindClass(classname));
        public static IntPtr FindClass(Type type) => FindClass(type.FullName.Replace('.', '/'));
        static IntPtr Member(IntPtr kls, string name, string sig)
        {
            string cls; lock (classes) cls = classNames.TryGetValue(kls, out var n) ? n : kls.ToString();
            var key = cls + "|" + name + "|" + sig;
            lock (members) { if (!members.TryGetValue(key, out var h)) members[key] = h = Java.Lang.Object.Register(key); return h; }
        }
        /// <summary>What a method or field id stands for: "java/class/Name|member|signature".</summary>
        public static string DescribeMember(IntPtr id) => Java.Lang.Object.Peek(id) as string;
        /// <summary>
        /// Ids come from one table keyed by class, name and signature, so instance and static
        /// lookups of the same triple share an id, and an unknown member gets one instead of
        /// failing with NoSuchMethodError or NoSuchFieldError.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => Member(kls, name, signature);
        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) => Member(kls, name, signature);
        public static IntPtr GetFieldID(IntPtr kls, string name, string signature) => Member(kls, name, signature);
        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature) => Member(kls, name, signature);

        /// <summary>
        /// Fields live in a managed table keyed by object and field id; a field never set, or set
        /// with another type, reads as the type's default, and static fields are stored under the
        /// class handle.
        /// </summary>
        static T Get<T>(IntPtr obj, IntPtr field) { lock (fields) return fields.TryGetValue(Tuple.Create(obj, field), out var v) && v is T t ? t : default(T); }
        static void Set(IntPtr obj, IntPtr field, object value) { lock (fields) fields[Tuple.Create(obj, field)] = value; }
        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID) => Get<IntPtr>(jobject, jfieldID);
        public static bool GetBooleanField(IntPtr jobject, IntPtr jfieldID) => Get<bool>(jobject, jfieldID);
        public static int GetIntField(IntPtr jobject, IntPtr jfieldID) => Get<int>(jobject, jfieldID);
        public static long GetLongField(IntPtr jobject, IntPtr jfieldID) => Get<long>(jobject, jfieldID);
        public static float GetFloatField(IntPtr jobject, IntPtr jfieldID) => Get<float>(jobject, jfieldID);
        public static double GetDoubleField(IntPtr jobject, IntPtr jfieldID) => Get<double>(jobject, jfieldID);
        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) => Get<IntPtr>(jclass, jfieldID);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) => Set(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, bool val) => Set(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) => Set(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, long val) => Set(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, float val) => Set(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, double val) => Set(jobject, jfieldID, val);
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val) => Set(jclass, jfieldID, val);

        /// <summary>Answers a Java method call: a host may set this to stand in for the Java code (instance/class, method id, args); the
        /// Java code the app ships is the meter-reading SDK.</summary>
        public static Func<IntPtr, IntPtr, object[], object> MethodHandler = Android.Hardware.MeterReadingDevice.Answer;
        /// <summary>
        /// Every method call, including nonvirtual ones whose class argument is dropped, goes to
        /// MethodHandler; a null answer or one of another type gives the return type's default, so
        /// an unhandled call yields 0, false or a zero handle rather than running any Java code.
        /// </summary>
        static T Call<T>(IntPtr obj, IntPtr method, params object[] args) { var r = MethodHandler?.Invoke(obj, method, args); return r is T t ? t : default(T); }
        /// <summary>Reads the arguments a JNI signature names ("cls|name|(sig)ret" is what a member id stands for).</summary>
        static unsafe object[] Args(IntPtr method, JValue* args)
        {
            var sig = Java.Lang.Object.Peek(method) as string;
            var list = new List<object>();
            if (sig == null || args == null) return list.ToArray();
            var p = sig.Substring(sig.IndexOf('(') + 1);
            for (int k = 0; k < p.Length && p[k] != ')'; k++)
            {
                var type = p[k];
                while (p[k] == '[') k++;
                if (p[k] == 'L') k = p.IndexOf(';', k);
                list.Add(args[list.Count].As(type));
            }
            return list.ToArray();
        }
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call<object>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call<IntPtr>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call<bool>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call<int>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe long CallLongMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call<long>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe float CallFloatMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call<float>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call<double>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<object>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<IntPtr>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<bool>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<int>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<long>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<float>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe double CallNonvirtualDoubleMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<double>(jobject, jmethod, Args(jmethod, parms));
        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<IntPtr>(jclass, jmethod, Args(jmethod, parms));
        public static unsafe bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<bool>(jclass, jmethod, Args(jmethod, parms));
        public static unsafe int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<int>(jclass, jmethod, Args(jmethod, parms));
        public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<object>(jclass, jmethod, Args(jmethod, parms));
        /// <summary>
        /// Constructor arguments are dropped and no Java constructor runs; the new handle only
        /// records its class, and FinishCreateInstance does nothing.
        /// </summary>
        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => StartCreateInstance(jclass, constructorId);
        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters) => StartCreateInstance(type, jniCtorSignature);
        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }
        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters) { }
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Call<object>(jobject, jmethod);
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => Call<IntPtr>(jobject, jmethod);
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => Call<bool>(jobject, jmethod);
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) => Call<int>(jobject, jmethod);
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod) => Call<long>(jobject, jmethod);
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod) => Call<float>(jobject, jmethod);
        public static double CallDoubleMethod(IntPtr jobject, IntPtr jmethod) => Call<double>(jobject, jmethod);
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call<object>(jobject, jmethod);
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call<IntPtr>(jobject, jmethod);
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call<bool>(jobject, jmethod);
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call<int>(jobject, jmethod);
        public static long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call<long>(jobject, jmethod);
        public static float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call<float>(jobject, jmethod);
        public static double CallNonvirtualDoubleMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call<double>(jobject, jmethod);
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod) => Call<IntPtr>(jclass, jmethod);
        public static bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod) => Call<bool>(jclass, jmethod);
        public static int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod) => Call<int>(jclass, jmethod);
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod) => Call<object>(jclass, jmethod);

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature) { var h = Java.Lang.Object.Register(null); lock (instanceClass) instanceClass[h] = FindClass(type); return h; }
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId) { var h = Java.Lang.Object.Register(null); lock (instanceClass) instanceClass[h] = jclass; return h; }
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature) { }
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId) { }
        public static IntPtr GetObjectClass(IntPtr jobject) { lock (instanceClass) return instanceClass.TryGetValue(jobject, out var c) ? c : FindClass("java/lang/Object"); }
        public static string GetClassNameFromInstance(IntPtr jobject) { var c = GetObjectClass(jobject); lock (classes) return classNames.TryGetValue(c, out var n) ? n.Replace('/', '.') : "java.lang.Object"; }
        /// <summary>
        /// True for any non-zero handle whatever the class, unlike JNI, which checks the object's
        /// class.
        /// </summary>
        public static bool IsInstanceOf(IntPtr jobject, IntPtr jclass) => jobject != IntPtr.Zero;
        /// <summary>
        /// Returns the same handle, and the Delete calls free nothing, where JNI makes and releases
        /// separate references.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;
        public static void DeleteGlobalRef(IntPtr jobject) { }
        public static void DeleteLocalRef(IntPtr jobject) { }
        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : Java.Lang.Object.Keep(new Java.Lang.String(text));
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => Java.Lang.Object.Peek(value)?.ToString();
        public static IntPtr ToLocalJniHandle(IJavaObject value) => Java.Lang.Object.Keep(value);
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            var items = Java.Lang.Object.Peek(array_ptr) as IEnumerable;
            var list = items == null ? new ArrayList() : new ArrayList(items.Cast<object>().ToList());
            var a = Array.CreateInstance(element_type, list.Count);
            list.CopyTo(a);
            return a;
        }
        public static IntPtr NewArray<T>(T[] array) => array == null ? IntPtr.Zero : Java.Lang.Object.Register(array);
    }

    /// <summary>
    /// Backed by a managed List rather than by a java.util.ArrayList reached through JNI, as in
    /// Xamarin.Android.
    /// </summary>
    public class JavaList : Java.Lang.Object, IList
    {
        protected readonly List<object> items = new List<object>();
        public JavaList() { }
        public JavaList(IEnumerable items) { foreach (var i in items) this.items.Add(i); }
        public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => Peek(handle) as IList;
        public static IntPtr ToLocalJniHandle(IList items) => items == null ? IntPtr.Zero : Keep(items as JavaList ?? new JavaList(items));
        public object this[int index] { get => items[index]; set => items[index] = value; }
        public int Count => items.Count;
        public bool IsReadOnly => false;
        public bool IsFixedSize => false;
        public object SyncRoot => items;
        public bool IsSynchronized => false;
        public int Add(object value) { items.Add(value); return items.Count - 1; }
        public void Clear() => items.Clear();
        public bool Contains(object value) => items.Contains(value);
        public int IndexOf(object value) => items.IndexOf(value);
        public void Insert(int index, object value) => items.Insert(index, value);
        public void Remove(object value) => items.Remove(value);
        public void RemoveAt(int index) => items.RemoveAt(index);
        public void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
    public class JavaList<T> : JavaList, IList<T>
    {
        public JavaList() { }
        public JavaList(IEnumerable<T> items) : base(items) { }
        public static new IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) { var o = Peek(handle); return o as IList<T> ?? (o is IEnumerable e ? new JavaList<T>(e.Cast<T>()) : null); }
        public static IntPtr ToLocalJniHandle(IList<T> items) => items == null ? IntPtr.Zero : Keep(items as JavaList<T> ?? new JavaList<T>(items));
        public new T this[int index] { get => (T)items[index]; set => items[index] = value; }
        public void Add(T item) => items.Add(item);
        public bool Contains(T item) => items.Contains(item);
        public void CopyTo(T[] array, int arrayIndex) { for (int i = 0; i < items.Count; i++) array[arrayIndex + i] = (T)items[i]; }
        public int IndexOf(T item) => items.IndexOf(item);
        public void Insert(int index, T item) => items.Insert(index, item);
        public bool Remove(T item) => items.Remove(item);
        public new IEnumerator<T> GetEnumerator() => items.Cast<T>().GetEnumerator();
    }
}
