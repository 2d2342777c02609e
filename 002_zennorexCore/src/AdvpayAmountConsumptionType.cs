/*
 * Lists advance payment consumption kinds as three lettered members plus None.
 */
namespace zennorex.Core
    {
    public enum AdvpayAmountConsumptionType
        {
        E,
        G,
        W,
        None
        }
    }
