/*
 * Submits a budget billing amount change from a Payment and contract, passing a token.
 */
using System.Threading.Tasks;
using zennorex.Core.Models.Disagio;

namespace zennorex.Core
    {
    public interface IChangeBudgetBillingAmountSoapService
        {
        Task<SoapResponse> ChangeBudgetBillingAmountAsync(Payment payment, DisagioContractViewModel contract, string token);
        }
    }
