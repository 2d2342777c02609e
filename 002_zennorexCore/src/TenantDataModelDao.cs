/*
 * Returns the tenant record of a given type for a moving model, inserting an empty one on the
 * first request so that callers receive a stored row.
 */
using System.Collections.Generic;
using SQLite.Net;
using SQLiteNetExtensions.Extensions;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.TenantDataModelDao))]

namespace zennorex.Core
{
	public class TenantDataModelDao : AbstractDao, ITenantDataModelDao
	{

		public TenantDataModel getTenantDataModel(TenantDataModel.TenantType tenantType, int movingDataModelId) {
			lock (locker) {
				TenantDataModel dataModel = null;

				// Both enum sides are cast to int and compared as integers, together with the
				// parent key.
				List<TenantDataModel> tenantDataModels = databaseConnection.GetAllWithChildren<TenantDataModel>(x => (int)x.tenantType == (int)tenantType && x.MovingDataModelKey == movingDataModelId);
				// Exists an existing tenant model

				if (tenantDataModels.Count == 0) {

					// instantiate a new TenantDataModel
					dataModel = new TenantDataModel ();
					dataModel.tenantType = tenantType;
					// Type and parent key are set before Insert, so a later lookup with the same
					// pair finds this row instead of creating another.
					dataModel.MovingDataModelKey = movingDataModelId;
					databaseConnection.Insert (dataModel);

				} else {

					dataModel = tenantDataModels [0];
				}


				return dataModel;

			}
		}

		public void updateTenantDataModel(TenantDataModel dataModel) {
			lock (locker) {
				databaseConnection.UpdateWithChildren (dataModel);
			}
		}

	}
}
