namespace zennorex.Core
    {
    /// <summary>
    /// NONE is 0 and the default.
    /// </summary>
    public enum GeoPointType
        {
        NONE,
        CHARGE_POINT,
        GAS_STATION,
        SERVICE_POINT,
        RESELLER,
        RESELLER_WAERME_PLUS,
        PARKING_SPACE,
        HOTSPOT
        }
    }
