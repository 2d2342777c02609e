/*
 * Serves the locally stored counter data model, refreshing it when it is older than a day.
 * CreateOrGetCounterDataModel reads it through the DAO field, deletes and re-reads it when stale,
 * loads contracts through IContractsService and inserts it with its children. The other members
 * forward deletes and view-model updates to ICounterDataModelDao and meter changes to
 * IMeterService, each resolved through DependencyService per call.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.CounterService))]

namespace zennorex.Core
{
    public class CounterService : ReadContractsAsyncService, ICounterService
    {
        /// <summary>
        /// Returns the stored model as is when it is from the last 24 hours and has contracts.
        /// Otherwise it reloads contracts, stamps LastChange and inserts it.
        /// </summary>
        public async Task<CounterDataModel> CreateOrGetCounterDataModel()
        {
            var counterDataModel = counterDataModelDao.GetCounterDataModel();

            if (!IsValidCounterDataModelForCurrentDay(counterDataModel))
            {
                counterDataModel = RecreateCounterDataModel(counterDataModel);
            }
            else {
                // A current model without contracts, whether null or empty, falls through and gets
                // its contracts loaded and stored again.
                if (counterDataModel.Contracts != null)
                {
                    if (counterDataModel.Contracts.Count > 0)
                    {
                        return counterDataModel;
                    }
                }
            }

            counterDataModel.LastChange = DateTime.Now;

            // Contracts are attached before the insert, so the children are stored in the same
            // step.
            await DependencyService.Get<IContractsService>().InitContractsForCounterDataModel(counterDataModel);
            counterDataModelDao.InsertCounterDataModelWithChildren(counterDataModel);

            return counterDataModel;
        }

        private CounterDataModel RecreateCounterDataModel(CounterDataModel counterDataModel)
        {
            // Deletes the stale model, then takes the replacement from the store; the caller
            // inserts it once its contracts are loaded.
            counterDataModelDao.DeleteCounterDataModel(counterDataModel);
            counterDataModel = counterDataModelDao.GetCounterDataModel();
            return counterDataModel;
        }

        /// <summary>
        /// A LastChange of MinValue, one never stamped, counts as current. Example: a model changed
        /// 25 hours ago fails the check and is recreated.
        /// </summary>
        private bool IsValidCounterDataModelForCurrentDay(CounterDataModel counterDataModel) {
            if (counterDataModel.LastChange != DateTime.MinValue)
            {
                DateTime now = DateTime.Now;
                return(counterDataModel.LastChange > now.AddHours(-24));
            } else
                return true;
        }

        public void DeleteCounterDataModel(CounterDataModel dataModel)
        {
            DependencyService.Get<ICounterDataModelDao>().DeleteCounterDataModel(dataModel);
        }

        public void DeleteAllCounterDataModels() {
            DependencyService.Get<ICounterDataModelDao>().DeleteAllCounterDataModels();
        }

        public void UpdateContractViewModel(IContractViewModel model)
        {
            DependencyService.Get <ICounterDataModelDao>().UpdateContractViewModel(model);
        }

        public void UpdateMeterDataViewModel(MeterDataViewModel model)
        {
            DependencyService.Get<ICounterDataModelDao>().UpdateMeterDataViewModel(model);
        }

        public void UpdateRegisterViewModel(RegisterViewModel model)
        {
            DependencyService.Get<ICounterDataModelDao>().UpdateRegisterViewModel(model);
        }

        public async Task<ServiceResult<bool>> ChangeMeterDataAsync(IContractViewModel contractViewModel)
        {
            var meterService = DependencyService.Get<IMeterService>();
            return await meterService.ChangeMeterDataAsync(contractViewModel);
        }

        public void UpdateCounterDataModel(CounterDataModel model)
        {
            DependencyService.Get<ICounterDataModelDao>().UpdateCounterDataModel(model);
        }

        public CounterService() { }

        /// <summary>
        /// Resolved once when the instance is built, before the constructor body runs; the public
        /// delete and update methods resolve the DAO again on each call.
        /// </summary>
        private ICounterDataModelDao counterDataModelDao = DependencyService.Get<ICounterDataModelDao>();
    }
}
