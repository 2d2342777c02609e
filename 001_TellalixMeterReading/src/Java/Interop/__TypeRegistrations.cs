/*
 * Registers one Java package with the type manager and resolves Java class names in that package
 * to managed types when asked. RegisterPackages pairs the package path with a lookup delegate. On
 * its first use, that delegate fills a static table of "java:managed" entries and reuses it
 * afterwards. Lookup finds the managed name for a Java name and loads the Type, returning null
 * when either step finds nothing.
 */
using System;

namespace Java.Interop {

	partial class __TypeRegistrations {

		/// <summary>
		/// Starts as null and is filled on the first lookup, then kept for the life of the process.
		/// </summary>
		static string[] package_com_tellalix_meterreading_mappings;

		public static void RegisterPackages ()
		{
			// The two arrays are parallel: the converter at index i handles Java names under the
			// package path at index i.
			TypeManager.RegisterPackages (
				new string[] {
					"com/tellalix/meterreading",
				},
				new Converter<string, Type>[] {
					lookup_com_tellalix_meterreading_package,
				});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// No entry for this Java name: report null instead of trying to load a type.
			if (managedType == null)
				return null;
			// Type.GetType returns null rather than throwing when the name cannot be loaded, so
			// callers must handle null from both steps.
			return Type.GetType (managedType);
		}

		static Type lookup_com_tellalix_meterreading_package (string klass)
		{
			// Each entry is "java/path/Name:Managed.Name". Java nested classes use '$' and the
			// managed side uses '/', as in ContentRegion$Location mapping to
			// ContentRegion/Location.
			if (package_com_tellalix_meterreading_mappings == null) {
				package_com_tellalix_meterreading_mappings = new string[] {
					"com/tellalix/meterreading/BarcodeFormat:Tellalix.MeterReading.BarcodeFormat",
					"com/tellalix/meterreading/BarcodeReadingResult:Tellalix.MeterReading.BarcodeReadingResult",
					"com/tellalix/meterreading/BuildConfig:Tellalix.MeterReading.BuildConfig",
					"com/tellalix/meterreading/ContentRegion:Tellalix.MeterReading.ContentRegion",
					"com/tellalix/meterreading/ContentRegion$Location:Tellalix.MeterReading.ContentRegion/Location",
					"com/tellalix/meterreading/Metadata:Tellalix.MeterReading.Metadata",
					"com/tellalix/meterreading/Metadata$CaptureType:Tellalix.MeterReading.Metadata/CaptureType",
					"com/tellalix/meterreading/MeterAppearance:Tellalix.MeterReading.MeterAppearance",
					"com/tellalix/meterreading/MeterReadingActivity:Tellalix.MeterReading.MeterReadingActivity",
					"com/tellalix/meterreading/MeterReadingFragment:Tellalix.MeterReading.MeterReadingFragment",
					"com/tellalix/meterreading/MeterReadingFragment$CaptureAnimation:Tellalix.MeterReading.MeterReadingFragment/CaptureAnimation",
					"com/tellalix/meterreading/MeterReadingResult:Tellalix.MeterReading.MeterReadingResult",
					"com/tellalix/meterreading/MeterReadingResult$Status:Tellalix.MeterReading.MeterReadingResult/Status",
				};
			}

			return Lookup (package_com_tellalix_meterreading_mappings, klass);
		}
	}
}
