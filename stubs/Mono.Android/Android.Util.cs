// Stand-in for Mono.Android's Android.Util (not served by any registry): attribute sets, metrics, logging.
using System;
using System.Collections.Generic;

namespace Android.Util
{
    /// <summary>The attributes of a view element in a layout (name without namespace prefix -> value).</summary>
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespace_, string name);
    }
    public class AttributeSet : Java.Lang.Object, IAttributeSet
    {
        public readonly List<KeyValuePair<string, string>> Items = new List<KeyValuePair<string, string>>();
        public int AttributeCount => Items.Count;
        public string GetAttributeName(int index) => Items[index].Key;
        public string GetAttributeValue(int index) => Items[index].Value;
        /// <summary>
        /// The namespace is ignored here and the first attribute of that name is returned; Android
        /// also matches the namespace.
        /// </summary>
        public string GetAttributeValue(string namespace_, string name) { foreach (var kv in Items) if (kv.Key == name) return kv.Value; return null; }
    }
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Fixed values here; on Android a context's metrics describe the actual screen.
        /// </summary>
        public float Density { get; set; } = 2f;
        public float ScaledDensity { get; set; } = 2f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
    }
    public class TypedValue : Java.Lang.Object
    {
        public int ResourceId { get; set; }
        public int Data { get; set; }
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            return unit == ComplexUnitType.Dip ? value * metrics.Density : unit == ComplexUnitType.Sp ? value * metrics.ScaledDensity : value;
        }
    }
    public static class Log
    {
        public static readonly List<string> Lines = new List<string>();
        static int Write(string level, string tag, string msg) { lock (Lines) Lines.Add(level + "/" + tag + ": " + msg); return 0; }
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);
    }
}
