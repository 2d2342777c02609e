/*
 * Detail cell of type ParkingLiveAvail pairing an availability text with the time it was probed;
 * both are public writable fields.
 */
using System;

namespace zennorex.Core.Cells
{
	public class ParkingLiveAvail : IDetailCell
	{
		public string Available;
		public DateTime ProbeTime;

		public CellTypes CellType
		{
			get { return CellTypes.ParkingLiveAvail; }
		}

		public ParkingLiveAvail(string available, DateTime probeTime)
		{
			Available = available;
			ProbeTime = probeTime;
		}
	}
}
