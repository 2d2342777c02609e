/*
 * Declares synchronous methods that create, update and delete moving data, plus async mail
 * sending. The address, tenant, moving and counter models each have their own update method.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Plugin.Settings.Abstractions;

namespace zennorex.Core
{
    public interface IMovingService
    {
        void updateAddressDataModel(AddressDataModel model);
        void updateTenantDataModel(TenantDataModel model);
        void updateMovingDataModel(MovingDataModel model);
        Task<bool> SendMailAsync(MovingDataModel model);
        void DeleteMovingDataModel(MovingDataModel dataModel);
        MovingDataModel CreateMovingDataModel();
        /// <summary>
        /// Compares contracts against the given model and returns a plain bool.
        /// </summary>
        bool EqualsContracts(MovingDataModel movingDataModel);

        void UpdateCounterDataModel(CounterDataModel model);
        void DeleteAllMovingDataModels();
    }
}
