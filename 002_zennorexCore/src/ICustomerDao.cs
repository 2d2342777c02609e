/*
 * Stores customers: look up by customer id or primary key, add, save or update from a SOAP item,
 * get an available one, delete all.
 */
using zennorex.Core.Models.Move;

namespace zennorex.Core
    {
    public interface ICustomerDao
        {
        Customer getCustomerForCustomerId(string customerId);

        Customer addCustomer(Customer model);

        void saveOrUpdateCustomer(SoapCustomerItem item);

        Customer getCustomerForPrimaryKey(int Id);

        Customer GetAvailableCustomer();

        void DeleteAllCustomers();
        }
    }
