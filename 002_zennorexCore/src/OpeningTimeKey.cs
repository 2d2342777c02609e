/*
 * Opening-time keys: single weekdays plus MondayFriday and MondaySaturday ranges, with None first.
 */
namespace zennorex.Core
{
    public enum OpeningTimeKey
    {
        None,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        MondayFriday,
        MondaySaturday,
    }
}
