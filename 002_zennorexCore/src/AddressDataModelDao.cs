/*
 * Reads and writes the address row linked to a move, holding the inherited lock around each
 * connection call. The read method creates and inserts a blank row the first time it is called for
 * a move, so it never returns null.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using SQLite.Net;
using SQLite.Net.Async;
using SQLiteNetExtensions;
using SQLiteNetExtensions.Extensions;
using System.Linq.Expressions;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.AddressDataModelDao))]

namespace zennorex.Core
{
    public class AddressDataModelDao : AbstractDao, IAddressDataModelDao
    {
        public AddressDataModel getAddressDataModel(int movingDataModelId)
        {
            lock (locker)
            {
                AddressDataModel result = null;
                // This is a non-recursive load of every row whose foreign key matches the move. If
                // several rows match, only the first is used.
                List<AddressDataModel> resultList = databaseConnection.GetAllWithChildren<AddressDataModel>((x) => x.MovingDataModelKey == movingDataModelId, false);
                if(resultList.Count == 0)
                {
                    result = new AddressDataModel();
                    result.MovingDataModelKey = movingDataModelId;
                    // SQLite.Net writes the generated auto-increment ID back into result, so a
                    // later updateAddressDataModel call targets this row.
                    databaseConnection.Insert(result);
                }
                else
                {
                    result = resultList[0];
                }
                return result;
            }
        }

        public void updateAddressDataModel(AddressDataModel dataModel)
        {
            lock (locker)
            {
                databaseConnection.UpdateWithChildren(dataModel);
            }
        }
    }
}
