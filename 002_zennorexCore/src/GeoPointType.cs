/*
 * Kinds of geographic points, such as charge points, parking, hotspots and service points; NONE is
 * first, so it is the default value.
 */
namespace zennorex.Core
    {
    public enum GeoPointType
        {
        NONE,
        CHARGE_POINT,
        GAS_STATION,
        SERVICE_POINT,
        RESELLER,
        RESELLER_WAERME_PLUS,
        PARKING_SPACE,
        HOTSPOT,
        BARECAS_STATION,
        CAR_WASHING_STATION,
        WORKSHOP,
        SOCKET,
        GARBAGE,
        PARKING,
        RECYCLING,
        TOILETS,
        WATERPOINTS,
        PRIVATE_CHARGING_STATION
        }
    }
