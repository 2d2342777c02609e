/*
 * Declares two named constants as an enum, with no explicit values.
 */
namespace zennorex.Core.Common {
    public enum MessagingConstants {
        CustomerDataUpdated,
        DisagioRecalculated
    }
}
