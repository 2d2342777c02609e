/*
 * Stores a meter for local SQLite persistence, linked to a contract and owning its registers
 * through cascading operations, and supplies display text, unit and digit count by consumption
 * type. FromMeterData copies only the device number and type, so the caller must attach the
 * registers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;
using zennorex.Core.Resources;

namespace zennorex.Core
{
	[TableAttribute("MeterDataViewModel")]
	public class MeterDataViewModel
	{
		[PrimaryKey, AutoIncrement]
		public int? ID { get; set; }
		public ConsumptionType ConsumptionType { get; set; }
		public string DeviceNumber { get; set; }

		[ForeignKey(typeof(ContractViewModel))]
		public int ContractViewModelKeyMeterData { get; set; }
		[ManyToOne]
		public ContractViewModel ContractViewModel { get; set; }

		[OneToMany("MeterDataViewModelKeyRegisters", CascadeOperations = CascadeOperation.All)]
		public List<RegisterViewModel> Registers { get; set; }

		/// <summary>
		/// True when no register reads zero; an empty register list counts as valid.
		/// </summary>
		public bool isValid
		{
			get
			{
				return Registers.Select(register => register.isValid).Contains(false) == false;
			}
		}

		public static MeterDataViewModel FromMeterData(MeterData meterData)
		{
			var meterDataViewModel = new MeterDataViewModel {
				DeviceNumber = meterData.DeviceNumber,
				ConsumptionType = GetConsumptionType(meterData.ConsumptionType)
			};
			return meterDataViewModel;
		}

		/// <summary>
		/// Any code other than "W" or "G", including "E" and null, maps to Strom, and
		/// ParseConsumptionType turns Strom back into "E".
		/// </summary>
		private static ConsumptionType GetConsumptionType(string type)
		{
			switch (type)
			{
				case "W": return ConsumptionType.Wasser;
				case "G": return ConsumptionType.Gas;
				default: return ConsumptionType.Strom;
			}
		}

		public static string ParseConsumptionType(ConsumptionType type)
		{
			switch (type)
			{
				case ConsumptionType.Wasser : return "W";
				case ConsumptionType.Gas : return "G";
				default : return "E";
			}
		}

		public string GetTitle()
		{
			switch (ConsumptionType)
			{
				case ConsumptionType.Gas: return CounterResources.Gasmeter; 
				case ConsumptionType.Strom: return CounterResources.Powermeter;
				case ConsumptionType.Wasser: return CounterResources.Watermeter;
				default: return string.Empty;
			}
		}
		/// <summary>
		/// Only the enum's default value gets Kilowatts; every other type gets CubicMeter.
		/// </summary>
		public string Unit { get => ConsumptionType == default(ConsumptionType) ? CounterResources.Kilowatts : CounterResources.CubicMeter; }
		public int DigitCount
		{
			// Wasser and Gas use 5 digits, and every other type uses 6.
			get => (ConsumptionType == ConsumptionType.Wasser || ConsumptionType == ConsumptionType.Gas) ? 5 : 6;
		}
	}
}
