/*
 * Keeps a single moving data model row. It creates that row on first access, together with its new
 * address and its previous and next tenant records, and deletes it along with those child tables.
 */
using System.Collections.Generic;
using SQLite.Net;
using SQLiteNetExtensions.Extensions;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.MovingDataModelDao))]

namespace zennorex.Core
{
	public class MovingDataModelDao : AbstractDao, IMovingDataModelDao
	{
		public MovingDataModel getMovingDataModel() {
			lock (locker) {
				MovingDataModel dataModel = null;

				// Exists an existing moving data model?
				List<MovingDataModel> models = databaseConnection.GetAllWithChildren<MovingDataModel> ();
				// An empty table means first use; otherwise the first stored model is returned as
				// loaded.
				if (models.Count == 0) {
					// instantiate a new MovingDataModel

					dataModel = new MovingDataModel ();

					// Insert sets the new row's ID; the children are looked up and created under
					// that key.
					this.databaseConnection.Insert (dataModel);
					int key = dataModel.ID;

					dataModel.newAddress = DependencyService.Get<IAddressDataModelDao>().getAddressDataModel(key);
					dataModel.previousTenantAddress = DependencyService.Get<ITenantDataModelDao>().getTenantDataModel(TenantDataModel.TenantType.PREVIOUS, key );
					dataModel.nextTenantAddress =  DependencyService.Get<ITenantDataModelDao>().getTenantDataModel(TenantDataModel .TenantType.NEXT, key);

					// The child objects are created by their own DAOs under the new key, and this
					// UpdateWithChildren persists the links from the parent row.
					this.updateMovingDataModel(dataModel);

				} else {
					/* Load the already existing moving model */
					dataModel = models [0];
				}
				return dataModel;
			}
		}

		public void updateMovingDataModel(MovingDataModel dataModel) {
			lock (locker) {
				databaseConnection.UpdateWithChildren (dataModel);
			}
		}

		public void deleteMovingDataModel(MovingDataModel DataModel) {
			lock (locker) {
				// Clears every address and tenant row, not only those keyed to this model, before
				// deleting the model itself.
				databaseConnection.DeleteAll<AddressDataModel> ();
				databaseConnection.DeleteAll<TenantDataModel> ();
				databaseConnection.Delete (DataModel);
			}
		}

		public void deleteAllMovingDataModels() {
			lock (locker) {
				databaseConnection.DeleteAll<AddressDataModel>();
				databaseConnection.DeleteAll<TenantDataModel>();
				databaseConnection.DeleteAll<MovingDataModel>();
			}
		}
	}
}
