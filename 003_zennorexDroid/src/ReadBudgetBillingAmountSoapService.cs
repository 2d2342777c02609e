/*
 * Reads the budget billing data for one contract ID: the contract and internal IDs, the next due
 * date, and the list of payments. The request holds only the contract ID and the token, and it is
 * sent with the same event-to-Task pattern as the other services: a completed handler settles a
 * TaskCompletionSource through UnpackSafely. Unlike the change services, the response carries no
 * status mapping. Its payments are converted one by one, and the service's numbered consumption
 * codes are turned into named PaymentsConsumptionType values.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using zennorex.Core;
using zennorex.Droid.ReadBudgetBillingAmount_Sync_Out;
using zennorex.Droid.Services.SoapRequests;
using StatusResponseStatus = zennorex.Core.SoapResponse.StatusResponseStatus;
using Constants = zennorex.Core.Constants;
using PrinefenSoapResponse = zennorex.Core.SoapResponse;
using ReadBudgetBillingAmountSoapResponse = zennorex.Droid.ReadBudgetBillingAmount_Sync_Out.ReadBudgetBillingAmountResponse;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Droid.ReadBudgetBillingAmountSoapService))]

namespace zennorex.Droid
{
    public class ReadBudgetBillingAmountSoapService : AbstractSoapService, IReadBudgetBillingAmountSoapService
    {
        public Task<SoapBudgetBillingAmount> ReadBudgetBillingAmount(string contractId, string accessToken)
        {
            var taskSource = new TaskCompletionSource<SoapBudgetBillingAmount>();
            var webservice = new Services.SoapRequests.ReadBudgetBillingAmount(accessToken, Constants.ReadBudgetBillingAmount_Sync_OutService_URL)
            {
                Timeout = Constants.SOAP_SERVICE_TIMEOUT
            };

            // The handler is attached before the call at the end of the method is started.
            webservice.ReadBudgetBillingAmount_Sync_OutCompleted += (sender, e) =>
            {
                UnpackSafely(taskSource, () =>
                {
                    // With no event argument or result, the factory returns null instead of a
                    // SoapBudgetBillingAmount.
                    if (e?.Result == null)
                    {
                        return null;
                    }

                    return FromSoapResponse(e.Result);
                });
            };

            webservice.ReadBudgetBillingAmount_Sync_OutAsync(ToReadBudgetBillingAmountRequest(contractId, accessToken));

            return taskSource.Task;
        }

        private SoapBudgetBillingAmount FromSoapResponse(ReadBudgetBillingAmountSoapResponse soapResponse)
        {

            // Contract_Id, IntId and Next_Due_Date are copied as they are. Only Payments is
            // converted.
            return new SoapBudgetBillingAmount
            {
                Contract_Id = soapResponse.Contract_Id,
                IntId = soapResponse.IntId,
                Next_Due_Date = soapResponse.Next_Due_Date,
                Payments = FromSoapPayments(soapResponse.Payments)
            };
        }

        /// <summary>
        /// Builds one SoapPayment per service payment, keeping the order. An empty array gives an
        /// empty list.
        /// </summary>
        private List<SoapPayment> FromSoapPayments(Payments[] soapPayments)
        {
            var result = new List<SoapPayment>();
            foreach (var element in soapPayments)
            {
                result.Add(FromSoapPayment(element));
            }

            return result;
        }


        private SoapPayment FromSoapPayment(Payments soapPayment)
        {
            // Editable and the description pass through unchanged. Only the consumption type is
            // translated.
            return new SoapPayment
            {
                Amount = soapPayment.Amount,
                Consumption_Descr = soapPayment.Consumption_Descr,
                Consumption_Type = FromSoapPaymentsConsumptionType(soapPayment.Consumption_Type),
                Curreny = soapPayment.Curreny,
                Editable = soapPayment.Editable
            };
        }

        private PaymentsConsumptionType FromSoapPaymentsConsumptionType(ReadBudgetBillingAmount_Sync_Out.PaymentsConsumption_Type soapConsumptionType)
        {
            // Item2, Item3, Item7, Item8 and Item47 map to Waerme, Wasser, Strom, Gas and Erdgas.
            // Every other code becomes Unbekannt. ChangeBudgetBillingAmountSoapService sends
            // Unbekannt back as Item1.
            switch(soapConsumptionType)
            {
                case PaymentsConsumption_Type.Item2:
                    return PaymentsConsumptionType.Waerme;
                case PaymentsConsumption_Type.Item3:
                    return PaymentsConsumptionType.Wasser;
                case PaymentsConsumption_Type.Item7:
                    return PaymentsConsumptionType.Strom;
                case PaymentsConsumption_Type.Item8:
                    return PaymentsConsumptionType.Gas;
                case PaymentsConsumption_Type.Item47:
                    return PaymentsConsumptionType.Erdgas;
                default:
                    return PaymentsConsumptionType.Unbekannt;
            }
        }

        /// <summary>
        /// The contract ID is wrapped in a ReadContractID element. The token is placed in the body
        /// alongside it.
        /// </summary>
        private ReadBudgetBillingAmountRequest ToReadBudgetBillingAmountRequest(string contractId, string requestToken)
        {
            var readContractID = new ReadContractID
            {
                Contract_ID = contractId
            };

            var token = new Token
            {
                token = requestToken
            };

            return new ReadBudgetBillingAmountRequest
            {
                ReadContractID = readContractID,
                Token = token
            };
        }
    }
}
