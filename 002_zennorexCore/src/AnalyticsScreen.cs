/*
 * Lets a screen give its ScreenName when passed to IAnalyticsService.EnterScreen.
 */
namespace zennorex.Core
    {
    public interface AnalyticsScreen
        {
        ScreenName ScreenName { get; }
        }
    }
