/*
 * Lets C# code implement or call the Java callback interface CameraListener, which reports when
 * the camera is ready and when its layout changes. ICameraListener declares the two callbacks, and
 * ICameraListenerInvoker wraps a Java object that implements them. Calls from Java enter through
 * the static n_ methods, which wrap the raw JNI handles and forward to the C# implementation.
 * Calls from C# on an invoker go the other way, through JNIEnv.CallVoidMethod on the wrapped
 * Handle. Method IDs are looked up per invoker on the concrete class in class_ref, which the
 * constructor acquires and Dispose releases.
 */
using System;
using Android.Runtime;

namespace Tellalix.MeterReading {
	/// <summary>
	/// Binds the Java interface com/tellalix/meterreading/CameraListener; calls from Java are
	/// routed through ICameraListenerInvoker, so the JNI method signatures in the Register
	/// attributes must match the Java side exactly or dispatch fails at runtime.
	/// </summary>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tellalix.meterreading']/interface[@name='CameraListener']"
	[Register ("com/tellalix/meterreading/CameraListener", "", "Tellalix.MeterReading.ICameraListenerInvoker")]
	public partial interface ICameraListener : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/interface[@name='CameraListener']/method[@name='onCameraReady' and count(parameter)=1 and parameter[1][@type='com.tellalix.meterreading.MeterReadingFragment']]"
		[Register ("onCameraReady", "(Lcom/tellalix/meterreading/MeterReadingFragment;)V", "GetOnCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_Handler:Tellalix.MeterReading.ICameraListenerInvoker, MeterReading-Xamarin.Droid")]
		void OnCameraReady (global::Tellalix.MeterReading.MeterReadingFragment fragment);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/interface[@name='CameraListener']/method[@name='onLayoutChanged' and count(parameter)=6 and parameter[1][@type='com.tellalix.meterreading.MeterReadingFragment'] and parameter[2][@type='boolean'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
		[Register ("onLayoutChanged", "(Lcom/tellalix/meterreading/MeterReadingFragment;ZIIII)V", "GetOnLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIIIHandler:Tellalix.MeterReading.ICameraListenerInvoker, MeterReading-Xamarin.Droid")]
		void OnLayoutChanged (global::Tellalix.MeterReading.MeterReadingFragment fragment, bool changed, int left, int top, int right, int bottom);

	}

	[global::Android.Runtime.Register ("com/tellalix/meterreading/CameraListener", DoNotGenerateAcw=true)]
	internal partial class ICameraListenerInvoker : global::Java.Lang.Object, ICameraListener {
		/// <summary>
		/// The interface class is found when the type initializes; only Validate uses it, to check
		/// that a handle really implements CameraListener.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/tellalix/meterreading/CameraListener");

		/// <summary>
		/// Concrete Java class of the wrapped object, held as a global reference so method IDs can
		/// be resolved on it across calls; it is IntPtr.Zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Validate runs as the base-constructor argument, so a handle of the wrong type throws
		/// before class_ref is taken.
		/// </summary>
		public ICameraListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer) {
			var type = JNIEnv.GetObjectClass (Handle);
			// GetObjectClass gives a local reference that ends with the current JNI frame, so it
			// is promoted to a global one and the local is deleted at once.
			class_ref = JNIEnv.NewGlobalRef (type);
			JNIEnv.DeleteLocalRef (type);
		}

		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ICameraListenerInvoker); }
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.tellalix.meterreading']/interface[@name='CameraListener']"
		public static ICameraListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// Resolves a raw handle to an ICameraListener through the runtime's peer lookup,
			// honoring the ownership mode the caller passes.
			return global::Java.Lang.Object.GetObject<ICameraListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// For example, a handle to a java.lang.String throws with a message naming
			// java.lang.String and com.tellalix.meterreading.CameraListener; InvariantCulture
			// keeps the text the same on every device locale.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format (global::System.Globalization.CultureInfo.InvariantCulture, @"Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance (handle), "com.tellalix.meterreading.CameraListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global reference is freed once and the field zeroed, so a repeated Dispose skips
			// the delete; the base is disposed last, after the class reference is gone.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		static Delegate cb_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name written in the Register attribute on
		/// ICameraListener.OnCameraReady, so renaming one without the other breaks the Java-to-C#
		/// link. The delegate is built on first request and kept in the static field above.
		/// </summary>
		static Delegate GetOnCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_Handler ()
		{
			if (cb_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_ == null)
				cb_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_);
			return cb_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_;
		}

		static void n_OnCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because both references belong to the calling Java frame; the
			// receiver is mapped back to the C# object that implements ICameraListener.
			var __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.ICameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnCameraReady (p0);
		}
#pragma warning restore 0169

		IntPtr id_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_;
		public unsafe void OnCameraReady (global::Tellalix.MeterReading.MeterReadingFragment p0)
		{
			// The method ID is cached per instance, not statically, because class_ref is the
			// concrete class of this particular Java object.
			if (id_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_ == IntPtr.Zero)
				id_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_ = JNIEnv.GetMethodID (class_ref, "onCameraReady", "(Lcom/tellalix/meterreading/MeterReadingFragment;)V");
			JValue* __args = stackalloc JValue [1];
			// A null fragment is sent as a null Java reference instead of reading Handle from
			// null.
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_, __args);
		}
		static Delegate cb_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII;
#pragma warning disable 0169
		static Delegate GetOnLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIIIHandler ()
		{
			// The Action type list mirrors the JNI signature: environment, receiver and fragment,
			// then the boolean and four ints.
			if (cb_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII == null)
				cb_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, int, int, int, int>) n_OnLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII);
			return cb_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII;
		}

		/// <summary>
		/// The bool and int arguments arrive as plain values, so only the fragment needs wrapping.
		/// </summary>
		static void n_OnLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2, int p3, int p4, int p5)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.ICameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnLayoutChanged (p0, p1, p2, p3, p4, p5);
		}
#pragma warning restore 0169

		IntPtr id_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII;
		public unsafe void OnLayoutChanged (global::Tellalix.MeterReading.MeterReadingFragment p0, bool p1, int p2, int p3, int p4, int p5)
		{
			if (id_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII == IntPtr.Zero)
				id_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII = JNIEnv.GetMethodID (class_ref, "onLayoutChanged", "(Lcom/tellalix/meterreading/MeterReadingFragment;ZIIII)V");
			// Slots must follow the ZIIII order after the fragment: changed, left, top, right,
			// bottom. For example, changed true with bounds 0, 0, 1080, 1920 fills slots 1 to 5
			// with true, 0, 0, 1080, 1920.
			JValue* __args = stackalloc JValue [6];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			__args [4] = new JValue (p4);
			__args [5] = new JValue (p5);
			JNIEnv.CallVoidMethod (Handle, id_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII, __args);
		}
	}

}
