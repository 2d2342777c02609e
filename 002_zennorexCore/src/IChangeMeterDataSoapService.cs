using System.Threading.Tasks;

namespace zennorex.Core
    {
    /// <summary>
    /// Interface for the soap service for changing meter data.
    /// </summary>
    public interface IChangeMeterDataSoapService
        {
        /// <summary>
        /// Method for changing the meter data.
        /// </summary>
        /// <param name="token"> An OAuth token for authorizing the requested data of the given user. </param>
        Task<SoapResponse> ChangeMeterData(IContractViewModel contractViewModel, string token);
        }

    }
