/*
 * Garbage kinds with fixed values, where Unknown = 0 is the default.
 */
namespace zennorex.Core.Model.Garbage {
    public enum GarbageType {
        Unknown = 0,

        Biowaste = 1,

        Yellowsack = 2,

        Paperwaste = 3,

        Residualwaste = 4,

        SummerBiowaste = 5,

    }
}
