/*
 * Declares four message kinds, with no explicit values.
 */
namespace zennorex.Core
{
   public enum MessageType
    {
        LockedScreenRetry,
        LockedScreenSupport,
        ErrorBox,
        SuccessBox
    }
}
