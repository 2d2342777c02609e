/*
 * Declares a signer that signs bytes with a key and checks a signature against them.
 */
using System.Runtime.InteropServices.WindowsRuntime;



namespace zennorex.Core
{
    public interface IJwsSigner
    {
        /// <summary>
        /// ReadOnlyArray marks the array as input-only for Windows Runtime interop.
        /// </summary>
        byte[] Sign([ReadOnlyArray] byte[] securedInput, object key);
        bool Verify([ReadOnlyArray] byte[] signature, [ReadOnlyArray] byte[] securedInput, object key);
        string Name { get; }

    }
}
