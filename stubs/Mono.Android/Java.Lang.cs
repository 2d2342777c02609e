// Stand-in for Mono.Android's Java.Lang / Java.Interop (not served by any registry): managed peers with plain IntPtr handles.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        static long lastHandle;
        // The "Java side": handle -> peer. Peers made in managed code are held weakly; a value handed to JNI (Keep) is held until Dispose.
        static readonly Dictionary<IntPtr, object> peers = new Dictionary<IntPtr, object>();
        public IntPtr Handle { get; private set; }
        public Object() { SetHandle(NewHandle(), JniHandleOwnership.TransferLocalRef); }
        public Object(IntPtr handle, JniHandleOwnership transfer) { if (handle != IntPtr.Zero) SetHandle(handle, transfer); }
        internal static IntPtr NewHandle() => new IntPtr(System.Threading.Interlocked.Increment(ref lastHandle));
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            if (value != IntPtr.Zero) lock (peers) if (!(peers.TryGetValue(value, out var p) && p == (object)this)) peers[value] = new WeakReference(this);
        }
        internal static object Peek(IntPtr handle)
        {
            if (handle == IntPtr.Zero) return null;
            lock (peers) return peers.TryGetValue(handle, out var w) ? (w is WeakReference r ? r.Target : w) : null;
        }
        /// <summary>Registers any value under a new handle, held strongly (JNI strings, arrays, class and member ids).</summary>
        internal static IntPtr Register(object o) { var h = NewHandle(); if (o != null) lock (peers) peers[h] = o; return h; }
        /// <summary>Holds a peer strongly while the "Java side" refers to it.</summary>
        internal static IntPtr Keep(IJavaObject o) { if (o == null || o.Handle == IntPtr.Zero) return IntPtr.Zero; lock (peers) peers[o.Handle] = o; return o.Handle; }
        /// <summary>
        /// Returns null when no peer is registered for the handle, and neither overload makes one;
        /// Mono.Android's GetObject wraps an unknown Java object in a new peer.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => Peek(handle) as T;
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => Peek(handle) as T;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { if (Handle != IntPtr.Zero) lock (peers) peers.Remove(Handle); Handle = IntPtr.Zero; }
        /// <summary>
        /// Gives the managed type name from System.Object here; Mono.Android calls the Java
        /// toString.
        /// </summary>
        public override string ToString() => base.ToString();
        /// <summary>
        /// Reference equality here, with the GetHashCode below taken from the managed object;
        /// Mono.Android forwards both to the Java equals and hashCode.
        /// </summary>
        public override bool Equals(object obj) => ReferenceEquals(this, obj);
        public override int GetHashCode() => base.GetHashCode();
        public static implicit operator Object(string s) => s == null ? null : new String(s);
        public static implicit operator Object(int i) => new Integer(i);
        public static implicit operator Object(long l) => new Long(l);
        public static implicit operator Object(bool b) => new Boolean(b);
        public static implicit operator Object(double d) => new Double(d);
        public static explicit operator string(Object o) => o?.ToString();
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable() { Handle = Object.NewHandle(); }
        public Throwable(string message) : base(message) { Handle = Object.NewHandle(); }
        public Throwable(string message, System.Exception inner) : base(message, inner) { Handle = Object.NewHandle(); }
        public Throwable(IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }
        public IntPtr Handle { get; private set; }
        /// <summary>
        /// Does nothing in this stub; Mono.Android's Throwable.Dispose releases the Java reference
        /// behind the handle.
        /// </summary>
        public void Dispose() { }
    }
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, Throwable cause) : base(message, cause) { }
        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
    public class IllegalStateException : RuntimeException { public IllegalStateException() { } public IllegalStateException(string m) : base(m) { } }
    public class IllegalArgumentException : RuntimeException { public IllegalArgumentException() { } public IllegalArgumentException(string m) : base(m) { } }

    public interface IComparable : IJavaObject { int CompareTo(Object o); }
    public abstract class Enum : Object, IComparable
    {
        protected Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        /// <summary>
        /// Name falls back to ToString, and Ordinal is always 0 unless a subclass overrides it, so
        /// CompareTo then gives 0 for any two constants; Java gives each constant's declared name
        /// and position.
        /// </summary>
        public virtual string Name() => ToString();
        public virtual int Ordinal() => 0;
        public int CompareTo(Object o) => Ordinal() - ((o as Enum)?.Ordinal() ?? 0);
    }

    public interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        char CharAt(int index);
        int Length();
        ICharSequence SubSequenceFormatted(int start, int end);
        string ToString();
    }
    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value ?? ""; }
        /// <summary>
        /// A string wrapped from a handle is always empty here, as nothing reads the Java side;
        /// Mono.Android's peer gives the Java string's text.
        /// </summary>
        public String(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { value = ""; }
        public char CharAt(int index) => value[index];
        public int Length() => value.Length;
        public ICharSequence SubSequenceFormatted(int start, int end) => new String(value.Substring(start, end - start));
        public IEnumerator<char> GetEnumerator() => value.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => value.GetEnumerator();
        public override string ToString() => value;
        public override bool Equals(object o) => o is String s && s.value == value;
        public override int GetHashCode() => value.GetHashCode();
        public static implicit operator String(string s) => s == null ? null : new String(s);
    }
    public sealed class Integer : Object { public readonly int Value; public Integer(int v) { Value = v; } public override string ToString() => Value.ToString(); public override bool Equals(object o) => o is Integer i && i.Value == Value; public override int GetHashCode() => Value; }
    public sealed class Long : Object { public readonly long Value; public Long(long v) { Value = v; } public override string ToString() => Value.ToString(); public override bool Equals(object o) => o is Long i && i.Value == Value; public override int GetHashCode() => Value.GetHashCode(); }
    public sealed class Boolean : Object { public readonly bool Value; public Boolean(bool v) { Value = v; } public override string ToString() => Value ? "true" : "false"; public override bool Equals(object o) => o is Boolean i && i.Value == Value; public override int GetHashCode() => Value.GetHashCode(); }
    /// <summary>
    /// Prints 1.0 as "1" here, where Java's Double.toString gives "1.0".
    /// </summary>
    public sealed class Double : Object { public readonly double Value; public Double(double v) { Value = v; } public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture); public override bool Equals(object o) => o is Double i && i.Value == Value; public override int GetHashCode() => Value.GetHashCode(); }

    public interface IRunnable : IJavaObject { void Run(); }
    public class Runnable : Object, IRunnable
    {
        readonly Action action;
        public Runnable(Action handler) { action = handler; }
        public virtual void Run() => action?.Invoke();
    }
}

namespace Java.Interop
{
    public static class TypeManager
    {
        static readonly List<KeyValuePair<string, Converter<string, Type>>> packages = new List<KeyValuePair<string, Converter<string, Type>>>();
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            for (int i = 0; i < packages.Length; i++) TypeManager.packages.Add(new KeyValuePair<string, Converter<string, Type>>(packages[i], lookups[i]));
        }
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var m in mappings) { var i = m.IndexOf(':'); if (i > 0 && m.Substring(0, i) == javaType) return m.Substring(i + 1).Replace('/', '+'); }
            return null;
        }
        public static Type GetJavaToManagedType(string javaType)
        {
            // As the runtime does at start: each loaded binding registers its Java packages.
            if (packages.Count == 0) foreach (var a in AppDomain.CurrentDomain.GetAssemblies()) a.GetType("Java.Interop.__TypeRegistrations")?.GetMethod("RegisterPackages")?.Invoke(null, null);
            foreach (var p in packages) if (javaType.StartsWith(p.Key + "/")) { var t = p.Value(javaType); if (t != null) return t; }
            return null;
        }
    }
}
