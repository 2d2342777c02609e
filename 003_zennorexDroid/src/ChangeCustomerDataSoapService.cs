/*
 * Sends a customer's name and contact changes to the ChangeCustomerData SOAP service and returns
 * the service's code, text and status as a core SoapResponse. All fields of the
 * CustomerChangeRequest are copied into a single ChangeCustomerData entry, wrapped with the token
 * in a ChangeCustomerRequest, and sent asynchronously. The completed event feeds UnpackSafely,
 * which settles the TaskCompletionSource whose Task is returned.
 */
using System.Threading.Tasks;
using zennorex.Core;
using zennorex.Droid.ChangeCustomerData_Sync_Out;
using zennorex.Droid.Services.SoapRequests;
using StatusResponseStatus = zennorex.Core.SoapResponse.StatusResponseStatus;
using Constants = zennorex.Core.Constants;
using PrinefenSoapResponse = zennorex.Core.SoapResponse;
using ChangeCustomerDataSoapResponse = zennorex.Droid.ChangeCustomerData_Sync_Out.StatusResponse;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Droid.ChangeCustomerDataSoapService))]

namespace zennorex.Droid
{
    public class ChangeCustomerDataSoapService : AbstractSoapService, IChangeCustomerDataSoapService
    {
        public Task<SoapResponse> ChangeCustomerDataAsync(CustomerChangeRequest customerChangeRequest, string token)
        {
            var taskSource = new TaskCompletionSource<SoapResponse>();
            var webservice = new Services.SoapRequests.ChangeCustomerData(token, Constants.ChangeCustomerData_Sync_OutService_URL)
            {
                Timeout = Constants.SOAP_SERVICE_TIMEOUT
            };

            // The handler is attached before the Async call is started, so the completion cannot
            // be missed.
            webservice.ChangeCustomerData_Sync_OutCompleted += (sender, e) =>
            {
                UnpackSafely(taskSource, () =>
                {
                    // With no event argument or no result, the factory returns null and no status
                    // mapping runs.
                    if (e?.Result == null)
                    {
                        return null;
                    }

                    return FromChangeCustomerDataResponse(e.Result);
                });
            };

            webservice.ChangeCustomerData_Sync_OutAsync(CreateRequest(token, customerChangeRequest));

            return taskSource.Task;
        }

        private ChangeCustomerRequest CreateRequest(string token, CustomerChangeRequest customerChangeRequest)
        {
            // The array always holds exactly one entry. Each email, fax, mobile and phone value
            // travels with its matching ID field from the change request.
            var changeCustomerData = new ChangeCustomerData_Sync_Out.ChangeCustomerData[] 
            {
                new ChangeCustomerData_Sync_Out.ChangeCustomerData
                {
                    // With BIRTHDAYSpecified false, XmlSerializer leaves the birthday out, so this
                    // request never changes it.
                    BIRTHDAYSpecified = false,
                    EMAIL_BUSI = customerChangeRequest.EmailBusiness, EMAIL_BUSI_ID = customerChangeRequest.EmailBusinessId,
                    EMAIL_PRIV = customerChangeRequest.EmailPrivate, EMAIL_PRIV_ID = customerChangeRequest.EmailPrivateId,
                    FAX_BUSI = customerChangeRequest.FaxBusiness, FAX_BUSI_ID = customerChangeRequest.FaxBusinessId,
                    FAX_PRIV = customerChangeRequest.FaxPrivate, FAX_PRIV_ID = customerChangeRequest.FaxPrivateId,
                    FIRSTNAME = customerChangeRequest.Firstname,
                    LASTNAME1 = customerChangeRequest.Lastname1, LASTNAME2 = customerChangeRequest.Lastname2,
                    MOBILE_BUSI = customerChangeRequest.MobileBusiness, MOBILE_BUSI_ID = customerChangeRequest.MobileBusinessId,
                    MOBILE_PRIV = customerChangeRequest.MobilePrivate, MOBILE_PRIV_ID = customerChangeRequest.MobilePrivateId,
                    NAME_AFFIX = customerChangeRequest.NameAffix,
                    PHONE_BUSI = customerChangeRequest.PhoneBusiness, PHONE_BUSI_ID = customerChangeRequest.PhoneBusinessId,
                    PHONE_PRIV = customerChangeRequest.PhonePrivate, PHONE_PRIV_ID = customerChangeRequest.PhonePrivateId,
                    SALUTATION = customerChangeRequest.Salutation,
                    TITLE = customerChangeRequest.Title,
                    REASON = customerChangeRequest.ChangeReason
                }
            };

            // The customer ID is always sent as an empty string and is not taken from the change
            // request. The token is the only other identifying value in the request.
            return new ChangeCustomerRequest
            {
                Token = new Token { token = token },
                ChangeCustomer = new ChangeCustomer
                {
                    CustomerID = new CustomerID 
                    {
                        CustomerID1 = string.Empty
                    },
                    ChangeCustomerData = changeCustomerData
                }
            };
        }

        private SoapResponse FromChangeCustomerDataResponse(ChangeCustomerDataSoapResponse changeCustomerDataResponse)
        {
            StatusResponseStatus status;
            // S maps to S and E maps to E. Any other status value is reported as S.
            switch (changeCustomerDataResponse.Status)
            {
                case ChangeCustomerData_Sync_Out.StatusResponseStatus.S:
                    status = PrinefenSoapResponse.StatusResponseStatus.S;
                    break;
                case ChangeCustomerData_Sync_Out.StatusResponseStatus.E:
                    status = PrinefenSoapResponse.StatusResponseStatus.E;
                    break;
                default:
                    status = PrinefenSoapResponse.StatusResponseStatus.S;
                    break;
            }

            return new SoapResponse()
            {
                Code = changeCustomerDataResponse.Code,
                Status = status,
                Text = changeCustomerDataResponse.Text
            };
        }
    }
}
