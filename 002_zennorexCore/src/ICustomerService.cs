/*
 * Provides the customer, loaded asynchronously or taken from what is available, submits customer
 * changes as ServiceResult<bool>, and gives counter data.
 */
using System.Threading.Tasks;

namespace zennorex.Core
    {
    public interface ICustomerService
        {
        Task<Customer> GetCustomerAsync();

        Customer GetAvailableCustomer(string CustomerId);

        Customer GetAvailableCustomer();

        Task<ServiceResult<bool>> ChangeCustomer(CustomerChangeRequest customerChangeRequest);

        Task<CounterDataModel> GetCounterDataModel();

        void DeleteAllCustomerDataModels();
        }
    }
