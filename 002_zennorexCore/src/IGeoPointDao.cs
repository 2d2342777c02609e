/*
 * Declares storage for four kinds of geo point: service points, gas stations, hotspots and charge
 * points. Each kind has an async method to get all, delete all and insert a list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace zennorex.Core
{
    public interface IGeoPointDao
    {
        /// <summary>
        /// Returns ServicePoint items, the same type that DeleteAllServicePoints and
        /// InsertServicePoints handle.
        /// </summary>
        Task<List<ServicePoint>> GetAllStores();
        Task<List<Gasstation>> GetAllGasstations();
        Task<List<Hotspot>> GetAllHotspots();
        Task<List<ChargePoint>> GetAllChargePoints();
        Task DeleteAllServicePoints();
        Task DeleteAllChargePoints();
        Task DeleteAllGasstations();
        Task DeleteAllHotspots();
        Task InsertServicePoints(List<ServicePoint> servicePoints);
        Task InsertGasstations(List<Gasstation> stations);
        Task InsertHotspots(List<Hotspot> hotspots);
        Task InsertChargePoints(List<ChargePoint> chargePoints);
    }
}
