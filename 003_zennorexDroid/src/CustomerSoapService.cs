/*
 * Loads the signed-in customer's master data over SOAP and exposes it as a Task. The event-based
 * client's completion handler hands a conversion delegate to the base class's UnpackSafely, which
 * settles the TaskCompletionSource. A null result completes the task with null. Otherwise every
 * response field is copied into a SoapCustomerItem, with the service's status enum mapped onto the
 * app's own.
 */
using System        ;
using System.Threading.Tasks;
using zennorex.Core;
using zennorex.Droid.ReadCustomerData_Sync_Out;
using zennorex.Droid.Services.SoapRequests;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Droid.CustomerSoapService))]

namespace zennorex.Droid
{
    public class CustomerSoapService : AbstractSoapService, ICustomerSoapService
    {
        public Task<SoapCustomerItem> LoadCustomerAsync(string token)
        {
            TaskCompletionSource<SoapCustomerItem> taskSource = new TaskCompletionSource<SoapCustomerItem>();
            ReadCustomerData customerData = new ReadCustomerData(token, Constants.ReadCustomerData_Sync_OutService_URL) { Timeout = Constants.SOAP_SERVICE_TIMEOUT };
            // The handler is subscribed before the request starts, so the completion event cannot
            // fire before anyone listens for it.
            customerData.ReadCustomerData_Sync_OutCompleted += (sender, e) => {
                UnpackSafely(taskSource, () => e.Result == null ? null : FromCustomerData(e.Result));
            };
            // The token goes both to the client constructor and into the request body built below.
            customerData.ReadCustomerData_Sync_OutAsync(ToCustomerIDRequest(token));
            return taskSource.Task;
        }

        /// <summary>
        /// The customer ID is left empty; the token alone is placed in the request.
        /// </summary>
        private CustomerIDRequest ToCustomerIDRequest(string Token)
        {
            CustomerID customerId = new CustomerID() { CustomerID1 = String.Empty };
            Token token = new Token() { token = Token };
            return new CustomerIDRequest() { CustomerID = customerId, token = token };
        }

        private SoapCustomerItem FromCustomerData(CustomerData CustomerData)
        {
            // Only status E maps to E, and every other value falls back to I. For example, a
            // response with status I, or any further enum member, becomes I.
            SoapCustomerItem.CustomerDataStatus status = CustomerData.status == ReadCustomerData_Sync_Out.CustomerDataStatus.E ? SoapCustomerItem.CustomerDataStatus.E : SoapCustomerItem.CustomerDataStatus.I;
            return new SoapCustomerItem()
            {
                customer_Id = CustomerData.customer_Id,
                title = CustomerData.title,
                salutation = CustomerData.salutation,
                firstname = CustomerData.firstname,
                lastname1 = CustomerData.lastname1,
                lastname2 = CustomerData.lastname2,
                name_affix = CustomerData.name_affix,
                street = CustomerData.street,
                housenumber = CustomerData.housenumber,
                zip = CustomerData.zip,
                city = CustomerData.city,
                phone_priv_id = CustomerData.phone_priv_id,
                phone_priv = CustomerData.phone_priv,
                phone_busi_id = CustomerData.phone_busi_id,
                phone_busi = CustomerData.phone_busi,
                fax_priv_id = CustomerData.fax_priv_id,
                fax_priv = CustomerData.fax_priv,
                fax_busi_id = CustomerData.fax_busi_id,
                fax_busi = CustomerData.fax_busi,
                mobile_priv_id = CustomerData.mobile_priv_id,
                mobile_priv = CustomerData.mobile_priv,
                mobile_busi_id = CustomerData.mobile_busi_id,
                mobile_busi = CustomerData.mobile_busi,
                email_priv_id = CustomerData.email_priv_id,
                email_priv = CustomerData.email_priv,
                email_busi_id = CustomerData.email_busi_id,
                email_busi = CustomerData.email_busi,
                code = CustomerData.code,
                text = CustomerData.text,
                status = status
            };
        }
    }
}
