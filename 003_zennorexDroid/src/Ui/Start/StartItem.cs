using Android.Content;
using zennorex.Core;

namespace zennorex.Droid.Ui.Start
{
    /// <summary>
    /// One teaser page: a bundled drawable or a remote image, and what a tap does (analytics
    /// event, intent, URL).
    /// </summary>
    public class StartItem
    {
        /// <summary>
        /// An empty url opens nothing; a resource id of zero or less shows no bundled image.
        /// </summary>
        public StartItem(string url, int imageResId, EventAction eventAction, string eventLabel)
        {
            Url = url;
            ImageResId = imageResId;
            EventAction = eventAction;
            EventLabel = eventLabel;
        }

        public string Url { get; set; }
        public int ImageResId { get; set; }
        public EventAction EventAction { get; set; }
        public string EventLabel { get; set; }

        /// <summary>
        /// A remote image; when set it is shown instead of ImageResId.
        /// </summary>
        public string ImageURI { get; set; }

        /// <summary>
        /// Started on a tap before the url is opened; null for none.
        /// </summary>
        public Intent ActionIntent { get; set; }
    }
}
