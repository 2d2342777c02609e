/*
 * Service over counter data: it returns the stored CounterDataModel or creates one, updates and
 * deletes its view models, and submits a contract's meter data changes. The outcome of that
 * submission comes back as ServiceResult<bool>.
 */
using System.Threading.Tasks;

namespace zennorex.Core
    {
    public interface ICounterService
        {
        Task<CounterDataModel> CreateOrGetCounterDataModel();

        void UpdateRegisterViewModel(RegisterViewModel model);
        void UpdateMeterDataViewModel(MeterDataViewModel model);
        void UpdateContractViewModel(IContractViewModel model);
        void DeleteCounterDataModel(CounterDataModel dataModel);
        Task<ServiceResult<bool>> ChangeMeterDataAsync(IContractViewModel contractViewModel);

        void UpdateCounterDataModel(CounterDataModel model);

        void DeleteAllCounterDataModels();
        }
    }
