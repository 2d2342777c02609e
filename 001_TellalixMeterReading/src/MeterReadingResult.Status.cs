/*
 * Exposes the Java enum MeterReadingResult$Status to managed code as a class whose constants and
 * methods are reached through JNI. Every member resolves a JNI method or field ID against
 * class_ref on first use and caches it in a static IntPtr, where zero means the lookup has not
 * happened yet. Each constant getter reads the Java static field again on every access and wraps
 * the returned local reference as a managed Status. Values calls Java values() and converts the
 * resulting array element by element. Value calls getValue() on the Java object behind this
 * wrapper.
 */
using System;
using Android.Runtime;

namespace Tellalix.MeterReading {
	public partial class MeterReadingResult {
		[Register ("com/tellalix/meterreading/MeterReadingResult$Status", DoNotGenerateAcw=true)]
		public sealed class Status : Java.Lang.Enum {
#pragma warning disable 1591

			/// <summary>
			/// Written through the ref parameter of JNIEnv.FindClass in class_ref, so the class
			/// lookup result is stored here; it is zero until class_ref is first read.
			/// </summary>
			internal static IntPtr java_class_handle;
			static IntPtr id_getValue;
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;

			/// <summary>
			/// Used when the runtime wraps a Java Status object that already exists; transfer says
			/// whether this wrapper takes over the given reference.
			/// </summary>
			internal Status (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			public int Value {
				[Register ("getValue", "()I", "GetGetValueHandler")]
				get {
					// The JNI signature "()I" means no arguments and an int result, which matches
					// the int return of this property.
					if (id_getValue == IntPtr.Zero)
						id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
					try {
						// Handle is the Java enum object behind this wrapper, so each constant can
						// report its own int.
						return JNIEnv.CallIntMethod  (Handle, id_getValue);
					} finally {
					}
				}
			}
			
			[Register ("values", "()[Lcom/tellalix/meterreading/MeterReadingResult$Status;", "")]
			public static unsafe Tellalix.MeterReading.MeterReadingResult.Status[] Values()
			{
				// The signature names the enum's own array type; it has to match the Java method
				// exactly, or the ID lookup fails.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/tellalix/meterreading/MeterReadingResult$Status;");
				try {
					// TransferLocalRef hands the array's local reference to GetArray, which takes
					// over that reference and converts each element to Status by way of the typeof
					// argument.
					return (Tellalix.MeterReading.MeterReadingResult.Status[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Tellalix.MeterReading.MeterReadingResult.Status));
				} finally {
				}
			}
			
			/// <summary>
			/// Field ID for the NO_METER_FOUND constant; zero until the first read of NoMeterFound.
			/// </summary>
			static IntPtr NO_METER_FOUND_jfieldId;
			[global::Android.Runtime.Register ("NO_METER_FOUND")]
			public static global::Tellalix.MeterReading.MeterReadingResult.Status NoMeterFound {
				get {
					if (NO_METER_FOUND_jfieldId == IntPtr.Zero)
						NO_METER_FOUND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_METER_FOUND", "Lcom/tellalix/meterreading/MeterReadingResult$Status;");
					// The static field is read on every get, and the field ID is only cached, so
					// each access crosses into Java.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NO_METER_FOUND_jfieldId);
					// TransferLocalRef: the local reference from GetStaticObjectField becomes
					// owned by the returned wrapper.
					return Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingResult.Status> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr NO_OCR_jfieldId;
			[global::Android.Runtime.Register ("NO_OCR")]
			public static global::Tellalix.MeterReading.MeterReadingResult.Status NoOcr {
				get {
					if (NO_OCR_jfieldId == IntPtr.Zero)
						NO_OCR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_OCR", "Lcom/tellalix/meterreading/MeterReadingResult$Status;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NO_OCR_jfieldId);
					return Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingResult.Status> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr OK_jfieldId;
			[global::Android.Runtime.Register ("OK")]
			public static global::Tellalix.MeterReading.MeterReadingResult.Status Ok {
				get {
					if (OK_jfieldId == IntPtr.Zero)
						OK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OK", "Lcom/tellalix/meterreading/MeterReadingResult$Status;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OK_jfieldId);
					return Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingResult.Status> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr OK_REDUCED_PRECISION_jfieldId;
			[global::Android.Runtime.Register ("OK_REDUCED_PRECISION")]
			public static global::Tellalix.MeterReading.MeterReadingResult.Status OkReducedPrecision {
				get {
					if (OK_REDUCED_PRECISION_jfieldId == IntPtr.Zero)
						OK_REDUCED_PRECISION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OK_REDUCED_PRECISION", "Lcom/tellalix/meterreading/MeterReadingResult$Status;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OK_REDUCED_PRECISION_jfieldId);
					return Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingResult.Status> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr PARTIAL_READING_jfieldId;
			[global::Android.Runtime.Register ("PARTIAL_READING")]
			public static global::Tellalix.MeterReading.MeterReadingResult.Status PartialReading {
				get {
					if (PARTIAL_READING_jfieldId == IntPtr.Zero)
						PARTIAL_READING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PARTIAL_READING", "Lcom/tellalix/meterreading/MeterReadingResult$Status;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PARTIAL_READING_jfieldId);
					return Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingResult.Status> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Every cached ID above is resolved against this class reference, so it is what each
			/// first lookup depends on.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/tellalix/meterreading/MeterReadingResult$Status", ref java_class_handle);
				}
			}

			/// <summary>
			/// Tells the Java.Lang.Object base class which Java class this binding stands for.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// The managed type paired with ThresholdClass; both describe Status itself.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Status); }
			}
#pragma warning restore 1591
			
		}
	}
}
