/*
 * Contract for analytics reporting: screen entries, button clicks, teaser events, and process
 * outcomes as success, failure with an error text, or cancel.
 */
namespace zennorex.Core
    {
    public interface IAnalyticsService
        {
        /// <summary>
        /// Tracking ID used for analytics.
        /// </summary>
        string TrackingID { get; }

        void EnterScreen(AnalyticsScreen screen);
        void SendButtonEvent(ButtonName evnt, ScreenName clickedFrom);
        void SendProcessSuccess(ProcessAction evnt);
        void SendProcessFailure(ProcessAction evnt, string error);
        void SendProcessCancel(ProcessAction evnt);
        /// <summary>
        /// These overloads let the button be given as an enum or as a free string, each with a
        /// label.
        /// </summary>
        void SendButtonEvent(ButtonName evnt, string label);
        void SendButtonEvent(string buttonName, string label);
        void SendTeaserEvent(EventAction action, string label);
        }
    }
