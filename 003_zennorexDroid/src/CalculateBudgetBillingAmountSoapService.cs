/*
 * Wraps the event-based SOAP call that calculates a budget billing amount in a Task, so callers
 * can await it. The request is built from the contract's meter readings and date, and the call is
 * started. The completed event's result is passed, through UnpackSafely, into the
 * TaskCompletionSource whose Task was returned. The service status maps to the core status.
 * Currency, invoice amount, month and advance payment lines are copied only when the service
 * reported S. The assembly attribute registers the class with the Xamarin.Forms DependencyService.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using zennorex.Core;
using zennorex.Core.Models.Disagio;
using zennorex.Droid.Services.SoapRequests;
using zennorex.Droid.CalculateBudgetBillingAmount_Sync_Out;
using CalculateBudgetBillingAmountResponse = zennorex.Core.CalculateBudgetBillingAmountResponse;
using StatusResponseStatus = zennorex.Core.SoapResponse.StatusResponseStatus;
using Constants = zennorex.Core.Constants;
using CalculateBudgetBillingAmountSoapResponse = zennorex.Droid.CalculateBudgetBillingAmount_Sync_Out.CalculateBudgetBillingAmountResponse;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Droid.CalculateBudgetBillingAmountSoapService))]

namespace zennorex.Droid
{
    public class CalculateBudgetBillingAmountSoapService : AbstractSoapService, ICalculateBudgetBillingAmountSoapService
    {
        public Task<CalculateBudgetBillingAmountResponse> CalculateBudgetBillingAmount(DisagioContractViewModel contract, string accessToken)
        {

            // The returned Task comes from this source, so it is settled from inside the completed
            // handler rather than when this method returns.
            var taskSource = new TaskCompletionSource<CalculateBudgetBillingAmountResponse>();
            var webservice = new Services.SoapRequests.CalculateBudgetBillingAmount(accessToken, Constants.CalculateBudgetBillingAmount_Sync_OutService_URL)
            {
                Timeout = Constants.SOAP_SERVICE_TIMEOUT
            };

            // The handler is attached before the Async call below is started, so a quick
            // completion cannot fire before anyone is listening.
            webservice.CalculateBudgetBillingAmount_Sync_OutCompleted += (sender, e) =>
            {
                UnpackSafely(taskSource, () =>
                {
                    // A missing event argument or result makes the factory return null instead of
                    // calling FromSoapResponse.
                    if (e?.Result == null)
                    {
                        return null;
                    }

                    return FromSoapResponse(e.Result);
                });
            };

            webservice.CalculateBudgetBillingAmount_Sync_OutAsync(ToCalculateBudgetBillingAmountRequest(contract, accessToken));

            return taskSource.Task;
        }

        private CalculateBudgetBillingAmountResponse FromSoapResponse(CalculateBudgetBillingAmountSoapResponse soapResponse)
        {
            StatusResponseStatus status;
            // S maps to S and E maps to E. Any other value falls to the default and is treated as
            // S.
            switch(soapResponse.StatusResponse.Status)
            {
                case CalculateBudgetBillingAmount_Sync_Out.StatusResponseStatus.S:
                    status = StatusResponseStatus.S;
                    break;
                case CalculateBudgetBillingAmount_Sync_Out.StatusResponseStatus.E:
                    status = StatusResponseStatus.E;
                    break;
                default:
                    status = StatusResponseStatus.S;
                    break;
            }

            // The payload fields test the raw service status, not the mapped one. An E response
            // therefore gets an empty Currency and Periodic_Month, an Invoice_Amount of 0 and a
            // null AdvpayAmount, while Code and Text are always copied.
            return new CalculateBudgetBillingAmountResponse()
            {
                Code = soapResponse.StatusResponse.Code,
                Text = soapResponse.StatusResponse.Text,
                Status = status,
                Currency = soapResponse.StatusResponse.Status == CalculateBudgetBillingAmount_Sync_Out.StatusResponseStatus.S ? soapResponse.Currency : string.Empty,
                Invoice_Amount = soapResponse.StatusResponse.Status == CalculateBudgetBillingAmount_Sync_Out.StatusResponseStatus.S ? soapResponse.Invoice_Amount : 0,
                Periodic_Month = soapResponse.StatusResponse.Status == CalculateBudgetBillingAmount_Sync_Out.StatusResponseStatus.S ? soapResponse.Periodic_Month : string.Empty,
                AdvpayAmount = soapResponse.StatusResponse.Status == CalculateBudgetBillingAmount_Sync_Out.StatusResponseStatus.S ? FromSoapAdvpayAmountResponse(soapResponse.Advpay_Amount) : null
            };
        }

        /// <summary>
        /// Converts the advance payment lines one for one, keeping their order. The consumption
        /// type string is parsed by AdvpayAmount.GetConsumptionTypeFromString. An empty array gives
        /// an empty list.
        /// </summary>
        private List<AdvpayAmount> FromSoapAdvpayAmountResponse(Advpay_Amount[] advpay_Amount)
        {
            var result = new List<AdvpayAmount>();
            foreach(var element in advpay_Amount)
            {
                result.Add(new AdvpayAmount()
                {
                    Amount_New = element.Amount_New,
                    Amount_Old = element.Amount_Old,
                    Consumption = element.Consumption,
                    Consumption_Type = AdvpayAmount.GetConsumptionTypeFromString(element.Consumption_Type)
                });
            }

            return result;
        }

        /// <summary>
        /// Builds one Meters entry per meter and one Registers entry per register. Each reading is
        /// cast to decimal, and MeterreadingSpecified is set to true so that XmlSerializer writes
        /// the value.
        /// </summary>
        private CalculateBudgetBillingAmountRequest ToCalculateBudgetBillingAmountRequest(DisagioContractViewModel contractViewModel, string requestToken)
        {
            // The token goes into the message body in addition to the accessToken that was given
            // to the client's constructor.
            var token = new Token
            {
                token = requestToken
            };

            var meterDataList = new List<Meters>();
            foreach (var meterData in contractViewModel.MeterData)
            {
                var registerDataList = new List<Registers>();
                foreach (var register in meterData.Registers)
                {
                    registerDataList.Add(
                        new Registers
                        {
                            Register = register.RegisterId,
                            Meterreading = (decimal)register.Meterreading,
                            MeterreadingSpecified = true
                        });
                }

                meterDataList.Add(
                    new Meters
                    {
                        Consumption_Type = MeterDataViewModel.ParseConsumptionType(meterData.ConsumptionType),
                        Device_Number = meterData.DeviceNumber,
                        Registers = registerDataList.ToArray()
                    });
            }

            // The .Date call drops the time of day. The value is sent as a yyyy-MM-dd string, with
            // DateSpecified true so that it is serialized.
            return new CalculateBudgetBillingAmountRequest
            {
                Contract_ID = contractViewModel.Contract_Id,
                Date = contractViewModel.MeterreadingDate.Date.ToString("yyyy-MM-dd"),
                DateSpecified = true,
                Meters = meterDataList.ToArray(),
                Token = token
            };
        }
    }
}
