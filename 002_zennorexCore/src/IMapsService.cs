/*
 * Declares async loads of map data: gas stations, stores, hotspots, charge points and parking
 * spaces.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Auth;
using Xamarin.Forms;

namespace zennorex.Core
{
    public interface IMapsService
    {
        Task<List<Gasstation>> GetGasstationsAsync();

        /// <summary>
        /// Three flags choose which store groups are included, and all three must be passed.
        /// </summary>
        Task<List<ServicePoint>> GetStoresAsync(bool includeServicePoints, bool includeReseller, bool includeWaermePlus);


        Task<List<Hotspot>> GetHotspotsAsync();

        Task<List<ChargePoint>> GetChargePointsAsync();

        /// <summary>
        /// Takes box corners in the order swlat, swlng, nelat, nelng, and both include flags
        /// default to true.
        /// </summary>
        Task<List<ParkingSpace>> GetParkingSpacesAsync(double swlat, double swlng, double nelat, double nelng, bool includeParkingLots = true, bool includeParkingGarages = true);
        /// <summary>
        /// Takes the same four coordinates in the same order, as a synchronous check.
        /// </summary>
        bool CanGetParkingSpaces(double swlat, double swlon, double nelat, double nelng);
    }
}
