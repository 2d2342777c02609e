/*
 * Loads SOAP contract items asynchronously, passing the given token string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace zennorex.Core
    {
    public interface IContractsSoapService
        {
        Task<List<SoapContractItem>> LoadContractsAsync(string Token);
        }
    }
