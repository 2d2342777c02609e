/*
 * Declares callbacks for one data load, covering new items, empty results, the end of data,
 * failures and network errors.
 */
using System.Collections.Generic;

namespace zennorex.Core.Services
{
    public interface IOnDataLoadedListener<T>
    {

        void OnFailure(string error);


        void OnNetworkError();


        /// <summary>
        /// Passes each new batch as a List of T.
        /// </summary>
        void OnNewData(List<T> newData);


        void OnNoDataAtAll();


        void OnNoMoreData();
    }
}
