 /*
  * Declares the kinds of detail cell as an enum, and an interface that lets each cell report which
  * of those kinds it is.
  */
 namespace zennorex.Core.Cells {

    public enum CellTypes {

        Info,
        OpeningHours,
        PhoneNumber,
        SimpleText,
        StartAppButton,
        WebButton,

        HotspotLoginInfoCell,

        ParkingCount,
        ParkingPrices,
        ParkingHeight,
        ParkingLiveAvail,
        ParkingLit,

        MobilityInfoCell,
        Parkopedia
    }

    public interface IDetailCell {
        CellTypes CellType { get; }
    }
}
