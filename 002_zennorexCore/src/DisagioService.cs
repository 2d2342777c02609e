/*
 * Builds the disagio screen model, then submits or recalculates budget billing amounts.
 * CreateDisagioViewModel loads contracts through the base class and then fills each contract's
 * payments and meter data in turn, with one awaited service call per contract.
 * ChangeBudgetBillingAmountAsync sends only edited payments. CalculateBudgetBillingAmountAsync
 * writes server-proposed amounts back into the same payment objects, so the two methods share
 * state through the contract view model's Payments list. Service failures become ServiceResult
 * values through the shared error code mapper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using zennorex.Core.Models.Disagio;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.DisagioService))]

namespace zennorex.Core
{
	public class DisagioService : ReadContractsAsyncService, IDisagioService
	{
		public async Task<DisagioViewModel> CreateDisagioViewModel()
		{
			var dataModel = new DisagioViewModel();

			await InitContractsForDisagioViewModel(dataModel);

			return dataModel;
		}

		/// <summary>
		/// Selects the first contract when any exist; an empty list leaves SelectedContract unset.
		/// Payments are loaded for all contracts before any meter data is loaded.
		/// </summary>
		async Task InitContractsForDisagioViewModel(DisagioViewModel disagioViewModel)
		{
			var contracts = await LoadContractsAsync();
			var contractViewModels = contracts.Select(contract => zennorex.Core.Models.Disagio.DisagioContractViewModel.FromContract(contract)).ToList();

			disagioViewModel.Contracts = contractViewModels;
			if (disagioViewModel.Contracts.Count > 0)
			{
				disagioViewModel.SelectedContract = disagioViewModel.Contracts[0];
			}

			await InitPayments(disagioViewModel.Contracts);
			await InitMeterData(disagioViewModel.Contracts);
		}

		async Task InitPayments(List<zennorex.Core.Models.Disagio.DisagioContractViewModel> cvms)
		{
			foreach (var viewModel in cvms)
			{
				viewModel.Payments = await GetPaymentsAsync(viewModel.Contract_Id);
			}
		}

		/// <summary>
		/// Builds meter view models for each contract and gives every register a back reference to
		/// its meter, which RegisterViewModel.RegisterText reads for the title and device number.
		/// </summary>
		async Task InitMeterData(List<zennorex.Core.Models.Disagio.DisagioContractViewModel> cvms)
		{
			foreach (var dataModel in cvms)
			{
				var meter = await LoadMeterAsync(dataModel.Contract_Id);
				dataModel.MeterData = new List<MeterDataViewModel> ();
				foreach (MeterData meterData in meter.MeterData)
				{
					var meterDataViewModel = Core.MeterDataViewModel.FromMeterData(meterData);
					var registers = meterData.Registers.Select(register => RegisterViewModel.FromRegister(register)).ToList();
					foreach (var register in registers)
					{
						register.MeterDataViewModel = meterDataViewModel;
					}
					meterDataViewModel.Registers = registers;
					dataModel.MeterData.Add (meterDataViewModel);
				}
			}
		}

		/// <summary>
		/// Drops Grundpreis entries and seeds NewAmount with the current Amount, so a payment
		/// counts as changed only after NewAmount is edited.
		/// </summary>
		async Task<List<PaymentViewModel>> GetPaymentsAsync(string contractId)
		{
			var service = DependencyService.Get<IBudgetBillingAmountService>();
			var budgetBillingAmount = await service.GetBudgetBillingAmountAsync(contractId);
			var newPayments = new List<PaymentViewModel>();
			foreach (var payment in budgetBillingAmount.Payments)
			{
				if(payment.Consumption_Type != PaymentsConsumptionType.Grundpreis) {
					newPayments.Add(new PaymentViewModel
					{
						Amount = payment.Amount,
						Editable = payment.Editable,
						ConsumptionDescription = payment.Consumption_Descr,
						ConsumptionType = payment.Consumption_Type,
						Currency = payment.Curreny,
						NewAmount = payment.Amount
					});
				}
			}

			return newPayments;
		}

		/// <summary>
		/// Submits only payments whose NewAmount differs from Amount, so unchanged ones cost no
		/// service call. Each error response appends a line to message and overwrites errorCode, so
		/// only the last error's code reaches the mapper. Example: with three payments, two of them
		/// edited and one failing with E38, the call is ResultFromErrorCode("E38", 1, 3), because
		/// payments counts every payment, edited or not.
		/// </summary>
		public async Task<ServiceResult<bool>> ChangeBudgetBillingAmountAsync(zennorex.Core.Models.Disagio.DisagioContractViewModel contractViewModel)
		{
			var message = "";
			string errorCode = "";
			int payments = contractViewModel.Payments.Count;
			int errors = 0;
			foreach (var vm in contractViewModel.Payments)
			{
				if (vm.Amount != vm.NewAmount)
				{
					SoapResponse response = await ChangeBudgetBillingAmountForPaymentAsync(contractViewModel, vm);
					if (response.Status == SoapResponse.StatusResponseStatus.E)
					{
						errorCode = response.Code;
						errors++;
						if(message.Length > 0) {
							message += "\n";
						}
						message += string.Format(zennorex.Core.Resources.DisagioResources.SubmitErrorMessage, vm.ConsumptionDescription, response.Text);
					}
				}
			}

			// Success means no error text was collected, so a run with no edited payments also
			// succeeds.
			var success = string.IsNullOrEmpty(message);
			ModalMessage modalMessage = new ModalMessage();
			if(success) {
				modalMessage.MessageType = MessageType.SuccessBox;
				modalMessage.HeadlineText = zennorex.Core.Resources.DisagioResources.SubmitSuccessHeader;
				modalMessage.MessageText = zennorex.Core.Resources.DisagioResources.SubmitSuccessBody;
			}
			else {
				if (errorCode == "E38")
				{
					return errorCodeMapper.ResultFromErrorCode(errorCode, errors, payments);
				}
				else
				{
					return errorCodeMapper.ResultFromErrorCode(errorCode);
				}
			}

			return new ServiceResult<bool>(success, modalMessage);
		}

		async Task<SoapResponse> ChangeBudgetBillingAmountForPaymentAsync(DisagioContractViewModel contractViewModel, PaymentViewModel paymentViewModel)
		{
			var service = DependencyService.Get<IBudgetBillingAmountService>();
			return await service.ChangeBudgetBillingAmountForCurrentCustomerAsync(paymentViewModel, contractViewModel);
		}

		ErrorCodeMapper<bool> errorCodeMapper = new ErrorCodeMapper<bool>();

		public async Task<ServiceResult<bool>> CalculateBudgetBillingAmountAsync(zennorex.Core.Models.Disagio.DisagioContractViewModel contractViewModel)
		{
			var service = DependencyService.Get<IBudgetBillingAmountService>();
			var result = await service.CalculateBudgetBillingAmountAsync(contractViewModel);
			if (result != null)
			{
				if (result.Status == SoapResponse.StatusResponseStatus.S)
				{
					foreach (var advPayment in result.AdvpayAmount)
					{
						// Matches each proposed amount to the first payment of the corresponding
						// type. A proposal of zero or less, or one with no matching payment,
						// leaves NewAmount unchanged.
						var payment = contractViewModel.Payments.Find(p => CompareConsumptionTypes(advPayment.Consumption_Type, p.ConsumptionType));
						if (payment != null && advPayment.Amount_New > 0)
						{
							payment.NewAmount = advPayment.Amount_New;
						}
					}
					contractViewModel.ChangeReason = zennorex.Core.Resources.DisagioResources.CalculatedDisagio;
					return new ServiceResult<bool>(true);
				}
				else {
					return errorCodeMapper.ResultFromErrorCode(result.Code);
				}
			}
			// A null response, unlike an error status, maps to the general disagio error message.
			return new ServiceResult<bool>(false, ModalMessages.Disagio.GeneralError);
		}

		/// <summary>
		/// Pairs G with Gas, W with Wasser, and the default values of the two enums with each
		/// other; every other pair fails to match.
		/// </summary>
		bool CompareConsumptionTypes(AdvpayAmountConsumptionType adv, PaymentsConsumptionType pay)
		{
			return
				(adv == default(AdvpayAmountConsumptionType) && pay == default(PaymentsConsumptionType)) ||
				(adv == AdvpayAmountConsumptionType.G && pay == PaymentsConsumptionType.Gas) ||
				(adv == AdvpayAmountConsumptionType.W && pay == PaymentsConsumptionType.Wasser);
		}
	}
}
