/*
 * Serves as the budget billing entry point registered with Xamarin.Forms DependencyService, and
 * covers reading, changing and calculating a contract's prepayment. Each public call first awaits
 * an OAuth access token from IAuthenticatorService. It then resolves the matching SOAP service
 * from DependencyService at that moment and passes the token along with the request. Read results
 * are mapped from the SOAP shape into BudgetBillingAmount, while change and calculate results are
 * returned exactly as the SOAP layer gives them.
 */
using System.Threading.Tasks;
using zennorex.Core.Models.Disagio;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.BudgetBillingAmountService))]

namespace zennorex.Core
{
    public class BudgetBillingAmountService : IBudgetBillingAmountService
    {
		public async Task<BudgetBillingAmount> GetBudgetBillingAmountAsync(string contractId)
        {
			return await GetBudgetBillingAmountForCurrentCustomerAsync(contractId);
        }
		
		/// <summary>
		/// Submits a changed prepayment amount, built from the payment view model.
		/// </summary>
		public async Task<SoapResponse> ChangeBudgetBillingAmountForCurrentCustomerAsync(PaymentViewModel paymentViewModel, DisagioContractViewModel contractViewModel)
		{
			IAuthenticatorService authenticatorService = DependencyService.Get<IAuthenticatorService>();
			var accessToken = await authenticatorService.GetOAuthAccessTokenAsync();

            // Passing NewAmount as the second argument makes Payment.FromPaymentViewModel keep the
            // old Amount when NewAmount is zero. For example, Amount 50 with NewAmount 0 submits
            // 50, and NewAmount 45.50 submits 45.50.
            return await GetChangeBudgetBillingAmountSoapService().ChangeBudgetBillingAmountAsync(Payment.FromPaymentViewModel(paymentViewModel, paymentViewModel.NewAmount), contractViewModel, accessToken);
		}

        public async Task<CalculateBudgetBillingAmountResponse> CalculateBudgetBillingAmountAsync(DisagioContractViewModel contractViewModel)
        {
            IAuthenticatorService authenticatorService = DependencyService.Get<IAuthenticatorService>();
            var accessToken = await authenticatorService.GetOAuthAccessTokenAsync();

            return await GetCalculateBudgetBillingAmountSoapService().CalculateBudgetBillingAmount(contractViewModel, accessToken);
        }

		private async Task<BudgetBillingAmount> GetBudgetBillingAmountForCurrentCustomerAsync(string contractId)
		{
			IAuthenticatorService authenticatorService = DependencyService.Get<IAuthenticatorService>();
			var accessToken = await authenticatorService.GetOAuthAccessTokenAsync();

			// The contract id and token go straight to the SOAP read, and the raw SOAP object is
			// converted into the app model before returning.
			SoapBudgetBillingAmount budgetBillingAmount = await GetBudgetBillingAmountSoapService().ReadBudgetBillingAmount(contractId, accessToken);

			return BudgetBillingAmount.FromSoapBudgetBillingAmount (budgetBillingAmount);
		}

		private IReadBudgetBillingAmountSoapService GetBudgetBillingAmountSoapService()
		{
			return DependencyService.Get<IReadBudgetBillingAmountSoapService>();
		}

		private IChangeBudgetBillingAmountSoapService GetChangeBudgetBillingAmountSoapService()
		{
			return DependencyService.Get<IChangeBudgetBillingAmountSoapService>();
		}

        private ICalculateBudgetBillingAmountSoapService GetCalculateBudgetBillingAmountSoapService()
        {
            return DependencyService.Get<ICalculateBudgetBillingAmountSoapService>();
        }

    }
}
