/*
 * Stores one meter register for local SQLite persistence under its parent meter and builds its
 * display label. FromRegister copies only the id and type, so Meterreading stays 0 and isValid
 * stays false until a reading is set.
 */
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;
using zennorex.Core.Resources;

namespace zennorex.Core
{
	[TableAttribute("RegisterViewModel")]
	public class RegisterViewModel
	{
		[PrimaryKey, AutoIncrement]
		public int? ID { get; set; }

		public string RegisterId { get; set; }
		public int Meterreading { get; set; }

		public RegisterType Type { get; set; }

		[ForeignKey(typeof(MeterDataViewModel))]
		public int MeterDataViewModelKeyRegisters { get; set; }
		[ManyToOne]
		public MeterDataViewModel MeterDataViewModel { get; set; }

		public bool isValid
		{
			get
			{
				return Meterreading != 0;
			}
		}

		public static RegisterViewModel FromRegister(Register register)
		{
			var registerViewModel = new RegisterViewModel();
			// Register types H and N carry over, and any other type becomes Item0.
			switch (register.RegisterType)
			{
				case zennorex.Core.RegisterType.H:
					registerViewModel.Type = RegisterType.H;
					break;
				case zennorex.Core.RegisterType.N:
					registerViewModel.Type = RegisterType.N;
					break;
				default:
					registerViewModel.Type = RegisterType.Item0;
					break;
			}

			registerViewModel.RegisterId = register.RegisterId;

			return registerViewModel;
		}

		/// <summary>
		/// Needs MeterDataViewModel to be set first, as InitMeterData does. It joins the meter
		/// title, CounterResources.MeterSuffix, a space and the device number.
		/// </summary>
		public string RegisterText => $"{MeterDataViewModel.GetTitle()}{CounterResources.MeterSuffix} {MeterDataViewModel.DeviceNumber}";

		public enum RegisterType
		{
			Item0 = 0,
			H = 1,
			N = 2,
		}
	}
}
