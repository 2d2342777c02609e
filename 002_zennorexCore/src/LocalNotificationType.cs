/*
 * Declares kinds of local notification, with None as the first member and default.
 */
namespace zennorex.Core
{
    public enum LocalNotificationType
    {
        None,
        Moving,
        Counter,
        Garbage,
        DynamicPricingStart,
        DynamicPricingStarted
    }
}
