/*
 * Loads meter data for a contract through a SOAP client and converts the generated response types
 * into the app's Soap* model types. The class registers itself with the Xamarin.Forms
 * DependencyService as its IMeterSoapService implementation. LoadMeters turns the client's
 * event-based call into a Task through a TaskCompletionSource, with the mapping done inside the
 * completion handler via UnpackSafely from the base class. The private From* methods walk the
 * response tree from the top down: response, then each meter, then each register, then the
 * register type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using zennorex.Core;
using zennorex.Droid.Services.SoapRequests;
using zennorex.Droid.ReadMeterData_Sync_Out;
using MeterData = zennorex.Droid.ReadMeterData_Sync_Out.MeterData;
using Register = zennorex.Droid.ReadMeterData_Sync_Out.Register;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Droid.MeterSoapService))]

namespace zennorex.Droid
{
    public class MeterSoapService : AbstractSoapService, IMeterSoapService
    {
        public MeterSoapService() { }
        
        public Task<SoapMeterItem> LoadMeters(string contractId, string token)
        {
            // The returned task is tied to this source, so it settles only from inside the
            // completion handler.
            TaskCompletionSource<SoapMeterItem> taskSource = new TaskCompletionSource<SoapMeterItem>();
            // The token goes into the client constructor and, through ToReadMeterDataRequest, into
            // the request body as well. The timeout comes from a shared constant.
            var readMeterData = new ReadMeterData(token,
                Constants.ReadMeterData_Sync_OutService_URL)
            { Timeout = Constants.SOAP_SERVICE_TIMEOUT };
            // The handler is attached before the async call starts, so the completion event cannot
            // fire before anyone listens.
            readMeterData.ReadMeterData_Sync_OutCompleted += (sender, e) =>
            {
                UnpackSafely(taskSource, () =>
                {
                    // For a null result the mapping function returns null instead of mapping, and
                    // UnpackSafely receives that null.
                    if (e.Result == null)
                    {
                        return null;
                    }
                    
                    return FromReadMeterDataResponse(e.Result);
                });
            };
            readMeterData.ReadMeterData_Sync_OutAsync(ToReadMeterDataRequest(contractId, token));
            return taskSource.Task;
        }

        private ReadMeterDataRequest ToReadMeterDataRequest(string contractId, string requestToken)
        {
            // Wraps the two plain strings in the generated ReadContractID and Token types that the
            // request expects.
            ReadContractID readContractID = new ReadContractID
            { Contract_ID = contractId };
            
            Token token = new Token { token = requestToken };
            return new ReadMeterDataRequest
            { ReadContractID = readContractID, Token = token };
        }

        private SoapMeterItem FromReadMeterDataResponse(ReadMeterDataResponse readMeterDataResponse)
        {
            return new SoapMeterItem()
            {
                Contract_Id = readMeterDataResponse.Contract_Id,
                MeterData = FromMeterData(readMeterDataResponse.MeterData)
            };
        }

        /// <summary>
        /// Maps the meters in array order into a new list; FromRegisterData below does the same for
        /// each meter's registers.
        /// </summary>
        private List<SoapMeterDataItem> FromMeterData(MeterData[] meterData)
        {
            List<SoapMeterDataItem> readMeterDataRequestList = new List<SoapMeterDataItem>();
            foreach (MeterData md in meterData)
            {
                readMeterDataRequestList.Add(FromMeterData(md));
            }
            return readMeterDataRequestList;
        }

        private SoapMeterDataItem FromMeterData(MeterData meterData)
        {
            return new SoapMeterDataItem()
            {
                ConsumptionType = meterData.ConsumptionType,
                DeviceNumber = meterData.DeviceNumber,
                Register = FromRegisterData(meterData.Register)
            };
        }

        private List<SoapMeterDataRegisterItem> FromRegisterData(Register[] registers)
        {
            List<SoapMeterDataRegisterItem> registerDataRequestList = new List<SoapMeterDataRegisterItem>();
            foreach (Register r in registers)
            {
                registerDataRequestList.Add(FromRegisterData(r));
            }
            return registerDataRequestList;
        }

        private SoapMeterDataRegisterItem FromRegisterData(Register register)
        {
            return new SoapMeterDataRegisterItem()
            {
                Register = register.Register1,
                RegisterType = FromRegisterType(register.RegisterType)
            };
        }

        /// <summary>
        /// H and N map to their same-named counterparts; every other value becomes Item0.
        /// </summary>
        private SoapRegisterRegisterType FromRegisterType(RegisterRegisterType registerType)
        {
            switch (registerType)
            {
                case RegisterRegisterType.H:
                    return SoapRegisterRegisterType.H;
                case RegisterRegisterType.N:
                    return SoapRegisterRegisterType.N;
                default:
                    return SoapRegisterRegisterType.Item0;
            }
        }
    }
}
