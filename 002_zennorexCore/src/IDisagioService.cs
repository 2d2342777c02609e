/*
 * Builds the Disagio view model and changes or calculates a contract's budget billing amount, each
 * giving its outcome as ServiceResult<bool>.
 */
using System.Threading.Tasks;
using zennorex.Core.Models.Disagio;

namespace zennorex.Core
    {
    public interface IDisagioService
        {
        Task<DisagioViewModel> CreateDisagioViewModel();

        Task<ServiceResult<bool>> ChangeBudgetBillingAmountAsync(DisagioContractViewModel contractViewModel);

        Task<ServiceResult<bool>> CalculateBudgetBillingAmountAsync(DisagioContractViewModel contractViewModel);
        }
    }
