/*
 * Data access for counter data. It loads the most recent CounterDataModel together with its
 * contracts, their meter data and the meter data's children, and it inserts, updates and deletes
 * that tree. Most methods hold the inherited lock while using the synchronous connection.
 * CreateContractViewModel converts and stores in one step. The meter-data and register Create
 * methods only convert, and nothing is stored until the matching Insert method is called.
 */
using System.Collections.Generic;
using SQLite.Net;
using SQLiteNetExtensions;
using SQLiteNetExtensions.Extensions;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.CounterDataModelDao))]

namespace zennorex.Core
{
    public class CounterDataModelDao : AbstractDao, ICounterDataModelDao
    {
        public CounterDataModel GetCounterDataModel()
        {
            lock (locker)
            {
                CounterDataModel result = null;
                // This read is not recursive, so only the Contracts level is attached here.
                // LoadRelationships fills in the levels below it.
                List<CounterDataModel> resultList = databaseConnection.GetAllWithChildren<CounterDataModel>(p => true, false);
                if (resultList.Count == 0)
                {
                    // The new model is not inserted, and its Contracts list stays null until the
                    // caller sets it.
                    result = new CounterDataModel();
                }
                else
                {
                    // The last row returned is taken as the current one, and any earlier rows are
                    // ignored.
                    result = resultList[resultList.Count - 1];
                    LoadRelationships(result);
                }
                return result;
            }
        }

        public void InsertCounterDataModelWithChildren(CounterDataModel dataModel)
        {
            // The recursive insert stores the model and every child reachable through cascading
            // relations.
            databaseConnection.InsertWithChildren(dataModel, true);
        }

        /// <summary>
        /// Walks two levels down: first each contract's meter data, then each meter data item's own
        /// children. It is called only from GetCounterDataModel, inside that method's lock.
        /// </summary>
        private void LoadRelationships(CounterDataModel dataModel)
        {
            foreach (var contract in dataModel.Contracts)
            {
                databaseConnection.GetChildren(contract, false);
                foreach (var meterData in contract.MeterData)
                {
                    databaseConnection.GetChildren(meterData, false);
                }
            }
        }

        public void UpdateCounterDataModel(CounterDataModel dataModel)
        {
            lock (locker)
            {
                databaseConnection.UpdateWithChildren(dataModel);
            }
        }

        /// <summary>
        /// Child tables are emptied from the bottom up before the given model is deleted. DeleteAll
        /// removes the child rows of every counter model, not just this one.
        /// </summary>
        public void DeleteCounterDataModel(CounterDataModel DataModel)
        {
            lock (locker)
            {
                databaseConnection.DeleteAll<RegisterViewModel>();
                databaseConnection.DeleteAll<MeterDataViewModel>();
                databaseConnection.DeleteAll<ContractViewModel>();
                databaseConnection.Delete(DataModel);
            }
        }

        public void DeleteAllCounterDataModels()
        {
            lock (locker)
            {
                databaseConnection.DeleteAll<RegisterViewModel>();
                databaseConnection.DeleteAll<MeterDataViewModel>();
                databaseConnection.DeleteAll<ContractViewModel>();
                databaseConnection.DeleteAll<CounterDataModel>();
            }
        }

        /// <summary>
        /// Converts the contract and immediately inserts it recursively, so the returned view model
        /// already carries its generated ID.
        /// </summary>
        public ContractViewModel CreateContractViewModel(Contract contract)
        {
            var contractViewModel = ContractViewModel.FromContract(contract);
            InsertContractViewModel(contractViewModel);
            return contractViewModel;
        }

        private void InsertContractViewModel(ContractViewModel model)
        {
            lock (locker)
            {
                databaseConnection.InsertWithChildren(model, true);
            }
        }

        public void UpdateContractViewModel(IContractViewModel dataModel)
        {
            lock (locker)
            {
                databaseConnection.UpdateWithChildren(dataModel);
            }
        }

        public MeterDataViewModel CreateMeterDataViewModel(MeterData meterData)
        {
            return MeterDataViewModel.FromMeterData(meterData);
        }

        public void InsertMeterDataViewModel(MeterDataViewModel model)
        {
            lock (locker)
            {
                databaseConnection.InsertWithChildren(model, true);
            }
        }

        public void UpdateMeterDataViewModel(MeterDataViewModel dataModel)
        {
            lock (locker)
            {
                databaseConnection.UpdateWithChildren(dataModel);
            }
        }

        public void UpdateRegisterViewModel(RegisterViewModel dataModel)
        {
            lock (locker)
            {
                databaseConnection.UpdateWithChildren(dataModel);
            }
        }

        public RegisterViewModel CreateRegisterViewModel(Register register)
        {
            return RegisterViewModel.FromRegister(register);
        }

        public void InsertRegisterViewModel(RegisterViewModel model)
        {
            lock (locker)
            {
                databaseConnection.InsertWithChildren(model, true);
            }
        }
    }
}
