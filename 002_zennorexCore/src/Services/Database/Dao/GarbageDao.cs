using System.Collections.Generic;
using SQLiteNetExtensions.Extensions;
using zennorex.Core.Model.Garbage;
using System.Linq.Expressions;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.Services.Database.Dao.GarbageDao))]

namespace zennorex.Core.Services.Database.Dao
{
    /// <summary>
    /// Dao to save/load garbage view model
    /// </summary>
    public class GarbageDao : AbstractDao, IGarbageDao
    {
        

        /// <summary>
        /// Reads without taking the lock, so a concurrent GetGarbageViewModel may insert the first
        /// row right after this returns false.
        /// </summary>
        public bool GarbageViewModelExists()
        {
            List<GarbageViewModel> dataModels = databaseConnection.GetAllWithChildren<GarbageViewModel>();
            return dataModels.Count > 0;
        }

        /// <summary>
        /// Returns the GarbageViewModel, of empty if not found
        /// </summary>
        /// <returns>The garbage view model.</returns>
        public GarbageViewModel GetGarbageViewModel()
        {
            // The lock makes check-then-insert atomic across callers of this DAO, so only one
            // default row is created.
            lock (locker)
            {
                GarbageViewModel dataModel = null;

                List<GarbageViewModel> dataModels = databaseConnection.GetAllWithChildren<GarbageViewModel>();
                if (dataModels.Count == 0)
                {
                    // On an empty table a default model with an empty type list is created and
                    // saved, so callers never get null.
                    dataModel = new GarbageViewModel();
                    dataModel.selectedGarbageTypes = new List<string>();
                    // Create new entry
                    databaseConnection.InsertWithChildren(dataModel);
                }
                else
                {
                    // Pick first one
                    dataModel = dataModels[0];
                }

                return dataModel;
            }
        }

        /// <summary>
        /// Updates existing model
        /// </summary>
        /// <param name="dataModel">Data model.</param>
        public void UpdateGarbageViewModel(GarbageViewModel dataModel)
        {
            lock (locker)
            {
                // Updates by primary key, so the model must come from GetGarbageViewModel or carry
                // the stored id.
                databaseConnection.UpdateWithChildren(dataModel);
            }
        }
    }
}
