/*
 * Sends a new budget billing amount for one payment of a contract and returns the service's code,
 * text and status as a core SoapResponse. The call follows the same pattern as the other SOAP
 * services: attach a completed handler that settles a TaskCompletionSource through UnpackSafely,
 * start the Async call, then return the Task. The request combines the payment's amount, currency
 * and consumption type with the contract's ID and change reason.
 */
using System.Threading.Tasks;
using zennorex.Core;
using zennorex.Core.Models.Disagio;
using zennorex.Droid.ChangeBudgetBillingAmount_Sync_Out;
using zennorex.Droid.Services.SoapRequests;
using StatusResponseStatus = zennorex.Core.SoapResponse.StatusResponseStatus;
using Constants = zennorex.Core.Constants;
using PrinefenSoapResponse = zennorex.Core.SoapResponse;
using ChangeBudgetBillingAmountSoapResponse = zennorex.Droid.ChangeBudgetBillingAmount_Sync_Out.StatusResponse;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Droid.ChangeBudgetBillingAmountSoapService))]

namespace zennorex.Droid
{
    public class ChangeBudgetBillingAmountSoapService : AbstractSoapService, IChangeBudgetBillingAmountSoapService
    {
        public Task<SoapResponse> ChangeBudgetBillingAmountAsync(Payment payment, DisagioContractViewModel contract, string token)
        {
            var taskSource = new TaskCompletionSource<SoapResponse>();
            var webservice = new Services.SoapRequests.ChangeBudgetBillingAmount(token, Constants.ChangeBudgetBillingAmount_Sync_OutService_URL)
            {
                Timeout = Constants.SOAP_SERVICE_TIMEOUT
            };

            // The handler is registered before the call is started at the end of the method.
            webservice.ChangeBudgetBillingAmount_Sync_OutCompleted += (sender, e) =>
            {
                UnpackSafely(taskSource, () =>
                {
                    if (e?.Result == null)
                    {
                        return null;
                    }

                    // Only the StatusResponse part of the result is mapped. A null event or result
                    // yields null instead.
                    return FromSoapResponse(e.Result.StatusResponse);
                });
            };

            webservice.ChangeBudgetBillingAmount_Sync_OutAsync(CreateRequest(token, payment, contract));

            return taskSource.Task;
        }

        private SoapResponse FromSoapResponse(ChangeBudgetBillingAmountSoapResponse soapResponse)
        {
            StatusResponseStatus status;
            // Any status other than S or E is treated as S.
            switch (soapResponse.Status)
            {
                case ChangeBudgetBillingAmount_Sync_Out.StatusResponseStatus.S:
                    status = PrinefenSoapResponse.StatusResponseStatus.S;
                    break;
                case ChangeBudgetBillingAmount_Sync_Out.StatusResponseStatus.E:
                    status = PrinefenSoapResponse.StatusResponseStatus.E;
                    break;
                default:
                    status = PrinefenSoapResponse.StatusResponseStatus.S;
                    break;
            }

            return new SoapResponse()
            {
                Code = soapResponse.Code,
                Status = status,
                Text = soapResponse.Text
            };
        }

        /// <summary>
        /// AmountSpecified and Consumption_TypeSpecified are set to true so that XmlSerializer
        /// emits these value-type fields. Without them, the amount and type would be left out of
        /// the message.
        /// </summary>
        private ChangeBudgetBillingAmountRequest CreateRequest(string token, Payment payment, DisagioContractViewModel contract)
        {
            return new ChangeBudgetBillingAmountRequest
            {
                Token = new Token
                {
                    token = token
                },
                Amount = payment.Amount,
                Currency = payment.Curreny,
                AmountSpecified = true,
                Change_Reason = contract.ChangeReason,
                Contract_Id = contract.Contract_Id,
                Consumption_TypeSpecified = true,
                Consumption_Type = FromPaymentConsumptionType(payment.Consumption_Type)
            };
        }

        /// <summary>
        /// Reverses the mapping used in
        /// ReadBudgetBillingAmountSoapService.FromSoapPaymentsConsumptionType for the five named
        /// types. Any other value, such as Unbekannt, is sent as Item1.
        /// </summary>
        private ChangeBudgetBillingAmountRequestConsumption_Type FromPaymentConsumptionType(PaymentsConsumptionType consumption_Type)
        {
            switch (consumption_Type)
            {
                case PaymentsConsumptionType.Waerme:
                    return ChangeBudgetBillingAmountRequestConsumption_Type.Item2;
                case PaymentsConsumptionType.Wasser:
                    return ChangeBudgetBillingAmountRequestConsumption_Type.Item3;
                case PaymentsConsumptionType.Strom:
                    return ChangeBudgetBillingAmountRequestConsumption_Type.Item7;
                case PaymentsConsumptionType.Gas:
                    return ChangeBudgetBillingAmountRequestConsumption_Type.Item8;
                case PaymentsConsumptionType.Erdgas:
                    return ChangeBudgetBillingAmountRequestConsumption_Type.Item47;
                default:
                    return ChangeBudgetBillingAmountRequestConsumption_Type.Item1;
            }
        }
        
    }
}
