using System;
using Android.Runtime;
using Java.Interop;

namespace Tellalix.MeterReading {
	/// <summary>
	/// <para>Appearance of a meter as the 'type' determines what kind of display the meter has.</para>
	/// </summary>
	/// <java-name>
	/// com/tellalix/meterreading/MeterAppearance
	/// </java-name>
	[global::Android.Runtime.Register ("com/tellalix/meterreading/MeterAppearance", DoNotGenerateAcw=true)]
	public sealed class MeterAppearance : global::Java.Lang.Enum {
		/// <summary>
		/// Each constant's static field ID is looked up on first read and reused after that. Zero
		/// means it has not been looked up yet.
		/// </summary>
		static IntPtr BLOOD_PRESSURE_jfieldId;
		static IntPtr INVALID_jfieldId;
		static IntPtr LCD_jfieldId;
		static IntPtr LCD_EDL21_jfieldId;
		static IntPtr MECHANICAL_BLACK_jfieldId;
		static IntPtr MECHANICAL_BLACK_OR_LCD_EDL21_jfieldId;
		static IntPtr MECHANICAL_WHITE_jfieldId;
		static IntPtr UNKNOWN_jfieldId;
		internal static IntPtr java_class_handle;
		
		/// <summary>
		/// Internal, so code outside this assembly gets values only from the Java constants, for
		/// example through Lcd or Values().
		/// </summary>
		internal MeterAppearance (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// <para>Used for blood pressure meter LCD displays. For 7 segment displays with dots rather than bars.</para>
		/// </summary>
		[Register ("BLOOD_PRESSURE")]
		public static Tellalix.MeterReading.MeterAppearance BloodPressure {
			// Every descriptor in this class must match the enum's binary name exactly, or the
			// lookup fails at runtime.
			get {
				if (BLOOD_PRESSURE_jfieldId == IntPtr.Zero)
					BLOOD_PRESSURE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BLOOD_PRESSURE", "Lcom/tellalix/meterreading/MeterAppearance;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BLOOD_PRESSURE_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.MeterAppearance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		
		/// <summary>
		/// <para>Meter recognition has no meter / no meter we know .</para>
		/// </summary>
		[Register ("INVALID")]
		public static Tellalix.MeterReading.MeterAppearance Invalid {
			// Distinct from Unknown, which marks detection still in progress. A check for one does
			// not cover the other.
			get {
				if (INVALID_jfieldId == IntPtr.Zero)
					INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVALID", "Lcom/tellalix/meterreading/MeterAppearance;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INVALID_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.MeterAppearance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		
		/// <summary>
		/// <para>The meter shows electronic LCD display, label text positioned near LCD.</para>
		/// </summary>
		[Register ("LCD")]
		public static Tellalix.MeterReading.MeterAppearance Lcd {
			get {
				if (LCD_jfieldId == IntPtr.Zero)
					LCD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LCD", "Lcom/tellalix/meterreading/MeterAppearance;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LCD_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.MeterAppearance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		
		/// <summary>
		/// <para>The meter shows LCD EDL21 display, label text is positioned on the top left of the LCD.</para>
		/// </summary>
		[Register ("LCD_EDL21")]
		public static Tellalix.MeterReading.MeterAppearance LcdEdl21 {
			get {
				if (LCD_EDL21_jfieldId == IntPtr.Zero)
					LCD_EDL21_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LCD_EDL21", "Lcom/tellalix/meterreading/MeterAppearance;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LCD_EDL21_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.MeterAppearance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		
		/// <summary>
		/// <para>Classic mechanical meter appearance. Most plain, optional colored digit or pointer indicators, at least two digits visible. The meter appearance has black hands / black-framed hands / black truncated or accountant digits  (black truncated or accountant digits are rendered a bit lighter than plain black digits typically, because of the shadow on the left and right side .</para>
		/// </summary>
		[Register ("MECHANICAL_BLACK")]
		public static Tellalix.MeterReading.MeterAppearance MechanicalBlack {
			get {
				if (MECHANICAL_BLACK_jfieldId == IntPtr.Zero)
					MECHANICAL_BLACK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MECHANICAL_BLACK", "Lcom/tellalix/meterreading/MeterAppearance;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MECHANICAL_BLACK_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.MeterAppearance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		
		/// <summary>
		/// <para>LCD render was detected, but it is not known if it is the MECHANICAL_BLACK or the LCD_EDL21 appearance. Evaluate image to determine if it is the LCD renderer or the MECHANICAL_BLACK renderer.</para>
		/// </summary>
		[Register ("MECHANICAL_BLACK_OR_LCD_EDL21")]
		public static Tellalix.MeterReading.MeterAppearance MechanicalBlackOrLcdEdl21 {
			// This result names two possible appearances rather than a final one, so code that
			// branches on appearance needs a case for it besides MechanicalBlack and LcdEdl21.
			get {
				if (MECHANICAL_BLACK_OR_LCD_EDL21_jfieldId == IntPtr.Zero)
					MECHANICAL_BLACK_OR_LCD_EDL21_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MECHANICAL_BLACK_OR_LCD_EDL21", "Lcom/tellalix/meterreading/MeterAppearance;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MECHANICAL_BLACK_OR_LCD_EDL21_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.MeterAppearance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		
		/// <summary>
		/// <para>Classic mechanical meter appearance using white hands and digits for visible dial area of the meter. Most plain, optional colored digit or pointer indicators, at least two digits visible.</para>
		/// </summary>
		[Register ("MECHANICAL_WHITE")]
		public static Tellalix.MeterReading.MeterAppearance MechanicalWhite {
			get {
				if (MECHANICAL_WHITE_jfieldId == IntPtr.Zero)
					MECHANICAL_WHITE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MECHANICAL_WHITE", "Lcom/tellalix/meterreading/MeterAppearance;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MECHANICAL_WHITE_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.MeterAppearance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		
		/// <summary>
		/// <para>Unknown appearance style. Detection in progress.</para>
		/// </summary>
		[Register ("UNKNOWN")]
		public static Tellalix.MeterReading.MeterAppearance Unknown {
			get {
				if (UNKNOWN_jfieldId == IntPtr.Zero)
					UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/tellalix/meterreading/MeterAppearance;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.MeterAppearance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		internal static IntPtr class_ref {
			get {
				// Resolved once, and the global reference is kept in java_class_handle for all
				// later lookups.
				return JNIEnv.FindClass ("com/tellalix/meterreading/MeterAppearance", ref java_class_handle);
			}
		}
		
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (MeterAppearance); }
		}

		static IntPtr id_getStringValue;
		public string StringValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/enum-type[@name='MeterAppearance']/method[@name='getStringValue' and count(parameter)=0]"
			[Register ("getStringValue", "()Ljava/lang/String;", "GetGetStringValueHandler")]
			get {
				// Method IDs belong to the class, not to an instance, so one lookup serves every
				// constant.
				if (id_getStringValue == IntPtr.Zero)
					id_getStringValue = JNIEnv.GetMethodID (class_ref, "getStringValue", "()Ljava/lang/String;");
				try {
					// GetString turns the returned java.lang.String into a .NET string and
					// releases the local reference. A null Java string comes back as null.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getStringValue), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		
		static IntPtr id_meterAppearanceFromString_Ljava_lang_String_;
		static IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/enum-type[@name='MeterAppearance']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/tellalix/meterreading/MeterAppearance;", "")]
		public static unsafe Tellalix.MeterReading.MeterAppearance[] Values ()
		{
			// values() builds a new Java array in declaration order on every call. Keep the result
			// rather than calling this in a loop.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/tellalix/meterreading/MeterAppearance;");
			try {
				// The Java array reference is released through TransferLocalRef once the managed
				// array of MeterAppearance wrappers has been built.
				return (Tellalix.MeterReading.MeterAppearance[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Tellalix.MeterReading.MeterAppearance));
			} finally {
			}
		}
		
	}
}
