namespace zennorex.Core
{
    /// <summary>
    /// Bits of the parking space features mask sent by the parking service.
    /// </summary>
    public enum ParkingFeature : long
    {
        PARKING_FEATURE_FLOODLIGHT = 1L << 4
    }
}
