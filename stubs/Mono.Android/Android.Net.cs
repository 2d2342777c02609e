// Stand-in for Mono.Android's Android.Net (not served by any registry): parsed URIs and a connectivity answer.
using System;

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        public int DescribeContents() => 0;
        public static Uri Parse(string uriString) => new StringUri(uriString ?? throw new ArgumentNullException(nameof(uriString)));
        /// <summary>
        /// Joins the parts as given, where Android's fromParts encodes them.
        /// </summary>
        public static Uri FromParts(string scheme, string ssp, string fragment) => Parse(scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));
        public abstract string Scheme { get; }
        public abstract string Host { get; }
        public abstract string Path { get; }
        public abstract string Query { get; }
        public abstract string Fragment { get; }
        public override bool Equals(object o) => o is Uri u && u.ToString() == ToString();
        public override int GetHashCode() => ToString().GetHashCode();
        /// <summary>
        /// Parts are cut from the raw text and never percent-decoded, unlike Android's Uri, whose
        /// Path, Query and Fragment are decoded.
        /// </summary>
        sealed class StringUri : Uri
        {
            readonly string s;
            public StringUri(string s) { this.s = s; }
            int Colon => s.IndexOf(':') is int i && i > 0 && s.IndexOfAny(new[] { '/', '?', '#' }) is int j && (j < 0 || i < j) ? i : -1;
            string AfterScheme => Colon < 0 ? s : s.Substring(Colon + 1);
            string NoFrag => AfterScheme.Split('#')[0];
            public override string Scheme => Colon < 0 ? null : s.Substring(0, Colon);
            public override string Fragment => AfterScheme.Contains("#") ? AfterScheme.Substring(AfterScheme.IndexOf('#') + 1) : null;
            public override string Query => NoFrag.Contains("?") ? NoFrag.Substring(NoFrag.IndexOf('?') + 1) : null;
            string Hier => NoFrag.Split('?')[0];
            public override string Host => Hier.StartsWith("//") ? Hier.Substring(2).Split('/')[0].Split('@')[Hier.Contains("@") ? 1 : 0].Split(':')[0] : null;
            public override string Path => Hier.StartsWith("//") ? (Hier.IndexOf('/', 2) is int p && p >= 0 ? Hier.Substring(p) : "") : Hier;
            public override string ToString() => s;
        }
    }
    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected { get; set; } = true;
    }
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>What the network looks like to the app (null: no network).</summary>
        public NetworkInfo ActiveNetworkInfo { get; set; } = new NetworkInfo();
    }
}
