/*
 * Names the three consumption kinds: Strom, Gas and Wasser.
 */
namespace zennorex.Core
    {
    public enum ConsumptionType
        {
        Strom,
        Gas,
        Wasser
        }
    }
