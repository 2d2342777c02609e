/*
 * Wraps the event-based contracts SOAP client in a Task by means of a TaskCompletionSource. The
 * call reads the locally stored customer, attaches a completion handler and then starts the
 * request. In the handler, the base class's UnpackSafely settles the task with the converted list.
 * Each returned contract becomes a SoapContractItem stamped with the local customer's ID, and a
 * null response yields a null list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using zennorex.Core;
using zennorex.Droid.ReadContractsData_Sync_Out;
using zennorex.Droid.Services.SoapRequests;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Droid.ContractsSoapService))]

namespace zennorex.Droid
{
    public class ContractsSoapService : AbstractSoapService, IContractsSoapService
    {
        public Task<List<SoapContractItem>> LoadContractsAsync(String Token)
        {
            TaskCompletionSource<List<SoapContractItem>> taskSource = new TaskCompletionSource<List<SoapContractItem>>();
            // The customer is read on the calling thread before the request, so the lambda below
            // captures its ID rather than looking it up when the response arrives.
            Customer customer = DependencyService.Get<ICustomerDao>().GetAvailableCustomer();
            Services.SoapRequests.ReadContractsData webservice = new Services.SoapRequests.ReadContractsData(Token, Constants.ReadContractsData_Sync_OutService_URL) { Timeout = Constants.SOAP_SERVICE_TIMEOUT };
            // The handler is attached before the async call starts, so a completion cannot arrive
            // unobserved.
            webservice.ReadContractsData_Sync_OutCompleted += (sender, e) => base.UnpackSafely(taskSource, () => {
                ReadContractsData_Sync_Out.ReadContractsData result = e.Result;
                if (result != null)
                {
                    // ConvertAll keeps the response order and gives every item the same ID. For
                    // example, three contracts for customer 7 become three items, each with
                    // CustomerId 7.
                    return result.ReadContractData.ToList().ConvertAll(x => FromReadContractData(x, customer.ID));
                } else
                {
                    return null;
                }
            });
            // Returns at once; the task completes only when the completed event fires.
            webservice.ReadContractsData_Sync_OutAsync(ToReadContractsDataRequest(Token));
            return taskSource.Task;
        }

        private ReadContractsDataRequest ToReadContractsDataRequest(String Token)
        {
            // Only the token is filled in; the customer ID element is sent as an empty string.
            CustomerID customerId = new CustomerID() { CustomerID1 = String.Empty };
            Token token = new ReadContractsData_Sync_Out.Token() { token = Token };
            return new ReadContractsDataRequest() { CustomerID = customerId, Token = token };
        }

        /// <summary>
        /// Copies each field one to one, except CustomerId, which comes from the local customer
        /// record rather than from the response.
        /// </summary>
        private SoapContractItem FromReadContractData(ReadContractData ReadContractData, int CustomerId)
        {
            return new SoapContractItem()
            {
                Bank = ReadContractData.Bank,
                ADV_Payment_Extrapolation = ReadContractData.ADV_Payment_Extrapolation,
                ADV_Payment_Plan = ReadContractData.ADV_Payment_Plan,
                Meter = ReadContractData.Meter,
                Invoice = ReadContractData.Invoice,
                Adress_Line = ReadContractData.Adress_Line,
                Country_Key = ReadContractData.Country_Key,
                Country = ReadContractData.Country,
                City_District = ReadContractData.City_District,
                PO_Bos_ZIP = ReadContractData.PO_Bos_ZIP,
                PO_Box = ReadContractData.PO_Box,
                City = ReadContractData.City,
                ZIP = ReadContractData.ZIP,
                House_Number = ReadContractData.House_Number,
                Street = ReadContractData.Street,
                Contract_ID = ReadContractData.Contract_ID,
                CustomerId = CustomerId
            };
        }
    }
}
