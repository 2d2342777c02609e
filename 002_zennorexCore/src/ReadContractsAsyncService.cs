/*
 * Base class that gives services shared loaders for contracts and for one meter per contract id,
 * each resolved from the Xamarin.Forms DependencyService on every call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace zennorex.Core
{
	public class ReadContractsAsyncService
	{
		public async Task<List<Contract>> LoadContractsAsync()
		{
			var contractsService = DependencyService.Get<IContractsService>();
			return await contractsService.LoadContractsDataAsync();
		}

		public async Task<Meter> LoadMeterAsync(string contractId)
		{
			var meterSerice = DependencyService.Get<IMeterService>();
			return await meterSerice.LoadMeterDataAsync(contractId);
		}
	}
}
