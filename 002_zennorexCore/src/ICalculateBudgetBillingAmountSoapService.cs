/*
 * Requests a budget billing amount calculation for a contract, passing an access token.
 */
using System.Threading.Tasks;
using zennorex.Core.Models.Disagio;

namespace zennorex.Core
    {
    public interface ICalculateBudgetBillingAmountSoapService
        {
        Task<CalculateBudgetBillingAmountResponse> CalculateBudgetBillingAmount(DisagioContractViewModel contract, string accessToken);
        }
    }
