using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace zennorex.Core
{
	public class ReadContractsAsyncService
	{
		/// <summary>
		/// The services are looked up through the Xamarin.Forms DependencyService on each call, not
		/// cached.
		/// </summary>
		public async Task<List<Contract>> LoadContractsAsync()
		{
			var contractsService = DependencyService.Get<IContractsService>();
			var contracts = await contractsService.LoadContractsDataAsync();
			return contracts;
		}

		/// <summary>
		/// Returns whatever the meter service gives for the contract id; callers read MeterData
		/// from it directly.
		/// </summary>
		public async Task<Meter> LoadMeterAsync(string contractId)
		{
			var meterSerice = DependencyService.Get<IMeterService>();
			var meter = await meterSerice.LoadMeterDataAsync(contractId);
			return meter;
		}
	}
}
