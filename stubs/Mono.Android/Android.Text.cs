// Stand-in for Mono.Android's Android.Text (+ .Method, .Format) (not served by any registry): plain spanned text; HTML reduced to its text with links kept.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Android.Runtime;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4, NumberFlagSigned = 4096, NumberFlagDecimal = 8192,
        TextVariationEmailAddress = 32, TextVariationPassword = 128, TextVariationVisiblePassword = 144, TextFlagCapSentences = 16384, TextFlagNoSuggestions = 524288, NumberVariationPassword = 16
    }
    public interface ISpanned : Java.Lang.ICharSequence { }
    public interface IEditable : ISpanned { void Append(string text); }
    /// <summary>Text with its link targets (from &lt;a href&gt;), as Html.FromHtml leaves it.</summary>
    public class SpannedString : Java.Lang.Object, IEditable
    {
        string text;
        public SpannedString(string text) { this.text = text ?? ""; }
        public void Append(string more) => text += more;
        public SpannedString(Java.Lang.ICharSequence source) : this(source?.ToString()) { }
        public readonly List<KeyValuePair<string, string>> Links = new List<KeyValuePair<string, string>>();
        public char CharAt(int index) => text[index];
        public int Length() => text.Length;
        public Java.Lang.ICharSequence SubSequenceFormatted(int start, int end) => new SpannedString(text.Substring(start, end - start));
        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => text.GetEnumerator();
        public override string ToString() => text;
    }
    public static class Html
    {
        public interface IImageGetter : IJavaObject { Android.Graphics.Drawables.Drawable GetDrawable(string source); }
        public interface ITagHandler : IJavaObject { void HandleTag(bool opening, string tag, IEditable output, Org.Xml.Sax.IXMLReader xmlReader); }
        public static ISpanned FromHtml(string source) => FromHtml(source, null, null);
        /// <summary>Line breaks for br and p; other tags the framework does not know go to the tag handler, in order.</summary>
        public static ISpanned FromHtml(string source, IImageGetter imageGetter, ITagHandler tagHandler)
        {
            source = Regex.Replace(source ?? "", "\\s+", " ");
            var output = new SpannedString("");
            foreach (Match m in Regex.Matches(source, "<a\\s[^>]*href\\s*=\\s*[\"']([^\"']*)[\"'][^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                output.Links.Add(new KeyValuePair<string, string>(Strip(m.Groups[2].Value), m.Groups[1].Value));
            var known = new HashSet<string> { "a", "b", "i", "u", "em", "strong", "span", "font", "div", "small", "big", "sub", "sup", "html", "body" };
            var last = 0;
            foreach (Match m in Regex.Matches(source, "<(/?)([a-zA-Z0-9]+)[^>]*>"))
            {
                output.Append(System.Net.WebUtility.HtmlDecode(source.Substring(last, m.Index - last)));
                last = m.Index + m.Length;
                var tag = m.Groups[2].Value.ToLowerInvariant();
                var opening = m.Groups[1].Value.Length == 0;
                if (tag == "br") output.Append("\n");
                else if (tag == "p") { if (output.Length() > 0 && !output.ToString().EndsWith("\n\n")) output.Append(output.ToString().EndsWith("\n") ? "\n" : "\n\n"); }
                else if (!known.Contains(tag)) tagHandler?.HandleTag(opening, tag, output, null);
            }
            output.Append(System.Net.WebUtility.HtmlDecode(source.Substring(last)));
            return output;
        }
        static string Strip(string html) => System.Net.WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]+>", ""));
    }
    public static class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
        public static bool IsEmpty(Java.Lang.ICharSequence str) => str == null || str.Length() == 0;
    }
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : IJavaObject { }
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod { public static readonly LinkMovementMethod Instance = new LinkMovementMethod(); }
}

namespace Android.Text.Format
{
    public static class DateFormat
    {
        /// <summary>
        /// Always true in this stub, whatever the context; on Android the answer follows the
        /// device's 12- or 24-hour time setting.
        /// </summary>
        public static bool Is24HourFormat(Android.Content.Context context) => true;
    }
}

namespace Org.Xml.Sax
{
    public interface IXMLReader : IJavaObject { }
}
