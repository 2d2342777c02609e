using System.Threading.Tasks;

namespace zennorex.Core
    {
    /// <summary>
    /// Interface for the soap service for changing customer data.
    /// </summary>
    public interface IChangeCustomerDataSoapService
        {
        /// <summary>
        /// Token is the OAuth access token of the signed-in user.
        /// </summary>
        Task<SoapResponse> ChangeCustomerDataAsync(CustomerChangeRequest customerChangeRequest, string token);
        }
    }
