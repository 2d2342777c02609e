/*
 * Declares one async load whose result is typed only as object.
 */
using System.Net.Http;

namespace zennorex.Core
{
    public interface IImpressumService
    {
        System.Threading.Tasks.Task<object> LoadImpressumAsync();
    }
}
