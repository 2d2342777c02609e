/*
 * Persistence contract for counter data: the CounterDataModel plus contract, meter data and
 * register view models. It builds these view models from Contract, MeterData and Register,
 * inserts, updates or deletes them, and can delete every stored counter model.
 */
namespace zennorex.Core
    {
    public interface ICounterDataModelDao
        {
        CounterDataModel GetCounterDataModel();

        void InsertCounterDataModelWithChildren(CounterDataModel dataModel);

        void UpdateCounterDataModel(CounterDataModel dataModel);

        void DeleteCounterDataModel(CounterDataModel DataModel);

        ContractViewModel CreateContractViewModel(Contract contract);
        void UpdateContractViewModel(IContractViewModel dataModel);
        void InsertMeterDataViewModel(MeterDataViewModel model);
        void InsertRegisterViewModel(RegisterViewModel model);
        void UpdateMeterDataViewModel(MeterDataViewModel dataModel);
        MeterDataViewModel CreateMeterDataViewModel(MeterData meterData);
        RegisterViewModel CreateRegisterViewModel(Register register);
        void UpdateRegisterViewModel(RegisterViewModel dataModel);

        void DeleteAllCounterDataModels();
        }
    }
