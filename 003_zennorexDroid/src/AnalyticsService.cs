/*
 * Sends Google Analytics hits for the shared analytics base class, and is registered as the
 * Xamarin.Forms dependency for it. One tracker is built per instance from the inherited
 * TrackingID. Both send hooks turn their arguments into a hit map and pass it to that tracker.
 */
using System.Collections.Generic;
using Android.App;
using zennorex.Core;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Droid.AnalyticsService))]

namespace zennorex.Droid
{
    public class AnalyticsService : AbstractAnalyticsService
    {
        private Android.Gms.Analytics.Tracker Tracker { get; set; }

        public AnalyticsService()
        {
            Android.Gms.Analytics.GoogleAnalytics analytics = Android.Gms.Analytics.GoogleAnalytics.GetInstance(Android.App.Application.Context);
            Tracker = analytics.NewTracker(TrackingID);
        }

        protected override void SendEvent(EventCategory category, string action, string label = null)
        {
            IDictionary<string, string> parameters = new Android.Gms.Analytics.HitBuilders.EventBuilder()
                .SetCategory(category.ToString())
                .SetAction(action)
                .SetLabel(label).Build();
            Tracker.Send(parameters);
        }

        protected override void SendScreenVisit(ScreenName screenName)
        {
            // The screen name is set on the tracker itself before the screen view is built, so the
            // hit carries it. The name also stays on the tracker for any later hits.
            Tracker.SetScreenName(screenName.ToString());
            IDictionary<string, string> parameters = new Android.Gms.Analytics.HitBuilders.ScreenViewBuilder().Build();
            Tracker.Send(parameters);
        }
    }
}
