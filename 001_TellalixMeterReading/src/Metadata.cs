/*
 * Wraps a Java object and Java enum so C# code can read and write their fields through JNI. Each
 * property looks up its Java field ID on first use, keeps it in a static, and then reads or writes
 * the field on the Java instance behind Handle. Every field and method lookup passes through
 * class_ref, which resolves the Java class and keeps its handle in java_class_handle.
 * Object-valued getters hand the returned local reference to a managed wrapper. Setters create a
 * temporary local reference and delete it once the field holds the value. The nested CaptureType
 * reads its constants as static fields on its own Java class and gets the full set from that
 * class's values() method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Tellalix.MeterReading {

	/// <summary>
	/// Metadata for a stream of frames
	/// </summary>
	[global::Android.Runtime.Register ("com/tellalix/meterreading/Metadata", DoNotGenerateAcw=true)]
	public class Metadata : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI field IDs, one per Java field, where IntPtr.Zero means the ID has not been
		/// looked up yet. JNI field IDs stay valid while the class stays loaded, so each one is
		/// looked up at most once per successful lookup.
		/// </summary>
		static IntPtr captureType_jfieldId;
		static IntPtr detectedRegions_jfieldId;
		static IntPtr frameNumber_jfieldId;
		static IntPtr recognizedMeterAppearance_jfieldId;
		static IntPtr regionOfInterest_jfieldId;
		static IntPtr secondsSinceDetection_jfieldId;
		static IntPtr secondsSinceStart_jfieldId;
		static IntPtr torchOn_jfieldId;
		static IntPtr zoom_jfieldId;
		/// <summary>
		/// Passed by ref to JNIEnv.FindClass, which stores the resolved class handle here for reuse
		/// by every later class_ref access.
		/// </summary>
		internal static IntPtr java_class_handle;
		
		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class whether this wrapper
		/// takes over that reference or must make its own.
		/// </summary>
		protected Metadata (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// Type of capture (manual or automatic)
		/// </summary>
		[Register ("captureType")]
		public Tellalix.MeterReading.Metadata.CaptureType CaptureTypeField {
			get {
				// The type signature must match the declared Java field type exactly, including
				// the $ that marks the nested class, or the field lookup fails.
				if (captureType_jfieldId == IntPtr.Zero)
					captureType_jfieldId = JNIEnv.GetFieldID (class_ref, "captureType", "Lcom/tellalix/meterreading/Metadata$CaptureType;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, captureType_jfieldId);
				// TransferLocalRef hands the local reference from GetObjectField to the returned
				// wrapper, which is why it is not deleted here, unlike in the setter.
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.Metadata.CaptureType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (captureType_jfieldId == IntPtr.Zero)
					captureType_jfieldId = JNIEnv.GetFieldID (class_ref, "captureType", "Lcom/tellalix/meterreading/Metadata$CaptureType;");
				// ToLocalJniHandle makes a new local reference for value. SetField stores the
				// object in the Java field, which then keeps it alive independently, so the
				// finally can delete the temporary reference even if SetField throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, captureType_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		/// <summary>
		/// regions of the image that contains a meter
		/// </summary>
		[Register ("detectedRegions")]
		public System.Collections.IList DetectedRegions {
			// Returns a managed IList view over the java.util.List held in the field, rather than
			// a snapshot of it.
			get {
				if (detectedRegions_jfieldId == IntPtr.Zero)
					detectedRegions_jfieldId = JNIEnv.GetFieldID (class_ref, "detectedRegions", "Ljava/util/List;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, detectedRegions_jfieldId);
				// JavaList.FromJniHandle wraps the list handle and takes ownership of the local
				// reference returned by GetObjectField.
				return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (detectedRegions_jfieldId == IntPtr.Zero)
					detectedRegions_jfieldId = JNIEnv.GetFieldID (class_ref, "detectedRegions", "Ljava/util/List;");
				// Unlike the object setters, which use JNIEnv.ToLocalJniHandle, this one uses
				// JavaList.ToLocalJniHandle to turn the managed IList into a local Java list
				// reference. The finally then deletes that reference after the store.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, detectedRegions_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		/// <summary>
		/// current frame number (0-based)
		/// </summary>
		[Register ("frameNumber")]
		public int FrameNumber {
			get {
				if (frameNumber_jfieldId == IntPtr.Zero)
					frameNumber_jfieldId = JNIEnv.GetFieldID (class_ref, "frameNumber", "I");
				// Primitive fields use the getter that matches the signature, here "I" for a Java
				// int. No reference is involved, so there is nothing to release.
				return JNIEnv.GetIntField (Handle, frameNumber_jfieldId);
			}
			set {
				if (frameNumber_jfieldId == IntPtr.Zero)
					frameNumber_jfieldId = JNIEnv.GetFieldID (class_ref, "frameNumber", "I");
				try {
					// The int is passed by value to SetField, so no local reference is created or
					// needs deleting.
					JNIEnv.SetField (Handle, frameNumber_jfieldId, value);
				} finally {
				}
			}
		}
		
		/// <summary>
		/// the appearance of the detected meter
		/// </summary>
		[Register ("recognizedMeterAppearance")]
		public Tellalix.MeterReading.MeterAppearance RecognizedMeterAppearance {
			// Each call reads the Java field again and returns a wrapper for whatever constant it
			// holds at that moment.
			get {
				if (recognizedMeterAppearance_jfieldId == IntPtr.Zero)
					recognizedMeterAppearance_jfieldId = JNIEnv.GetFieldID (class_ref, "recognizedMeterAppearance", "Lcom/tellalix/meterreading/MeterAppearance;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, recognizedMeterAppearance_jfieldId);
				return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.MeterAppearance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (recognizedMeterAppearance_jfieldId == IntPtr.Zero)
					recognizedMeterAppearance_jfieldId = JNIEnv.GetFieldID (class_ref, "recognizedMeterAppearance", "Lcom/tellalix/meterreading/MeterAppearance;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, recognizedMeterAppearance_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		/// <summary>
		/// the ROI in which the meter should be held
		/// </summary>
		[Register ("regionOfInterest")]
		public global::Android.Graphics.Rect RegionOfInterest {
			get {
				if (regionOfInterest_jfieldId == IntPtr.Zero)
					regionOfInterest_jfieldId = JNIEnv.GetFieldID (class_ref, "regionOfInterest", "Landroid/graphics/Rect;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, regionOfInterest_jfieldId);
				// The Rect returned wraps the Java object stored in the field, so any change made
				// through it happens on the Java Rect that the field references.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (regionOfInterest_jfieldId == IntPtr.Zero)
					regionOfInterest_jfieldId = JNIEnv.GetFieldID (class_ref, "regionOfInterest", "Landroid/graphics/Rect;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, regionOfInterest_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		/// <summary>
		/// elapsed seconds since the template has been recognized, in seconds
		/// </summary>
		[Register ("secondsSinceDetection")]
		public double SecondsSinceDetection {
			get {
				if (secondsSinceDetection_jfieldId == IntPtr.Zero)
					secondsSinceDetection_jfieldId = JNIEnv.GetFieldID (class_ref, "secondsSinceDetection", "D");
				// "D" is the JNI signature for a Java double. A mismatch such as "F" would make
				// the field lookup fail.
				return JNIEnv.GetDoubleField (Handle, secondsSinceDetection_jfieldId);
			}
			set {
				if (secondsSinceDetection_jfieldId == IntPtr.Zero)
					secondsSinceDetection_jfieldId = JNIEnv.GetFieldID (class_ref, "secondsSinceDetection", "D");
				try {
					JNIEnv.SetField (Handle, secondsSinceDetection_jfieldId, value);
				} finally {
				}
			}
		}
		
		/// <summary>
		/// seconds since start includes time needed to start up the camera
		/// </summary>
		[Register ("secondsSinceStart")]
		public double SecondsSinceStart {
			get {
				if (secondsSinceStart_jfieldId == IntPtr.Zero)
					secondsSinceStart_jfieldId = JNIEnv.GetFieldID (class_ref, "secondsSinceStart", "D");
				// Read fresh from the Java object on every access, so two reads can differ if the
				// Java side updates the field in between.
				return JNIEnv.GetDoubleField (Handle, secondsSinceStart_jfieldId);
			}
			set {
				if (secondsSinceStart_jfieldId == IntPtr.Zero)
					secondsSinceStart_jfieldId = JNIEnv.GetFieldID (class_ref, "secondsSinceStart", "D");
				try {
					JNIEnv.SetField (Handle, secondsSinceStart_jfieldId, value);
				} finally {
				}
			}
		}
		
		/// <summary>
		/// is the torch on?
		/// </summary>
		[Register ("torchOn")]
		public bool TorchOn {
			get {
				if (torchOn_jfieldId == IntPtr.Zero)
					torchOn_jfieldId = JNIEnv.GetFieldID (class_ref, "torchOn", "Z");
				// "Z" is the JNI signature for a Java boolean.
				return JNIEnv.GetBooleanField (Handle, torchOn_jfieldId);
			}
			set {
				if (torchOn_jfieldId == IntPtr.Zero)
					torchOn_jfieldId = JNIEnv.GetFieldID (class_ref, "torchOn", "Z");
				try {
					JNIEnv.SetField (Handle, torchOn_jfieldId, value);
				} finally {
				}
			}
		}
		
		/// <summary>
		/// currently set zoom factor
		/// </summary>
		[Register ("zoom")]
		public double Zoom {
			get {
				if (zoom_jfieldId == IntPtr.Zero)
					zoom_jfieldId = JNIEnv.GetFieldID (class_ref, "zoom", "D");
				// Returns the double stored in the Java field unchanged, with no scaling or range
				// check on the C# side.
				return JNIEnv.GetDoubleField (Handle, zoom_jfieldId);
			}
			set {
				if (zoom_jfieldId == IntPtr.Zero)
					zoom_jfieldId = JNIEnv.GetFieldID (class_ref, "zoom", "D");
				try {
					JNIEnv.SetField (Handle, zoom_jfieldId, value);
				} finally {
				}
			}
		}
		
		/// <summary>
		/// Resolved on every access, but FindClass returns the handle already stored in
		/// java_class_handle after the first successful lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/tellalix/meterreading/Metadata", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// Reports this binding's Java class and managed type to the Java.Lang.Object base class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (Metadata); }
		}

		/// <summary>
		/// Type of the capture. Distinguishes if the values have been captured manually or in a fully automatic way.
		/// </summary>
		[global::Android.Runtime.Register ("com/tellalix/meterreading/Metadata$CaptureType", DoNotGenerateAcw=true)]
		public sealed class CaptureType : global::Java.Lang.Enum {
			/// <summary>
			/// Cached static field IDs for the enum constants, each filled on first access to its
			/// property.
			/// </summary>
			static IntPtr MANUAL_jfieldId;
			static IntPtr OCR_jfieldId;
			static IntPtr TIMEOUT_jfieldId;
			static IntPtr TIMEOUT_AFTER_LAST_DETECTION_jfieldId;
			static IntPtr TIMEOUT_UNREADABLE_COUNTER_jfieldId;
			/// <summary>
			/// Separate from Metadata.java_class_handle, because the nested enum is its own Java
			/// class with its own handle.
			/// </summary>
			internal static IntPtr java_class_handle;
			
			/// <summary>
			/// Internal, so code outside the assembly gets instances through the static properties
			/// or Values rather than by constructing them.
			/// </summary>
			internal CaptureType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			
			/// <summary>
			/// manual capture
			/// </summary>
			[Register ("MANUAL")]
			public static Tellalix.MeterReading.Metadata.CaptureType Manual {
				get {
					if (MANUAL_jfieldId == IntPtr.Zero)
						MANUAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MANUAL", "Lcom/tellalix/meterreading/Metadata$CaptureType;");
					// Enum constants are static fields, so they are read from class_ref rather
					// than from an instance Handle. Each read yields a new local reference, which
					// the wrapper takes over.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MANUAL_jfieldId);
					return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.Metadata.CaptureType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
			
			
			/// <summary>
			/// capture with OCR (automatic capture)
			/// </summary>
			[Register ("OCR")]
			public static Tellalix.MeterReading.Metadata.CaptureType Ocr {
				get {
					if (OCR_jfieldId == IntPtr.Zero)
						OCR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OCR", "Lcom/tellalix/meterreading/Metadata$CaptureType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OCR_jfieldId);
					return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.Metadata.CaptureType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
			
			
			/// <summary>
			/// capture after timeout without detection (automatic capture)
			/// </summary>
			[Register ("TIMEOUT")]
			public static Tellalix.MeterReading.Metadata.CaptureType Timeout {
				get {
					if (TIMEOUT_jfieldId == IntPtr.Zero)
						TIMEOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMEOUT", "Lcom/tellalix/meterreading/Metadata$CaptureType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TIMEOUT_jfieldId);
					return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.Metadata.CaptureType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
			
			
			/// <summary>
			/// capture after timeout after the last detection (automatic capture)
			/// </summary>
			[Register ("TIMEOUT_AFTER_LAST_DETECTION")]
			public static Tellalix.MeterReading.Metadata.CaptureType TimeoutAfterLastDetection {
				get {
					if (TIMEOUT_AFTER_LAST_DETECTION_jfieldId == IntPtr.Zero)
						TIMEOUT_AFTER_LAST_DETECTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMEOUT_AFTER_LAST_DETECTION", "Lcom/tellalix/meterreading/Metadata$CaptureType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TIMEOUT_AFTER_LAST_DETECTION_jfieldId);
					return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.Metadata.CaptureType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
			
			
			/// <summary>
			/// capture after timeout unreadable counter was exceeded (automatic capture)
			/// </summary>
			[Register ("TIMEOUT_UNREADABLE_COUNTER")]
			public static Tellalix.MeterReading.Metadata.CaptureType TimeoutUnreadableCounter {
				get {
					if (TIMEOUT_UNREADABLE_COUNTER_jfieldId == IntPtr.Zero)
						TIMEOUT_UNREADABLE_COUNTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMEOUT_UNREADABLE_COUNTER", "Lcom/tellalix/meterreading/Metadata$CaptureType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TIMEOUT_UNREADABLE_COUNTER_jfieldId);
					return global::Java.Lang.Object.GetObject<Tellalix.MeterReading.Metadata.CaptureType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
			
			/// <summary>
			/// Resolves the nested enum class by its binary name, Metadata$CaptureType, and keeps
			/// the handle in this class's own java_class_handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/tellalix/meterreading/Metadata$CaptureType", ref java_class_handle);
				}
			}
			
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return typeof (CaptureType); }
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			/// <summary>
			/// Method ID for the static values() method, looked up once and reused.
			/// </summary>
			static IntPtr id_values;
			[Register ("values", "()[Lcom/tellalix/meterreading/Metadata$CaptureType;", "")]
			public static unsafe Tellalix.MeterReading.Metadata.CaptureType[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/tellalix/meterreading/Metadata$CaptureType;");
				try {
					// Each call invokes Java values() again, which returns a new array of the
					// constants in declaration order. GetArray converts it to a managed
					// CaptureType[] and takes ownership of the array reference.
					return (Tellalix.MeterReading.Metadata.CaptureType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Tellalix.MeterReading.Metadata.CaptureType));
				} finally {
				}
			}
			
		}
		
	}
}
