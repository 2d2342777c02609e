/*
 * Declares loading a Meter by contract id, and changing meter data from a contract view model.
 */
using System.Threading.Tasks;

namespace zennorex.Core
{
	public interface IMeterService
	{
		Task<Meter> LoadMeterDataAsync (string contractId);
		Task<ServiceResult<bool>> ChangeMeterDataAsync(IContractViewModel contractViewModel);
	}
}
