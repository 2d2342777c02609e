/*
 * Loads the current customer's contracts over SOAP and builds contract view models, with their
 * meter readings, for the counter screen. Contracts are fetched only when a locally stored
 * customer exists, and only contracts whose Meter flag is set are kept.
 * InitContractsForCounterDataModel fills the model's contract list and selects the first contract.
 * It then calls InitMeterData, which loads meters for one contract after another through
 * LoadMeterAsync from the ReadContractsAsyncService base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Auth;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.ContractsService))]

namespace zennorex.Core
{
    public class ContractsService : ReadContractsAsyncService, IContractsService
    {
        public async Task<List<Contract>> LoadContractsDataAsync()
        {
            return await GetContractsForCurrentCustomerAsync();
        }

        private async Task<List<Contract>> GetContractsForCurrentCustomerAsync()
        {
            IAuthenticatorService authenticatorService = DependencyService.Get<IAuthenticatorService>();
            var accessToken = await authenticatorService.GetOAuthAccessTokenAsync();

            ICustomerService customerService = DependencyService.Get<ICustomerService>();
            Customer customer = customerService.GetAvailableCustomer();

            // Without a stored customer no SOAP call is made and an empty list is returned, so
            // callers that Select over the result still work.
            if (customer != null)
            {
                List<SoapContractItem> items = await GetContractsSoapService().LoadContractsAsync(accessToken);
                IEnumerable<Contract> contracts = items.Select(c => Contract.FromSoapContractItem(c));

                return GetContractsWithMeters(contracts.ToList());
            }

            return new List<Contract>();
        }

        private List<Contract> GetContractsWithMeters(List<Contract> items)
        {
            if (items != null)
            {
                return items.Where(c => c.Meter).ToList();
            } 
            return null;
        }

        public Contract GetContractForContractNumber(string ContractNumber, MovingDataModel MovingDataModel)
        {
            // FindAll returns an empty list when nothing matches, so FirstOrDefault then yields
            // null. When ids are duplicated, the first match in list order wins.
            List<Contract> contracts = MovingDataModel.contracts.FindAll(x => ContractNumber == x.Contract_ID);

            if (contracts != null)
            {
                return contracts.FirstOrDefault();
            }

            return null;
        }

		public async Task InitContractsForCounterDataModel (CounterDataModel counterDataModel)
		{
			var contracts = await LoadContractsDataAsync();
			var contractViewModels = contracts.Select( c => ContractViewModel.FromContract(c)).ToList();
			counterDataModel.Contracts = contractViewModels;
			// With no contracts, SelectedContractId keeps whatever value the model already had.
			if (counterDataModel.Contracts.Count > 0)
			{
				counterDataModel.SelectedContractId = counterDataModel.Contracts [0].Contract_Id;
			}
			await InitMeterData(counterDataModel.Contracts);
		}

		public async Task InitMeterData(List<ContractViewModel> cvms)
		{
			foreach (var dataModel in cvms)
			{
				// Each await finishes before the next contract starts, so three contracts mean
				// three back-to-back meter requests. MeterData is replaced rather than appended,
				// so calling this again rebuilds the list.
				var meter = await LoadMeterAsync(dataModel.Contract_Id);
				dataModel.MeterData = new List<MeterDataViewModel>();
				foreach (var meterData in meter.MeterData)
				{
					var meterDataViewModel = MeterDataViewModel.FromMeterData(meterData);
					var registers = meterData.Registers.Select(register => RegisterViewModel.FromRegister(register)).ToList();
					meterDataViewModel.Registers = registers;
					dataModel.MeterData.Add(meterDataViewModel);
				}
			}
		}

		private IContractsSoapService GetContractsSoapService()
		{
			return DependencyService.Get<IContractsSoapService>();
		}

    }
}
