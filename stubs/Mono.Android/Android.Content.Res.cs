// Stand-in for Mono.Android's Android.Content.Res (not served by any registry): resources as plain tables a host fills; assets read from a folder.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Graphics;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public static readonly Resources System = new Resources();
        /// <summary>Values by resource id: strings, colours (ARGB int), bools; identifiers by "type/name".</summary>
        public readonly Dictionary<int, string> Strings = new Dictionary<int, string>();
        public readonly Dictionary<int, int> Colors = new Dictionary<int, int>();
        public readonly Dictionary<int, bool> Bools = new Dictionary<int, bool>();
        public readonly Dictionary<string, int> Identifiers = new Dictionary<string, int>();
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
        public Configuration Configuration { get; } = new Configuration();
        static T Find<T>(Dictionary<int, T> d, int id) => d.TryGetValue(id, out var v) ? v : throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
        public virtual string GetString(int id) => Find(Strings, id);
        public virtual string GetString(int id, params Java.Lang.Object[] formatArgs) => JavaFormat(GetString(id), formatArgs);
        public virtual bool GetBoolean(int id) => Find(Bools, id);
        public virtual Color GetColor(int id) => new Color(Find(Colors, id));
        public virtual int GetIdentifier(string name, string defType, string defPackage)
        {
            var i = name.IndexOf('/');
            if (i > 0) { defType = name.Substring(0, i).Split(':')[name.Contains(":") ? 1 : 0]; name = name.Substring(i + 1); }
            return Identifiers.TryGetValue(defType + "/" + name, out var id) ? id : 0;
        }
        public Theme NewTheme() => new Theme(this);
        /// <summary>Java's String.format for %s/%d/%1$s style arguments.</summary>
        public static string JavaFormat(string format, object[] args)
        {
            if (args == null || args.Length == 0) return format;
            int next = 0;
            return global::System.Text.RegularExpressions.Regex.Replace(format, @"%(?:(\d+)\$)?[-#+ 0,(]*\d*(?:\.\d+)?([sdfx%])", m =>
            {
                if (m.Groups[2].Value == "%") return "%";
                var idx = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                return idx < args.Length ? Convert.ToString(args[idx], global::System.Globalization.CultureInfo.InvariantCulture) : m.Value;
            });
        }
        public class NotFoundException : Java.Lang.RuntimeException { public NotFoundException() { } public NotFoundException(string m) : base(m) { } }
        public class Theme : Java.Lang.Object
        {
            readonly Resources res;
            public Theme(Resources res) { this.res = res; }
            /// <summary>Theme attribute -> resource id (filled by a host from the styles).</summary>
            public readonly Dictionary<int, int> Attributes = new Dictionary<int, int>();
            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs)
            {
                if (!Attributes.TryGetValue(resid, out var v)) return false;
                outValue.ResourceId = v; outValue.Data = res.Colors.TryGetValue(v, out var c) ? c : v; return true;
            }
        }
    }

    public sealed class AssetManager : Java.Lang.Object
    {
        /// <summary>Folder the assets are read from (a host sets it; default: "Assets" next to the running program).</summary>
        public static string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets");
        public static readonly AssetManager Default = new AssetManager();
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Root, fileName.Replace('/', Path.DirectorySeparatorChar)));
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors) { States = states; Colors = colors; }
        public int[][] States { get; }
        public int[] Colors { get; }
        public int DefaultColor => Colors.Length > 0 ? Colors[Colors.Length - 1] : 0;
        public int GetColorForState(int[] stateSet, int defaultColor)
        {
            for (int i = 0; i < States.Length; i++)
            {
                bool all = true;
                foreach (var s in States[i]) if (s > 0 ? Array.IndexOf(stateSet ?? new int[0], s) < 0 : Array.IndexOf(stateSet ?? new int[0], -s) >= 0) all = false;
                if (all) return Colors[i];
            }
            return defaultColor;
        }
        public static ColorStateList ValueOf(Color color) => new ColorStateList(new[] { new int[0] }, new[] { color.ToArgb() });
    }
    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }
    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }
}
