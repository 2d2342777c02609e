/*
 * Submits meter readings for all meters of a contract to the ChangeMeterData SOAP service and
 * returns the service's code, text and status as a core SoapResponse. CreateRequest turns each
 * meter and register of the view model into the service's MeterDataChange and RegisterChange
 * types. The call then runs through the shared pattern: a completed handler settles a
 * TaskCompletionSource through UnpackSafely, and its Task is returned right after the call is
 * started.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using zennorex.Core;
using zennorex.Droid.ChangeMeterData_Sync_Out;
using zennorex.Droid.Services.SoapRequests;
using StatusResponseStatus = zennorex.Core.SoapResponse.StatusResponseStatus;
using Constants = zennorex.Core.Constants;
using PrinefenSoapResponse = zennorex.Core.SoapResponse;
using ChangeMeterDataRequest = zennorex.Droid.ChangeMeterData_Sync_Out.ChangeMeterDataRequest;
using ChangeMeterDataSoapResponse = zennorex.Droid.ChangeMeterData_Sync_Out.StatusResponse;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Droid.ChangeMeterDataSoapService))]

namespace zennorex.Droid
{
    public class ChangeMeterDataSoapService : AbstractSoapService, IChangeMeterDataSoapService
    {
        public Task<SoapResponse> ChangeMeterData(IContractViewModel contractViewModel, string token)
        {
            var taskSource = new TaskCompletionSource<SoapResponse>();
            var webservice = new Services.SoapRequests.ChangeMeterData(token, Constants.ChangeMeterData_Sync_OutService_URL)
            {
                Timeout = Constants.SOAP_SERVICE_TIMEOUT
            };

            // The handler must be attached before ChangeMeterData_Sync_OutAsync is called below.
            webservice.ChangeMeterData_Sync_OutCompleted += (sender, e) =>
            {
                UnpackSafely(taskSource, () =>
                {
                    // A null event argument or result returns null instead of a mapped response.
                    if (e?.Result == null)
                    {
                        return null;
                    }

                    return FromChangeMeterDataResponse(e.Result);
                });
            };

            webservice.ChangeMeterData_Sync_OutAsync(CreateRequest(token, contractViewModel));

            return taskSource.Task;
        }

        private SoapResponse FromChangeMeterDataResponse(ChangeMeterDataSoapResponse changeMeterDataResponse)
        {
            StatusResponseStatus status;
            // Values other than S and E take the default branch and are reported as S.
            switch(changeMeterDataResponse.Status)
            {
                case ChangeMeterData_Sync_Out.StatusResponseStatus.S:
                    status = PrinefenSoapResponse.StatusResponseStatus.S;
                    break;
                case ChangeMeterData_Sync_Out.StatusResponseStatus.E:
                    status = PrinefenSoapResponse.StatusResponseStatus.E;
                    break;
                default: 
                    status = PrinefenSoapResponse.StatusResponseStatus.S;
                    break;
            }

            return new SoapResponse()
            {
                Code = changeMeterDataResponse.Code,
                Status = status,
                Text = changeMeterDataResponse.Text
            };
        }

        /// <summary>
        /// The request has the same shape as the one in CalculateBudgetBillingAmountSoapService,
        /// but it is wrapped in a ChangeMeterData element under the token. A contract with no
        /// meters sends an empty MeterDataChange array.
        /// </summary>
        private ChangeMeterDataRequest CreateRequest(string token, IContractViewModel contractViewModel)
        {
            var meterDataChangeList = new List<MeterDataChange>();
            foreach (var meterData in contractViewModel.MeterData)
            {
                var registerDataList = new List<RegisterChange>();
                foreach (var register in meterData.Registers)
                {
                    // Each reading is cast to decimal. MeterreadingSpecified is set to true so
                    // that XmlSerializer includes it.
                    registerDataList.Add(
                        new RegisterChange
                        {
                            Register = register.RegisterId,
                            Meterreading = (decimal)register.Meterreading,
                            MeterreadingSpecified = true
                        });
                }

                meterDataChangeList.Add(new MeterDataChange
                {
                    Consumption_Type = MeterDataViewModel.ParseConsumptionType(meterData.ConsumptionType),
                    Device_Number = meterData.DeviceNumber,
                    RegisterChange = registerDataList.ToArray()
                });
            }

            // Only the date part of MeterreadingDate is sent, formatted as yyyy-MM-dd.
            // DateSpecified is set to true so that the date is serialized.
            return new ChangeMeterDataRequest
            {
                Token = new Token { token = token },
                ChangeMeterData = new ChangeMeterData_Sync_Out.ChangeMeterData
                {
                    Contract_ID = contractViewModel.Contract_Id,
                    Date = contractViewModel.MeterreadingDate.Date.ToString("yyyy-MM-dd"),
                    DateSpecified = true,
                    MeterDataChange = meterDataChangeList.ToArray()
                }
            };
        }
    }
}
