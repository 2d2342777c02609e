// Stand-in for PCLCrypto (not served by any registry): the app imports the namespace and uses
// nothing from it; the one internal type only makes the namespace exist in the assembly.
namespace PCLCrypto
{
    internal static class Namespace { }
}
