/*
 * Exposes the Java enum com.tellalix.meterreading.BarcodeFormat to C# over JNI, with one static
 * property per barcode constant. Each property looks up its Java field ID on first use and keeps
 * it in a matching static IntPtr. It then reads the static field and wraps the returned reference
 * as a BarcodeFormat. Every lookup goes through class_ref, which finds the Java class once and
 * keeps its handle in java_class_handle. StringValue and DescribeContents call Java instance
 * methods on the wrapped object's Handle, while Values calls the static values() method and turns
 * the Java array into a managed BarcodeFormat array.
 */
using System;
using Android.Runtime;

namespace Tellalix.MeterReading {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']"
	[global::Android.Runtime.Register ("com/tellalix/meterreading/BarcodeFormat", DoNotGenerateAcw=true)]
	public sealed partial class BarcodeFormat : global::Java.Lang.Enum, global::Android.OS.IParcelable {

		/// <summary>
		/// Cached JNI field ID for AZTEC, where IntPtr.Zero means not yet resolved. On the first
		/// read of Aztec the check finds Zero and GetStaticFieldID stores the ID; later reads skip
		/// straight to GetStaticObjectField. Each constant below repeats this pattern with its own
		/// field.
		/// </summary>
		static IntPtr AZTEC_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/field[@name='AZTEC']"
		[Register ("AZTEC")]
		public static Tellalix.MeterReading.BarcodeFormat Aztec {
			get {
				// The field name and type signature passed to GetStaticFieldID must match the Java
				// constant exactly; a mismatch fails at runtime, not at build time.
				if (AZTEC_jfieldId == IntPtr.Zero)
					AZTEC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AZTEC", "Lcom/tellalix/meterreading/BarcodeFormat;");
				// GetStaticObjectField hands back a fresh local JNI reference on every read, so
				// the Java constant is fetched anew each time rather than held on the C# side.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AZTEC_jfieldId);
				// TransferLocalRef gives that local reference to GetObject to release, so repeated
				// reads of the property do not accumulate local references.
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.BarcodeFormat> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// CODE_128 uses the same lazy lookup as AZTEC; only the Java field name differs, and it
		/// must keep the underscore spelling of the Java constant.
		/// </summary>
		static IntPtr CODE_128_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/field[@name='CODE_128']"
		[Register ("CODE_128")]
		public static Tellalix.MeterReading.BarcodeFormat Code128 {
			get {
				if (CODE_128_jfieldId == IntPtr.Zero)
					CODE_128_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODE_128", "Lcom/tellalix/meterreading/BarcodeFormat;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CODE_128_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.BarcodeFormat> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CODE_39_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/field[@name='CODE_39']"
		[Register ("CODE_39")]
		public static Tellalix.MeterReading.BarcodeFormat Code39 {
			get {
				if (CODE_39_jfieldId == IntPtr.Zero)
					CODE_39_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODE_39", "Lcom/tellalix/meterreading/BarcodeFormat;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CODE_39_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.BarcodeFormat> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CODE_93_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/field[@name='CODE_93']"
		[Register ("CODE_93")]
		public static Tellalix.MeterReading.BarcodeFormat Code93 {
			get {
				if (CODE_93_jfieldId == IntPtr.Zero)
					CODE_93_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODE_93", "Lcom/tellalix/meterreading/BarcodeFormat;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CODE_93_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.BarcodeFormat> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The C# name DataMatrix differs from the Java field DATA_MATRIX, and only the Java
		/// spelling works for GetStaticFieldID.
		/// </summary>
		static IntPtr DATA_MATRIX_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/field[@name='DATA_MATRIX']"
		[Register ("DATA_MATRIX")]
		public static Tellalix.MeterReading.BarcodeFormat DataMatrix {
			get {
				if (DATA_MATRIX_jfieldId == IntPtr.Zero)
					DATA_MATRIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DATA_MATRIX", "Lcom/tellalix/meterreading/BarcodeFormat;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DATA_MATRIX_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.BarcodeFormat> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr EAN_13_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/field[@name='EAN_13']"
		[Register ("EAN_13")]
		public static Tellalix.MeterReading.BarcodeFormat Ean13 {
			get {
				if (EAN_13_jfieldId == IntPtr.Zero)
					EAN_13_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EAN_13", "Lcom/tellalix/meterreading/BarcodeFormat;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EAN_13_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.BarcodeFormat> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr EAN_8_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/field[@name='EAN_8']"
		[Register ("EAN_8")]
		public static Tellalix.MeterReading.BarcodeFormat Ean8 {
			get {
				if (EAN_8_jfieldId == IntPtr.Zero)
					EAN_8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EAN_8", "Lcom/tellalix/meterreading/BarcodeFormat;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EAN_8_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.BarcodeFormat> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ITF_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/field[@name='ITF']"
		[Register ("ITF")]
		public static Tellalix.MeterReading.BarcodeFormat Itf {
			get {
				if (ITF_jfieldId == IntPtr.Zero)
					ITF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ITF", "Lcom/tellalix/meterreading/BarcodeFormat;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ITF_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.BarcodeFormat> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PDF417_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/field[@name='PDF417']"
		[Register ("PDF417")]
		public static Tellalix.MeterReading.BarcodeFormat Pdf417 {
			get {
				if (PDF417_jfieldId == IntPtr.Zero)
					PDF417_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PDF417", "Lcom/tellalix/meterreading/BarcodeFormat;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PDF417_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.BarcodeFormat> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr QR_CODE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/field[@name='QR_CODE']"
		[Register ("QR_CODE")]
		public static Tellalix.MeterReading.BarcodeFormat QrCode {
			get {
				if (QR_CODE_jfieldId == IntPtr.Zero)
					QR_CODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QR_CODE", "Lcom/tellalix/meterreading/BarcodeFormat;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, QR_CODE_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.BarcodeFormat> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr UPC_E_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/field[@name='UPC_E']"
		[Register ("UPC_E")]
		public static Tellalix.MeterReading.BarcodeFormat UpcE {
			get {
				if (UPC_E_jfieldId == IntPtr.Zero)
					UPC_E_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UPC_E", "Lcom/tellalix/meterreading/BarcodeFormat;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UPC_E_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.BarcodeFormat> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Holds the Java class reference once FindClass has resolved it; class_ref passes it by
		/// ref, so the class is searched for only while this is still IntPtr.Zero.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/tellalix/meterreading/BarcodeFormat", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding stands for; both name BarcodeFormat itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeFormat); }
		}

		/// <summary>
		/// This constructor lets GetObject and GetArray build a C# peer around an existing Java
		/// BarcodeFormat reference.
		/// </summary>
		internal BarcodeFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Instance method ID for getStringValue, resolved on the first read of StringValue and
		/// shared by all instances because it is looked up on class_ref.
		/// </summary>
		static IntPtr id_getStringValue;
		public unsafe string StringValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/method[@name='getStringValue' and count(parameter)=0]"
			[Register ("getStringValue", "()Ljava/lang/String;", "GetGetStringValueHandler")]
			get {
				if (id_getStringValue == IntPtr.Zero)
					id_getStringValue = JNIEnv.GetMethodID (class_ref, "getStringValue", "()Ljava/lang/String;");
				try {
					// CallObjectMethod returns a local jstring reference; GetString converts it to
					// a C# string and, through TransferLocalRef, frees that reference.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getStringValue), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached ID for describeContents, the IParcelable member, resolved on the first call like
		/// the other method IDs.
		/// </summary>
		static IntPtr id_describeContents;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "")]
		public unsafe int DescribeContents ()
		{
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			try {
				// Runs the Java describeContents on this constant and returns its int unchanged.
				return JNIEnv.CallIntMethod  (Handle, id_describeContents);
			} finally {
			}
		}

		/// <summary>
		/// Resolved with GetStaticMethodID because values() belongs to the class, not to an
		/// instance.
		/// </summary>
		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/enum[@name='BarcodeFormat']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/tellalix/meterreading/BarcodeFormat;", "")]
		public static unsafe BarcodeFormat[] Values ()
		{
			if (id_values == IntPtr.Zero) {
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/tellalix/meterreading/BarcodeFormat;");
			}
			try {
				// values() yields a local reference to a Java array, and GetArray builds a managed
				// array from it with each element wrapped. The cast is needed because GetArray
				// returns an untyped Array. Java's values() lists constants in declaration order,
				// so the result follows the Java enum's order.
				return (BarcodeFormat[]) JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (BarcodeFormat));
			} finally {
			}
		}

		static IntPtr id_barcodeFormatFromString_Ljava_lang_String_;
		static IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
	}
}
