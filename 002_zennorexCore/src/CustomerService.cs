/*
 * Manages the customer record. It fetches the customer over SOAP with an OAuth token, stores it
 * through ICustomerDao, and then serves reads and deletes from that local store. It also submits
 * customer data changes, and builds the counter data model by loading it from its DAO and handing
 * it to IContractsService, which fills in contracts and meters.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.CustomerService))]

namespace zennorex.Core
{
    public class CustomerService : ICustomerService
    {

		/// <summary>
		/// This DAO is resolved once, when the service is constructed, while every other dependency
		/// here is looked up on each call.
		/// </summary>
		private ICounterDataModelDao counterDataModelDao = DependencyService.Get<ICounterDataModelDao>();

        public async Task<Customer> GetCustomerAsync ()
		{
			IAuthenticatorService authenticatorService = DependencyService.Get<IAuthenticatorService>();
            var accessToken = await authenticatorService.GetOAuthAccessTokenAsync();
			
			var item = await GetCustomerSoapService().LoadCustomerAsync(accessToken);

			if (item != null)
			{
        		var customerDao = DependencyService.Get<ICustomerDao>();
				customerDao.saveOrUpdateCustomer(item);
			}

			// The result comes from the local store, so when the SOAP call yields null the
			// previously saved customer, or none, is returned.
			return GetAvailableCustomer ();
		}
        public async Task<CounterDataModel> GetCounterDataModel()
        {
            var counterDataModel = counterDataModelDao.GetCounterDataModel();
			var contractsService = DependencyService.Get<IContractsService>();
			await contractsService.InitContractsForCounterDataModel(counterDataModel);
            return counterDataModel;
        }

		public Customer GetAvailableCustomer(string CustomerId)
		{
			var customerDao = DependencyService.Get<ICustomerDao>();
			return customerDao.getCustomerForCustomerId(CustomerId);
		}

        public Customer GetAvailableCustomer()
        {
            var customerDao = DependencyService.Get<ICustomerDao>();
            return customerDao.GetAvailableCustomer();
        }

        public async Task<ServiceResult<bool>> ChangeCustomer(CustomerChangeRequest customerChangeRequest)
        {
            IAuthenticatorService authenticatorService = DependencyService.Get<IAuthenticatorService>();
            var accessToken = await authenticatorService.GetOAuthAccessTokenAsync();

			IChangeCustomerDataSoapService customerService = DependencyService.Get<IChangeCustomerDataSoapService>();

			var response = await customerService.ChangeCustomerDataAsync (customerChangeRequest, accessToken);

			// Only status S counts as success. Any other status is turned into a failed
			// ServiceResult by ErrorCodeMapper from the SOAP response's code.
			var success = response.Status == SoapResponse.StatusResponseStatus.S;
			return success ? new ServiceResult<bool> (success) : new ErrorCodeMapper<bool> ().ResultFromError (response);
        }

		public void DeleteAllCustomerDataModels()
		{
			var customerDao = DependencyService.Get<ICustomerDao>();
			customerDao.DeleteAllCustomers();
		}

        private ICustomerSoapService GetCustomerSoapService()
        {
            return DependencyService.Get<ICustomerSoapService>();
        }

    }
}
