/*
 * Loads contracts, finds one by contract number within a MovingDataModel, and asynchronously sets
 * up meter data and the contracts of a CounterDataModel.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using zennorex.Core.Models.Move;

namespace zennorex.Core
    {
    public interface IContractsService
        {
        Contract GetContractForContractNumber(string ContractNumber, MovingDataModel MovingDataModel);

        Task<List<Contract>> LoadContractsDataAsync();

        Task InitMeterData(List<ContractViewModel> cvms);
        Task InitContractsForCounterDataModel(CounterDataModel counterDataModel);
        }
    }
