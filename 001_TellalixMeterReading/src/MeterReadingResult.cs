/*
 * Binds the Java Parcelable MeterReadingResult to managed code in both directions over JNI. Calls
 * from managed code cache a JNI method ID on first use. When the object's runtime type is exactly
 * MeterReadingResult, they call the Java method virtually. Otherwise they call ThresholdClass's
 * implementation nonvirtually, so a managed subclass that calls base does not loop back into its
 * own override. Calls from Java arrive through the n_ methods: each Get...Handler, named in a
 * Register attribute, builds and caches the delegate, and the n_ method finds the managed object
 * for the Java this and invokes the matching managed method. The public reading-string overloads
 * run a generation-0 collection before forwarding to the Internal_ bindings.
 */
using System;
using Android.Runtime;
using Android.OS;

namespace Tellalix.MeterReading {
	[Register ("com/tellalix/meterreading/MeterReadingResult", DoNotGenerateAcw=true)]
	public partial class MeterReadingResult : Java.Lang.Object, Android.OS.IParcelable {

		/// <summary>
		/// Wraps a Java MeterReadingResult that already exists; transfer decides whether this
		/// wrapper owns the incoming reference.
		/// </summary>
		protected MeterReadingResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// A collection runs on every call, before the Java rawReadingString() is reached.
		/// </summary>
		public virtual string RawReadingString () {
			// This will force all the weak references to be blown away.
			GC.Collect (0);

			return Internal_RawReadingString ();
		}

		/// <summary>
		/// requiredFractionDigits and removeLeadingIntegerZeros are passed on in that order, as the
		/// long and boolean arguments of rawReadingString(JZ).
		/// </summary>
		public virtual string RawReadingString (long requiredFractionDigits, bool removeLeadingIntegerZeros) {
			// This will force all the weak references to be blown away.
			GC.Collect (0);

			return Internal_RawReadingString (requiredFractionDigits, removeLeadingIntegerZeros);
		}

		/// <summary>
		/// Same pattern as RawReadingString: collect first, then call the Java
		/// cleanReadingString().
		/// </summary>
		public virtual string CleanReadingString () {
			// This will force all the weak references to be blown away.
			GC.Collect (0);

			return Internal_CleanReadingString ();
		}

		/// <summary>
		/// requiredFractionDigits becomes the single long argument of cleanReadingString(J).
		/// </summary>
		public virtual string CleanReadingString (long requiredFractionDigits) {
			// This will force all the weak references to be blown away.
			GC.Collect (0);

			return Internal_CleanReadingString (requiredFractionDigits);
		}

#pragma warning disable 1591

		/// <summary>
		/// Cached ID for the static CREATOR field; the field itself is read again on each access of
		/// Creator.
		/// </summary>
		static IntPtr CREATOR_jfieldId;
		[Register ("CREATOR")]
		public static Android.OS.IParcelableCreator Creator {
			get {
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				// The Parcelable$Creator object is returned as a local reference, and GetObject
				// takes ownership of it through TransferLocalRef.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
				return Java.Lang.Object.GetObject<Android.OS.IParcelableCreator> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The getter and setter share this field ID, so whichever runs first performs the lookup.
		/// </summary>
		static IntPtr swigCMemOwn_jfieldId;
		[Register ("swigCMemOwn")]
		protected bool SwigCMemOwn {
			get {
				if (swigCMemOwn_jfieldId == IntPtr.Zero)
					swigCMemOwn_jfieldId = JNIEnv.GetFieldID (class_ref, "swigCMemOwn", "Z");
				// Reads the boolean instance field swigCMemOwn of the Java object behind Handle,
				// not a value held in managed memory.
				return JNIEnv.GetBooleanField (Handle, swigCMemOwn_jfieldId);
			}

			set {
				if (swigCMemOwn_jfieldId == IntPtr.Zero)
					swigCMemOwn_jfieldId = JNIEnv.GetFieldID (class_ref, "swigCMemOwn", "Z");
				try {
				// The write goes straight into the Java object, so other Java code reading
				// swigCMemOwn sees it at once.
				JNIEnv.SetField (Handle, swigCMemOwn_jfieldId, value);
				} finally {
				}
			}
		}

		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method and field ID in this class is resolved against this reference, which is
		/// stored in java_class_handle through the ref argument.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/tellalix/meterreading/MeterReadingResult", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The bindings below compare GetType() with this type to choose between a virtual and a
		/// nonvirtual Java call.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (MeterReadingResult); }
		}


		/// <summary>
		/// Kept in a static field so the delegate is created only once and stays reachable while
		/// Java holds a route to it.
		/// </summary>
		static Delegate cb_OBISCode;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on OBISCode names this method; it returns the delegate that Java
		/// calls into the managed override go through.
		/// </summary>
		static Delegate GetOBISCodeHandler ()
		{
			if (cb_OBISCode == null)
				cb_OBISCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_OBISCode);
			return cb_OBISCode;
		}

		static IntPtr n_OBISCode (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the Java this reference still belongs to the JNI caller, so looking
			// up its wrapper must not release it.
			MeterReadingResult __this = Java.Lang.Object.GetObject<MeterReadingResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is turned into a new Java string reference that is returned to
			// the Java caller.
			return JNIEnv.NewString (__this.OBISCode ());
		}
#pragma warning restore 0169

		static IntPtr id_OBISCode;
		[Register ("OBISCode", "()Ljava/lang/String;", "GetOBISCodeHandler")]
		public virtual unsafe string OBISCode ()
		{
			if (id_OBISCode == IntPtr.Zero)
				id_OBISCode = JNIEnv.GetMethodID (class_ref, "OBISCode", "()Ljava/lang/String;");
			try {

				// Example: for a subclass Foo that overrides OBISCode and calls base, GetType() is
				// Foo, so the else branch calls this class's Java method nonvirtually. A virtual
				// call would reach Foo's Java override and call back into Foo.OBISCode. That
				// branch looks up its method ID on every call instead of caching it.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_OBISCode), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "OBISCode", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_cleanReadingString;
#pragma warning disable 0169
		static Delegate GetInternal_CleanReadingStringHandler ()
		{
			if (cb_cleanReadingString == null)
				cb_cleanReadingString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Internal_CleanReadingString);
			return cb_cleanReadingString;
		}

		static IntPtr n_Internal_CleanReadingString (IntPtr jnienv, IntPtr native__this)
		{
			MeterReadingResult __this = Java.Lang.Object.GetObject<MeterReadingResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java calls land on Internal_CleanReadingString rather than the public
			// CleanReadingString, so no collection runs on this path.
			return JNIEnv.NewString (__this.Internal_CleanReadingString ());
		}
#pragma warning restore 0169

		static IntPtr id_cleanReadingString;
		[Register ("cleanReadingString", "()Ljava/lang/String;", "GetInternal_CleanReadingStringHandler")]
		internal virtual unsafe string Internal_CleanReadingString ()
		{
			if (id_cleanReadingString == IntPtr.Zero)
				id_cleanReadingString = JNIEnv.GetMethodID (class_ref, "cleanReadingString", "()Ljava/lang/String;");
			try {

				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_cleanReadingString), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cleanReadingString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_cleanReadingString_J;
#pragma warning disable 0169
		static Delegate GetInternal_CleanReadingString_JHandler ()
		{
			if (cb_cleanReadingString_J == null)
				cb_cleanReadingString_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_Internal_CleanReadingString_J);
			return cb_cleanReadingString_J;
		}

		/// <summary>
		/// p0 carries the Java long argument unchanged into the managed overload.
		/// </summary>
		static IntPtr n_Internal_CleanReadingString_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			MeterReadingResult __this = Java.Lang.Object.GetObject<MeterReadingResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Internal_CleanReadingString (p0));
		}
#pragma warning restore 0169

		static IntPtr id_cleanReadingString_J;
		[Register ("cleanReadingString", "(J)Ljava/lang/String;", "GetInternal_CleanReadingString_JHandler")]
		internal virtual unsafe string Internal_CleanReadingString (long p0)
		{
			if (id_cleanReadingString_J == IntPtr.Zero)
				id_cleanReadingString_J = JNIEnv.GetMethodID (class_ref, "cleanReadingString", "(J)Ljava/lang/String;");
			try {
				// One JValue slot on the stack holds the argument for the duration of this call;
				// the pointer is valid only inside this method.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Both branches pass the same argument buffer; they differ only in how the Java
				// method is dispatched.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_cleanReadingString_J, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cleanReadingString", "(J)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_describeContents;
#pragma warning disable 0169
		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			// The int from the managed method is returned to Java as is.
			MeterReadingResult __this = Java.Lang.Object.GetObject<MeterReadingResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}
#pragma warning restore 0169

		static IntPtr id_describeContents;
		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual unsafe int DescribeContents ()
		{
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			try {

				// The result is a plain int, so unlike the string methods no reference ownership
				// is involved.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_describeContents);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "describeContents", "()I"));
			} finally {
			}
		}

		static Delegate cb_lostFractionPrecision;
#pragma warning disable 0169
		static Delegate GetLostFractionPrecisionHandler ()
		{
			if (cb_lostFractionPrecision == null)
				cb_lostFractionPrecision = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_LostFractionPrecision);
			return cb_lostFractionPrecision;
		}

		static long n_LostFractionPrecision (IntPtr jnienv, IntPtr native__this)
		{
			MeterReadingResult __this = Java.Lang.Object.GetObject<MeterReadingResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The long goes back to Java without any conversion.
			return __this.LostFractionPrecision ();
		}
#pragma warning restore 0169

		static IntPtr id_lostFractionPrecision;
		[Register ("lostFractionPrecision", "()J", "GetLostFractionPrecisionHandler")]
		public virtual unsafe long LostFractionPrecision ()
		{
			if (id_lostFractionPrecision == IntPtr.Zero)
				id_lostFractionPrecision = JNIEnv.GetMethodID (class_ref, "lostFractionPrecision", "()J");
			try {

				// Same virtual/nonvirtual choice as the other bindings; only the JNI call returns
				// a long.
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod  (Handle, id_lostFractionPrecision);
				else
					return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "lostFractionPrecision", "()J"));
			} finally {
			}
		}

		static Delegate cb_rawReadingString;
#pragma warning disable 0169
		static Delegate GetInternal_RawReadingStringHandler ()
		{
			if (cb_rawReadingString == null)
				cb_rawReadingString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Internal_RawReadingString);
			return cb_rawReadingString;
		}

		static IntPtr n_Internal_RawReadingString (IntPtr jnienv, IntPtr native__this)
		{
			MeterReadingResult __this = Java.Lang.Object.GetObject<MeterReadingResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Like the cleanReadingString handlers, this calls the internal binding, so it skips
			// the collection done by the public wrapper.
			return JNIEnv.NewString (__this.Internal_RawReadingString ());
		}
#pragma warning restore 0169

		static IntPtr id_rawReadingString;
		[Register ("rawReadingString", "()Ljava/lang/String;", "GetInternal_RawReadingStringHandler")]
		internal virtual unsafe string Internal_RawReadingString ()
		{
			if (id_rawReadingString == IntPtr.Zero)
				id_rawReadingString = JNIEnv.GetMethodID (class_ref, "rawReadingString", "()Ljava/lang/String;");
			try {

				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_rawReadingString), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "rawReadingString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_rawReadingString_JZ;
#pragma warning disable 0169
		static Delegate GetInternal_RawReadingString_JZHandler ()
		{
			if (cb_rawReadingString_JZ == null)
				cb_rawReadingString_JZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool, IntPtr>) n_Internal_RawReadingString_JZ);
			return cb_rawReadingString_JZ;
		}

		/// <summary>
		/// p0 and p1 arrive as the Java long and boolean of rawReadingString(JZ).
		/// </summary>
		static IntPtr n_Internal_RawReadingString_JZ (IntPtr jnienv, IntPtr native__this, long p0, bool p1)
		{
			MeterReadingResult __this = Java.Lang.Object.GetObject<MeterReadingResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Internal_RawReadingString (p0, p1));
		}
#pragma warning restore 0169

		static IntPtr id_rawReadingString_JZ;
		[Register ("rawReadingString", "(JZ)Ljava/lang/String;", "GetInternal_RawReadingString_JZHandler")]
		internal virtual unsafe string Internal_RawReadingString (long p0, bool p1)
		{
			if (id_rawReadingString_JZ == IntPtr.Zero)
				id_rawReadingString_JZ = JNIEnv.GetMethodID (class_ref, "rawReadingString", "(JZ)Ljava/lang/String;");
			try {
				// Two slots, filled in signature order: index 0 holds the J (long) and index 1
				// holds the Z (boolean); swapping them would not match the (JZ) signature.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_rawReadingString_JZ, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "rawReadingString", "(JZ)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_status;
#pragma warning disable 0169
		static Delegate GetGetStatusHandler ()
		{
			if (cb_status == null)
				cb_status = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStatus);
			return cb_status;
		}

		static IntPtr n_GetStatus (IntPtr jnienv, IntPtr native__this)
		{
			MeterReadingResult __this = Java.Lang.Object.GetObject<MeterReadingResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed Status is converted back into a local Java reference for the Java
			// caller.
			return JNIEnv.ToLocalJniHandle (__this.GetStatus ());
		}
#pragma warning restore 0169

		static IntPtr id_status;
		[Register ("status", "()Lcom/tellalix/meterreading/MeterReadingResult$Status;", "GetGetStatusHandler")]
		public virtual unsafe Tellalix.MeterReading.MeterReadingResult.Status GetStatus ()
		{
			if (id_status == IntPtr.Zero)
				id_status = JNIEnv.GetMethodID (class_ref, "status", "()Lcom/tellalix/meterreading/MeterReadingResult$Status;");
			try {

				// Status constants come back as local references that the Status wrapper takes
				// over through TransferLocalRef.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<Tellalix.MeterReading.MeterReadingResult.Status> (JNIEnv.CallObjectMethod  (Handle, id_status), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<Tellalix.MeterReading.MeterReadingResult.Status> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "status", "()Lcom/tellalix/meterreading/MeterReadingResult$Status;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1)
		{
			// The Parcel is wrapped with DoNotTransfer because the Java caller still owns that
			// reference.
			MeterReadingResult __this = Java.Lang.Object.GetObject<MeterReadingResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Android.OS.Parcel p0 = Java.Lang.Object.GetObject<Android.OS.Parcel> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Java int flags are reinterpreted as ParcelableWriteFlags without any range
			// check.
			Android.OS.ParcelableWriteFlags p1 = (Android.OS.ParcelableWriteFlags) native_p1;
			__this.WriteToParcel (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] Android.OS.ParcelableWriteFlags p1)
		{
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			try {
				// Slot 0 holds the Parcel's reference and slot 1 the flags cast back to int,
				// matching the (Landroid/os/Parcel;I) signature.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue ((int) p1);

				// Returns nothing, so nothing needs to be converted after the call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToParcel", "(Landroid/os/Parcel;I)V"), __args);
			} finally {
			}
		}
#pragma warning restore 1591

	}
}
