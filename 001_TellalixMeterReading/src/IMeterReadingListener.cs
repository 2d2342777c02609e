/*
 * Binds the Java MeterReadingListener interface, which adds a first-detection callback and a
 * scan-results callback to the CameraListener ones. IMeterReadingListenerInvoker wraps a Java
 * object that implements it and works in both directions. Its static n_ methods turn JNI handles
 * into C# objects and forward them to the C# implementation. Its instance methods send C#
 * arguments back through CallVoidMethod on the wrapped Handle. The inherited camera callbacks are
 * repeated here with their own cached delegates and method IDs. The constructor acquires class_ref
 * and Dispose releases it, and every method ID is looked up on that class.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Tellalix.MeterReading {
	/// <summary>
	/// Extends ICameraListener, so an implementation must also handle OnCameraReady and
	/// OnLayoutChanged. The Java list of MeterReadingResult is surfaced as IList, a Bitmap carries
	/// the captured image, and Metadata holds extra scan details; each handler is looked up by the
	/// name in its Register attribute, which must keep matching IMeterReadingListenerInvoker in the
	/// MeterReading-Xamarin.Droid assembly.
	/// </summary>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tellalix.meterreading']/interface[@name='MeterReadingListener']"
	[Register ("com/tellalix/meterreading/MeterReadingListener", "", "Tellalix.MeterReading.IMeterReadingListenerInvoker")]
	public partial interface IMeterReadingListener : IJavaObject, ICameraListener, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/interface[@name='MeterReadingListener']/method[@name='onFirstDetection' and count(parameter)=1 and parameter[1][@type='com.tellalix.meterreading.MeterReadingFragment']]"
		[Register ("onFirstDetection", "(Lcom/tellalix/meterreading/MeterReadingFragment;)V", "GetOnFirstDetection_Lcom_tellalix_meterreading_MeterReadingFragment_Handler:Tellalix.MeterReading.IMeterReadingListenerInvoker, MeterReading-Xamarin.Droid")]
		void OnFirstDetection (global::Tellalix.MeterReading.MeterReadingFragment fragment);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/interface[@name='MeterReadingListener']/method[@name='onScanReadings' and count(parameter)=4 and parameter[1][@type='com.tellalix.meterreading.MeterReadingFragment'] and parameter[2][@type='java.util.List&lt;com.tellalix.meterreading.MeterReadingResult&gt;'] and parameter[3][@type='android.graphics.Bitmap'] and parameter[4][@type='com.tellalix.meterreading.Metadata']]"
		[Register ("onScanReadings", "(Lcom/tellalix/meterreading/MeterReadingFragment;Ljava/util/List;Landroid/graphics/Bitmap;Lcom/tellalix/meterreading/Metadata;)V", "GetOnScanReadings_Lcom_tellalix_meterreading_MeterReadingFragment_Ljava_util_List_Landroid_graphics_Bitmap_Lcom_tellalix_meterreading_Metadata_Handler:Tellalix.MeterReading.IMeterReadingListenerInvoker, MeterReading-Xamarin.Droid")]
		void OnScanReadings (global::Tellalix.MeterReading.MeterReadingFragment fragment, global::System.Collections.Generic.IList<global::Tellalix.MeterReading.MeterReadingResult> results, global::Android.Graphics.Bitmap image, global::Tellalix.MeterReading.Metadata metadata);

	}

	[global::Android.Runtime.Register ("com/tellalix/meterreading/MeterReadingListener", DoNotGenerateAcw=true)]
	internal partial class IMeterReadingListenerInvoker : global::Java.Lang.Object, IMeterReadingListener {
		/// <summary>
		/// The interface class is resolved at type initialization; Validate checks handles against
		/// it, so an object that implements only CameraListener is rejected.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/tellalix/meterreading/MeterReadingListener");

		/// <summary>
		/// Per-instance global reference to the wrapped object's concrete class; every method ID
		/// below is resolved against it, and it is IntPtr.Zero once disposed.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Validate is evaluated as the base-constructor argument, so a mismatched handle throws
		/// InvalidCastException before class_ref is taken.
		/// </summary>
		public IMeterReadingListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer) {
			var type = JNIEnv.GetObjectClass (Handle);
			// The local class reference from GetObjectClass is promoted to a global one so it
			// outlives this JNI frame, then the local one is released.
			class_ref = JNIEnv.NewGlobalRef (type);
			JNIEnv.DeleteLocalRef (type);
		}

		/// <summary>
		/// Reports the concrete Java class rather than the interface, the same class on which the
		/// method IDs are looked up.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IMeterReadingListenerInvoker); }
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.tellalix.meterreading']/interface[@name='MeterReadingListener']"
		public static IMeterReadingListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// Maps a raw handle to an IMeterReadingListener using the ownership mode the caller
			// passes.
			return global::Java.Lang.Object.GetObject<IMeterReadingListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// For example, a handle whose Java class implements only CameraListener fails here;
			// the message names its class and com.tellalix.meterreading.MeterReadingListener and
			// is formatted with InvariantCulture.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format (global::System.Globalization.CultureInfo.InvariantCulture, @"Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance (handle), "com.tellalix.meterreading.MeterReadingListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the class reference once and zeroes it so a second Dispose skips the delete,
			// then disposes the base.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		static Delegate cb_onFirstDetection_Lcom_tellalix_meterreading_MeterReadingFragment_;
#pragma warning disable 0169
		/// <summary>
		/// Found by the exact name in the Register attribute of
		/// IMeterReadingListener.OnFirstDetection; the delegate is created on first request and
		/// reused after that.
		/// </summary>
		static Delegate GetOnFirstDetection_Lcom_tellalix_meterreading_MeterReadingFragment_Handler ()
		{
			if (cb_onFirstDetection_Lcom_tellalix_meterreading_MeterReadingFragment_ == null)
				cb_onFirstDetection_Lcom_tellalix_meterreading_MeterReadingFragment_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnFirstDetection_Lcom_tellalix_meterreading_MeterReadingFragment_);
			return cb_onFirstDetection_Lcom_tellalix_meterreading_MeterReadingFragment_;
		}

		static void n_OnFirstDetection_Lcom_tellalix_meterreading_MeterReadingFragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both handles belong to the Java caller, hence DoNotTransfer; the receiver maps back
			// to the C# listener.
			var __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.IMeterReadingListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnFirstDetection (p0);
		}
#pragma warning restore 0169

		IntPtr id_onFirstDetection_Lcom_tellalix_meterreading_MeterReadingFragment_;
		public unsafe void OnFirstDetection (global::Tellalix.MeterReading.MeterReadingFragment p0)
		{
			// Cached per instance because the ID comes from this object's own class_ref.
			if (id_onFirstDetection_Lcom_tellalix_meterreading_MeterReadingFragment_ == IntPtr.Zero)
				id_onFirstDetection_Lcom_tellalix_meterreading_MeterReadingFragment_ = JNIEnv.GetMethodID (class_ref, "onFirstDetection", "(Lcom/tellalix/meterreading/MeterReadingFragment;)V");
			JValue* __args = stackalloc JValue [1];
			// A null fragment becomes a null Java argument instead of a read of Handle from null.
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onFirstDetection_Lcom_tellalix_meterreading_MeterReadingFragment_, __args);
		}
		static Delegate cb_onScanReadings_Lcom_tellalix_meterreading_MeterReadingFragment_Ljava_util_List_Landroid_graphics_Bitmap_Lcom_tellalix_meterreading_Metadata_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for onScanReadings; its name is the long string in the Register attribute and
		/// must stay identical for the runtime to bind it.
		/// </summary>
		static Delegate GetOnScanReadings_Lcom_tellalix_meterreading_MeterReadingFragment_Ljava_util_List_Landroid_graphics_Bitmap_Lcom_tellalix_meterreading_Metadata_Handler ()
		{
			if (cb_onScanReadings_Lcom_tellalix_meterreading_MeterReadingFragment_Ljava_util_List_Landroid_graphics_Bitmap_Lcom_tellalix_meterreading_Metadata_ == null)
				cb_onScanReadings_Lcom_tellalix_meterreading_MeterReadingFragment_Ljava_util_List_Landroid_graphics_Bitmap_Lcom_tellalix_meterreading_Metadata_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnScanReadings_Lcom_tellalix_meterreading_MeterReadingFragment_Ljava_util_List_Landroid_graphics_Bitmap_Lcom_tellalix_meterreading_Metadata_);
			return cb_onScanReadings_Lcom_tellalix_meterreading_MeterReadingFragment_Ljava_util_List_Landroid_graphics_Bitmap_Lcom_tellalix_meterreading_Metadata_;
		}

		static void n_OnScanReadings_Lcom_tellalix_meterreading_MeterReadingFragment_Ljava_util_List_Landroid_graphics_Bitmap_Lcom_tellalix_meterreading_Metadata_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.IMeterReadingListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The java.util.List handle becomes a JavaList of MeterReadingResult so the C# handler
			// receives an IList; DoNotTransfer leaves the reference with the Java caller.
			var p1 = global::Android.Runtime.JavaList<global::Tellalix.MeterReading.MeterReadingResult>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			var p2 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p2, JniHandleOwnership.DoNotTransfer);
			// Bitmap and Metadata are each resolved to their own C# peer type before the handler
			// runs.
			var p3 = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.Metadata> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.OnScanReadings (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		IntPtr id_onScanReadings_Lcom_tellalix_meterreading_MeterReadingFragment_Ljava_util_List_Landroid_graphics_Bitmap_Lcom_tellalix_meterreading_Metadata_;
		public unsafe void OnScanReadings (global::Tellalix.MeterReading.MeterReadingFragment p0, global::System.Collections.Generic.IList<global::Tellalix.MeterReading.MeterReadingResult> p1, global::Android.Graphics.Bitmap p2, global::Tellalix.MeterReading.Metadata p3)
		{
			if (id_onScanReadings_Lcom_tellalix_meterreading_MeterReadingFragment_Ljava_util_List_Landroid_graphics_Bitmap_Lcom_tellalix_meterreading_Metadata_ == IntPtr.Zero)
				id_onScanReadings_Lcom_tellalix_meterreading_MeterReadingFragment_Ljava_util_List_Landroid_graphics_Bitmap_Lcom_tellalix_meterreading_Metadata_ = JNIEnv.GetMethodID (class_ref, "onScanReadings", "(Lcom/tellalix/meterreading/MeterReadingFragment;Ljava/util/List;Landroid/graphics/Bitmap;Lcom/tellalix/meterreading/Metadata;)V");
			// The C# list is turned into a local JNI reference before the call. This method owns
			// that reference, which is why the finally block deletes it.
			IntPtr native_p1 = global::Android.Runtime.JavaList<global::Tellalix.MeterReading.MeterReadingResult>.ToLocalJniHandle (p1);
			try {
				// Slots follow the Java signature order: fragment, list, bitmap, metadata. A null
				// fragment, bitmap or metadata goes across as a null reference.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				__args [3] = new JValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				JNIEnv.CallVoidMethod (Handle, id_onScanReadings_Lcom_tellalix_meterreading_MeterReadingFragment_Ljava_util_List_Landroid_graphics_Bitmap_Lcom_tellalix_meterreading_Metadata_, __args);
			} finally {
				// Deleting the local list reference even when CallVoidMethod throws keeps repeated
				// scans from piling up local references in a long-lived JNI frame.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
		/// <summary>
		/// The inherited CameraListener callbacks get their own delegate and method ID fields in
		/// this class and do not share those of ICameraListenerInvoker.
		/// </summary>
		static Delegate cb_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_;
#pragma warning disable 0169
		static Delegate GetOnCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_Handler ()
		{
			if (cb_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_ == null)
				cb_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_);
			return cb_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_;
		}

		static void n_OnCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The receiver is resolved as IMeterReadingListener, which inherits OnCameraReady; the
			// cast on the call below picks the ICameraListener member explicitly.
			var __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.IMeterReadingListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (native_p0, JniHandleOwnership.DoNotTransfer);
			((global::Tellalix.MeterReading.ICameraListener) __this).OnCameraReady (p0);
		}
#pragma warning restore 0169

		IntPtr id_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_;
		public unsafe void OnCameraReady (global::Tellalix.MeterReading.MeterReadingFragment p0)
		{
			// Looked up on class_ref, the concrete class, so it finds the implementation the Java
			// object provides for the inherited method.
			if (id_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_ == IntPtr.Zero)
				id_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_ = JNIEnv.GetMethodID (class_ref, "onCameraReady", "(Lcom/tellalix/meterreading/MeterReadingFragment;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_, __args);
		}
		static Delegate cb_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for Java calls to onLayoutChanged that arrive through this invoker, created on
		/// first request and kept in the static field.
		/// </summary>
		static Delegate GetOnLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIIIHandler ()
		{
			if (cb_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII == null)
				cb_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, int, int, int, int>) n_OnLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII);
			return cb_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII;
		}

		static void n_OnLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2, int p3, int p4, int p5)
		{
			// The receiver is resolved as IMeterReadingListener, then cast to ICameraListener for
			// the layout call; the bool and four ints pass through unchanged.
			var __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.IMeterReadingListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (native_p0, JniHandleOwnership.DoNotTransfer);
			((global::Tellalix.MeterReading.ICameraListener) __this).OnLayoutChanged (p0, p1, p2, p3, p4, p5);
		}
#pragma warning restore 0169

		IntPtr id_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII;
		public unsafe void OnLayoutChanged (global::Tellalix.MeterReading.MeterReadingFragment p0, bool p1, int p2, int p3, int p4, int p5)
		{
			// Lazy lookup on this instance's class_ref, as for the other instance methods.
			if (id_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII == IntPtr.Zero)
				id_onLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIII = JNIEnv.GetMethodID (class_ref, "onLayoutChanged", "(Lcom/tellalix/meterreading/MeterReadingFragment;ZIIII)V");
			// Six slots in ZIIII order after the fragment. For example, changed false with bounds
			// 10, 20, 730, 1300 fills slots 1 to 5 with false, 10, 20, 730, 1300.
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
