/*
 * Loads a single SOAP customer item asynchronously, passing the given token.
 */
using System.Threading.Tasks;

namespace zennorex.Core
    {
    public interface ICustomerSoapService
        {
        Task<SoapCustomerItem> LoadCustomerAsync(string Token);
        }
    }
