/*
 * Reads a contract's meter data over SOAP and submits new meter readings, turning the SOAP status
 * into a ServiceResult<bool>. When a submission comes back with status E, it looks up the stored
 * customer and mails a JSON error report before deciding the result. Error code E03 is still
 * mailed but then treated as success, while other codes map through ErrorCodeMapper. Any exception
 * while building or sending that mail is swallowed, and the mapped error is returned instead.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using zennorex.Core.Resources;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.MeterService))]

namespace zennorex.Core
{
    public class MeterService : IMeterService
    {
        public async Task<Meter> LoadMeterDataAsync(string contractId)
		{
			return await GetMeterDataForCurrentCustomerAsync(contractId);
		}

		private async Task<Meter> GetMeterDataForCurrentCustomerAsync(string contractId)
		{
			IAuthenticatorService authenticatorService = DependencyService.Get<IAuthenticatorService>();
			var accessToken = await authenticatorService.GetOAuthAccessTokenAsync();

			SoapMeterItem meter = await GetMeterSoapService().LoadMeters(contractId, accessToken);

            return Meter.FromSoapMeterItem (meter);
		}

        public async Task<ServiceResult<bool>> ChangeMeterDataAsync(IContractViewModel contractViewModel)
        {
            return await ChangeMeterDataForCurrentCustomerAsync(contractViewModel);
        }

		ErrorCodeMapper<bool> errorCodeMapper = new ErrorCodeMapper<bool>();
        private async Task<ServiceResult<bool>> ChangeMeterDataForCurrentCustomerAsync(IContractViewModel contractViewModel)
		{
			IAuthenticatorService authenticatorService = DependencyService.Get<IAuthenticatorService>();
			var accessToken = await authenticatorService.GetOAuthAccessTokenAsync();

            var response = await GetChangeMeterDataSoapSoapService().ChangeMeterData(contractViewModel, accessToken);

			// Only status E enters the error path. Every other status returns success, including
			// one that is neither S nor E.
			if (response.Status == SoapResponse.StatusResponseStatus.E)
			{
				try
				{
					ICustomerService customerService = DependencyService.Get<ICustomerService>();
					Customer customer = customerService.GetAvailableCustomer();
                    // Any exception from the customer lookup, the report building or the mail send
                    // ends up in the catch below, which still returns the mapped error.
                    await SendErrorMail(response.Code, response.Text, contractViewModel.Contract_Id, customer.customer_Id, contractViewModel.MeterData, contractViewModel.MeterreadingDate);
                    if(response.Code == "E03")
                    {
                        return new ServiceResult<bool>(true);
                    }
                    
					return errorCodeMapper.ResultFromError(response);
				}
				catch (Exception)
				{
					return errorCodeMapper.ResultFromError(response);
				}
			}

			return new ServiceResult<bool>(true);
		}

        private Task<bool> SendErrorMail(string errorCode, string errorString, string contractNumber, string customerNumber, List<MeterDataViewModel> meterValues, DateTime meterReadingDate)
        {
            // The report is a JSON object keyed by localized labels from ProfileResources and
            // StringResources. It holds the contract number, customer number and formatted reading
            // date, plus the code and text joined by one space, so code E03 with text "x" becomes
            // "E03 x".
            Dictionary<string, object> errorDict = new Dictionary<string, object>
            {
                { ProfileResources.ContractNumber, contractNumber },
                { ProfileResources.CustomerNumber, customerNumber },
                { StringResources.Date, DependencyService.Get<DateToStringConverter>().Convert(meterReadingDate) },
                { StringResources.Error, errorCode + " " + errorString }
            };

            foreach(MeterDataViewModel meterValue in meterValues)
            {
                List<Dictionary<string, string>> registerEntries = new List<Dictionary<string, string>>();
                foreach (RegisterViewModel register in meterValue.Registers)
                {
                    Dictionary<string, string> registerEntry = new Dictionary<string, string>();
                    registerEntry.Add("register", register.MeterDataViewModel.DeviceNumber);
                    registerEntry.Add("meterreading", register.Meterreading.ToString());
                    registerEntry.Add("type", register.Type.ToString());
                    registerEntries.Add(registerEntry);
                }
                // Each meter adds one key named after its consumption type, holding the list of
                // its register entries. Two meters with the same consumption type make
                // Dictionary.Add throw, and the caller's catch absorbs that.
                errorDict.Add(meterValue.ConsumptionType.ToString(), registerEntries);
			}

            string body = JsonConvert.SerializeObject(errorDict, Newtonsoft.Json.Formatting.Indented);
            // The JSON body is sent with true as the second argument; the third argument is true
            // only for code E03.
            return DependencyService.Get<IMailService>().SendMailAsync(body, true, errorCode == "E03");
        }

        private IMeterSoapService GetMeterSoapService()
        {
			return DependencyService.Get<IMeterSoapService>();
        }

        private IChangeMeterDataSoapService GetChangeMeterDataSoapSoapService()
        {
			return DependencyService.Get<IChangeMeterDataSoapService>();
        }

    }
}
