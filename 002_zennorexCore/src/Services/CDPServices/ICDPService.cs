/*
 * Declares async fetches that return typed responses for hotspots, charge points, parking spaces,
 * resellers, gas stations and stores. Gas stations, stores and resellers also have a last-update
 * query.
 */
using System.Threading.Tasks;
using zennorex.Core.Services.CDPServices.RestModel;

namespace zennorex.Core.Services.CDPServices
{
    public interface ICDPService
    {
        Task<HotspotResponse> GetHotspotsAsync();

        Task<ChargePointsResponse> GetChargePointsAsync();

        /// <summary>
        /// Coordinates follow the same swlat, swlng, nelat, nelng order as IMapsService.
        /// </summary>
        Task<ParkingSpaceResponse> GetParkingSpacesAsync(double swlat, double swlng, double nelat, double nelng);

        /// <summary>
        /// Returns StoreResponse, the same type that GetStoresAsync returns.
        /// </summary>
        Task<StoreResponse> GetResellerAsync();

        Task<LastUpdateResponse> GetLastUpdateDateGasstationsAsync();

        Task<GasstationResponse> GetGasstationsAsync();

        Task<LastUpdateResponse> GetLastUpdateDateStoresAsync();
        Task<StoreResponse> GetStoresAsync();

        Task<LastUpdateResponse> GetLastUpdateDateResellerAsync();
    }
}
