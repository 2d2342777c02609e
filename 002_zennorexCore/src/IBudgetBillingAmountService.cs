/*
 * Contract for budget billing amounts: read one by contract id, calculate an amount for a Disagio
 * contract, and change it for the current customer.
 */
using System.Threading.Tasks;
using zennorex.Core.Models.Disagio;

namespace zennorex.Core
    {
    public interface IBudgetBillingAmountService
        {
        Task<BudgetBillingAmount> GetBudgetBillingAmountAsync(string contractId);
        Task<SoapResponse> ChangeBudgetBillingAmountForCurrentCustomerAsync(PaymentViewModel paymentViewModel, DisagioContractViewModel contractViewModel);
        Task<CalculateBudgetBillingAmountResponse> CalculateBudgetBillingAmountAsync(DisagioContractViewModel contractViewModel);
        }
    }
