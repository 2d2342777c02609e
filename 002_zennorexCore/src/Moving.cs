/*
 * Both enums list Item0, H and N in order, so values match.
 */
namespace zennorex.Core
{
    public enum RegisterType {
        Item0,
        H,
        N
    }

    public enum SoapRegisterRegisterType {
        Item0,
        H,
        N
    }
}
