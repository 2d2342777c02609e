using System.Collections.Generic;
using Android.Text;
using Org.Xml.Sax;

namespace zennorex.Droid.Util
{
    /// <summary>
    /// Renders the lists that Html.FromHtml skips: each &lt;li&gt; starts a new line, indented by
    /// its nesting depth, with "1. ", "2. " in an &lt;ol&gt; and a bullet in a &lt;ul&gt;.
    /// </summary>
    public class HtmlTagHandler : Java.Lang.Object, Html.ITagHandler
    {
        /// <summary>
        /// One entry per open list: the number of items so far, or -1 for an unordered list.
        /// </summary>
        readonly Stack<int> lists = new Stack<int>();

        public void HandleTag(bool opening, string tag, IEditable output, IXMLReader xmlReader)
        {
            var name = tag.ToLowerInvariant();
            switch (name)
            {
                case "ul":
                case "ol":
                    if (opening)
                    {
                        lists.Push(name == "ol" ? 0 : -1);
                    }
                    else if (lists.Count > 0)
                    {
                        lists.Pop();
                        // The text after the outermost list starts on its own line.
                        if (lists.Count == 0)
                        {
                            NewLine(output);
                        }
                    }
                    break;
                case "li":
                    if (opening)
                    {
                        NewLine(output);
                        var depth = lists.Count;
                        var marker = "• ";
                        if (depth > 0 && lists.Peek() >= 0)
                        {
                            var number = lists.Pop() + 1;
                            lists.Push(number);
                            marker = number + ". ";
                        }
                        output.Append(new string(' ', 4 * System.Math.Max(depth - 1, 0)) + marker);
                    }
                    break;
            }
        }

        static void NewLine(IEditable output)
        {
            if (output.Length() > 0 && output.CharAt(output.Length() - 1) != '\n')
            {
                output.Append("\n");
            }
        }
    }
}
