/*
 * Categories for analytics events: button, webviews, teasers, and process success, error or
 * cancel.
 */
namespace zennorex.Core
    {
    public enum EventCategory
        {
        Button,
        Webview_Events,
        Webview_Ausflugsziele,
        Webview_Nachrichten,
        ProcessSuccess,
        ProcessError,
        ProcessCancel,
        Teaser
        }
    }
