/*
 * Defines the analytics calls the app makes: every public method turns a screen visit, button
 * press, process outcome or teaser action into a category, action and label, and hands it to the
 * two abstract send methods that a subclass implements. Button and process enums become their
 * ToString names. The tracking id always comes from AnalyticsResources.ProductionID.
 */
using zennorex.Core.Resources;

namespace zennorex.Core
{
    public abstract class AbstractAnalyticsService : IAnalyticsService
	{
		protected AbstractAnalyticsService()
		{
		}

        /// <summary>
        /// Subclasses deliver the event; label is optional and defaults to null, which the success
        /// and cancel calls rely on.
        /// </summary>
        protected abstract void SendEvent(EventCategory category, string action, string label = null);
        protected abstract void SendScreenVisit(ScreenName screenName);

        public string TrackingID {
            get {
                return AnalyticsResources.ProductionID;
            }
        }

        public void EnterScreen(AnalyticsScreen screen)
        {
            // Splash page visits are never reported; every other screen is passed on by name.
            if (screen.ScreenName != ScreenName.SplashPage)
            {
                SendScreenVisit(screen.ScreenName);
            }
        }

        public void SendButtonEvent(ButtonName evnt, ScreenName label)
        {
            SendEvent(EventCategory.Button, evnt.ToString(), label.ToString());
        }

        public void SendProcessSuccess(ProcessAction evnt)
        {
            SendEvent(EventCategory.ProcessSuccess, evnt.ToString(), null);
        }

        public void SendProcessFailure(ProcessAction evnt, string error)
        {
            // The error text becomes the label, so failures with different messages are reported
            // as different labels.
            SendEvent(EventCategory.ProcessError, evnt.ToString(), error);
        }

        public void SendProcessCancel(ProcessAction evnt)
        {
            SendEvent(EventCategory.ProcessCancel, evnt.ToString());
        }

        public void SendButtonEvent(ButtonName evnt, string label)
        {
            SendEvent(EventCategory.Button, evnt.ToString(), label);
        }

        /// <summary>
        /// Takes a free-form button name for buttons that have no ButtonName value.
        /// </summary>
        public void SendButtonEvent(string buttonName, string label)
        {
            SendEvent(EventCategory.Button, buttonName, label);
        }

        public void SendTeaserEvent(EventAction action, string label)
        {
            SendEvent(EventCategory.Teaser, action.ToString(), label);
        }
	}
}
