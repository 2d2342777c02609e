/*
 * Reminder interval choices: none, or one, three or six months.
 */
namespace zennorex.Core
    {
    public enum CounterReminderType
        {
        None,
        OneMonth,
        ThreeMonth,
        SixMonth
        }
    }
