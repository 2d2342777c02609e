/*
 * Gives managed code access to a Java fragment class. Each property or method looks up a JNI
 * method ID on first use, caches it, and then calls the Java method on the object's Handle. For
 * most members, a managed subclass gets a nonvirtual call instead. Calls can also come from Java:
 * most members have a static n_ callback and a lazily built delegate named in their Register
 * attribute, so a Java call on a managed subclass's peer reaches the virtual C# member and any
 * override of it. All JNI IDs, class references and delegates live in static fields that every
 * instance shares and that are filled on first use. The nested CaptureAnimation type wraps a Java
 * enum and is the value type taken by the two animation properties and by AnimateCapture.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Tellalix.MeterReading {
	[global::Android.Runtime.Register ("com/tellalix/meterreading/MeterReadingFragment", DoNotGenerateAcw=true)]
	public partial class MeterReadingFragment : global::Android.App.Fragment {
		/// <summary>
		/// Holds the JNI class reference that class_ref's FindClass call stores on the first lookup
		/// and returns on every later one. While it is IntPtr.Zero, FindClass knows the lookup has
		/// not happened yet.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps a Java object that already exists, without creating a new one. The runtime uses
		/// this constructor when a Java reference to this class reaches managed code. The transfer
		/// argument decides whether the wrapper takes ownership of javaReference (TransferLocalRef)
		/// or leaves it with the caller (DoNotTransfer).
		/// </summary>
		protected MeterReadingFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
			    }

		/// <summary>
		/// Cached JNI ID of the no-argument Java constructor, signature "()V". It is only needed
		/// when the object is exactly MeterReadingFragment, because a subclass creates its peer
		/// from its own Java class.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Creates a new Java fragment and binds it to this managed object. The base call passes
		/// IntPtr.Zero, so normally no Java object exists yet and the body creates one.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public MeterReadingFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the runtime has already attached a Java object, the constructor stops here, so a
			// second Java instance is never created for the same wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object has to be an instance of the subclass's
				// own Java peer class; only then do Java calls route back into its overrides.
				// StartCreateInstance(GetType(), "()V") resolves that peer class from the runtime
				// type rather than from class_ref.
				if (GetType () != typeof (MeterReadingFragment)) {
					// TransferLocalRef makes this wrapper take ownership of the local reference
					// that StartCreateInstance returns. SetHandle then keeps that reference as the
					// object's lasting Handle.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Creation happens in two steps: the object is allocated and bound to this
					// wrapper first, and the Java constructor only runs in FinishCreateInstance.
					// Any callback the Java constructor makes into managed code therefore already
					// finds this instance registered.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Path for the exact type: the constructor ID is looked up once on class_ref and
				// reused for every later instance. Allocation and the constructor call are split
				// in the same way as on the subclass path.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Returns the JNI reference to the Java fragment class (JNI class names use slashes
		/// instead of dots). The first read performs the lookup and later reads return the stored
		/// reference. Every instance method-ID lookup in this class starts from here.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/tellalix/meterreading/MeterReadingFragment", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the boundary between this type and managed
		/// subclasses. Members compare GetType() with ThresholdType, and when the two differ they
		/// call the implementation on ThresholdClass nonvirtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Only an object whose runtime type is exactly MeterReadingFragment takes the plain
		/// virtual-call path. Any subclass takes the nonvirtual path, even one that overrides
		/// nothing.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (MeterReadingFragment); }
		}

		/// <summary>
		/// Cache for the Java-to-managed delegate of getAvailableBarcodeFormats. It stays null
		/// until GetGetAvailableBarcodeFormatsHandler first runs, and that same delegate is
		/// returned on every later call.
		/// </summary>
		static Delegate cb_getAvailableBarcodeFormats;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name given in the Register attribute on
		/// AvailableBarcodeFormats. It uses the returned delegate as the native implementation when
		/// the Java peer of a managed subclass is registered. JNINativeWrapper.CreateDelegate wraps
		/// n_GetAvailableBarcodeFormats in the runtime's exception handling for calls that cross
		/// JNI.
		/// </summary>
		static Delegate GetGetAvailableBarcodeFormatsHandler ()
		{
			if (cb_getAvailableBarcodeFormats == null)
				cb_getAvailableBarcodeFormats = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAvailableBarcodeFormats);
			return cb_getAvailableBarcodeFormats;
		}

		/// <summary>
		/// Java calls this entry point with the JNI environment and the Java object. GetObject
		/// finds the matching managed wrapper, using DoNotTransfer because the reference belongs to
		/// the JNI call frame and must not be released here. Reading the virtual property lets a
		/// subclass override supply the list.
		/// </summary>
		static IntPtr n_GetAvailableBarcodeFormats (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed IList into a new local reference to a Java list.
			// Java receives that reference as the ArrayList result declared in the method's
			// signature.
			return JavaList<global::Tellalix.MeterReading.BarcodeFormat>.ToLocalJniHandle (__this.AvailableBarcodeFormats);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getAvailableBarcodeFormats, signature "()Ljava/util/ArrayList;": no
		/// parameters, returns a java.util.ArrayList.
		/// </summary>
		static IntPtr id_getAvailableBarcodeFormats;
		/// <summary>
		/// Read-only, because only a getter is registered. Each read makes a fresh JNI call and
		/// wraps whatever Java returns; no managed copy of the list is kept between reads.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Tellalix.MeterReading.BarcodeFormat> AvailableBarcodeFormats {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getAvailableBarcodeFormats' and count(parameter)=0]"
			[Register ("getAvailableBarcodeFormats", "()Ljava/util/ArrayList;", "GetGetAvailableBarcodeFormatsHandler")]
			get {
				// The method ID is resolved against class_ref only while the static field is still
				// zero. Every instance then shares the cached ID.
				if (id_getAvailableBarcodeFormats == IntPtr.Zero)
					id_getAvailableBarcodeFormats = JNIEnv.GetMethodID (class_ref, "getAvailableBarcodeFormats", "()Ljava/util/ArrayList;");
				try {

					// An exact MeterReadingFragment calls the Java method virtually. A subclass
					// instead calls this class's Java implementation nonvirtually: its Java peer
					// overrides the method to call back into managed code, so a virtual call made
					// from base access would re-enter the override and recurse. In both branches,
					// FromJniHandle receives the returned local reference with TransferLocalRef,
					// so the JavaList wrapper owns it and no separate DeleteLocalRef is needed.
					if (GetType () == ThresholdType)
						return JavaList<global::Tellalix.MeterReading.BarcodeFormat>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getAvailableBarcodeFormats), JniHandleOwnership.TransferLocalRef);
					else
						return JavaList<global::Tellalix.MeterReading.BarcodeFormat>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAvailableBarcodeFormats", "()Ljava/util/ArrayList;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the int getter callback. It is filled by
		/// GetGetBarcodeBorderColorHandler on first request.
		/// </summary>
		static Delegate cb_getBarcodeBorderColor;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once, typed Func&lt;IntPtr, IntPtr, int&gt; to match the JNI
		/// signature "()I": environment pointer, object reference, int result.
		/// </summary>
		static Delegate GetGetBarcodeBorderColorHandler ()
		{
			if (cb_getBarcodeBorderColor == null)
				cb_getBarcodeBorderColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBarcodeBorderColor);
			return cb_getBarcodeBorderColor;
		}

		/// <summary>
		/// A primitive int result needs no reference conversion, so the value of the virtual
		/// property goes back to Java unchanged.
		/// </summary>
		static int n_GetBarcodeBorderColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BarcodeBorderColor;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setBarcodeBorderColor callback. It stays null until the handler
		/// below first runs.
		/// </summary>
		static Delegate cb_setBarcodeBorderColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Action&lt;IntPtr, IntPtr, int&gt; matches "(I)V": the environment pointer and object
		/// reference, plus one int argument and no result.
		/// </summary>
		static Delegate GetSetBarcodeBorderColor_IHandler ()
		{
			if (cb_setBarcodeBorderColor_I == null)
				cb_setBarcodeBorderColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBarcodeBorderColor_I);
			return cb_setBarcodeBorderColor_I;
		}

		/// <summary>
		/// Java passes the new value as p0. Assigning it through the virtual setter means a
		/// subclass override receives values that are set from the Java side.
		/// </summary>
		static void n_SetBarcodeBorderColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BarcodeBorderColor = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter and the setter each cache their own method ID, because the two Java methods
		/// have different names and signatures.
		/// </summary>
		static IntPtr id_getBarcodeBorderColor;
		static IntPtr id_setBarcodeBorderColor_I;
		/// <summary>
		/// Carries a Java int and does no range check. If an ARGB color such as 0xFFFF0000 is
		/// meant, C# must pass it as unchecked((int)0xFFFF0000), which is -65536, because the
		/// unsigned literal exceeds int.MaxValue.
		/// </summary>
		public virtual unsafe int BarcodeBorderColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getBarcodeBorderColor' and count(parameter)=0]"
			[Register ("getBarcodeBorderColor", "()I", "GetGetBarcodeBorderColorHandler")]
			get {
				// The lookup uses the exact name and signature. A mismatch with the Java class
				// would make GetMethodID fail at the first access, not at compile time.
				if (id_getBarcodeBorderColor == IntPtr.Zero)
					id_getBarcodeBorderColor = JNIEnv.GetMethodID (class_ref, "getBarcodeBorderColor", "()I");
				try {

					// Virtual call for the exact type, nonvirtual call on ThresholdClass for
					// subclasses. This keeps an overriding subclass from looping through its own
					// Java peer.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getBarcodeBorderColor);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBarcodeBorderColor", "()I"));
				} finally {
				}
			}
			// The setter maps to setBarcodeBorderColor with signature "(I)V", so it takes one int
			// and returns nothing.
			[Register ("setBarcodeBorderColor", "(I)V", "GetSetBarcodeBorderColor_IHandler")]
			set {
				if (id_setBarcodeBorderColor_I == IntPtr.Zero)
					id_setBarcodeBorderColor_I = JNIEnv.GetMethodID (class_ref, "setBarcodeBorderColor", "(I)V");
				try {
					// The single argument is built in a one-element JValue array on the stack,
					// which is why the property is marked unsafe. The array goes away when the
					// setter returns, after the synchronous JNI call has read it.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Uses the same threshold split as the getter, but with the void call
					// variants. Both receive the argument array built just above.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setBarcodeBorderColor_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBarcodeBorderColor", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the float getter callback of the border thickness.
		/// </summary>
		static Delegate cb_getBarcodeBorderThickness;
#pragma warning disable 0169
		/// <summary>
		/// Func&lt;IntPtr, IntPtr, float&gt; matches "()F". JNI's F is a 32-bit float, the same
		/// size as C# float, so no widening happens.
		/// </summary>
		static Delegate GetGetBarcodeBorderThicknessHandler ()
		{
			if (cb_getBarcodeBorderThickness == null)
				cb_getBarcodeBorderThickness = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetBarcodeBorderThickness);
			return cb_getBarcodeBorderThickness;
		}

		/// <summary>
		/// Returns the virtual property value directly as a jfloat.
		/// </summary>
		static float n_GetBarcodeBorderThickness (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BarcodeBorderThickness;
		}
#pragma warning restore 0169

		static Delegate cb_setBarcodeBorderThickness_F;
#pragma warning disable 0169
		/// <summary>
		/// The setter callback delegate has the Action&lt;IntPtr, IntPtr, float&gt; shape, matching
		/// "(F)V".
		/// </summary>
		static Delegate GetSetBarcodeBorderThickness_FHandler ()
		{
			if (cb_setBarcodeBorderThickness_F == null)
				cb_setBarcodeBorderThickness_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetBarcodeBorderThickness_F);
			return cb_setBarcodeBorderThickness_F;
		}

		/// <summary>
		/// The float from Java is stored through the virtual setter unchanged. Values such as NaN
		/// or negative numbers are not filtered on this side.
		/// </summary>
		static void n_SetBarcodeBorderThickness_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BarcodeBorderThickness = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getBarcodeBorderThickness;
		static IntPtr id_setBarcodeBorderThickness_F;
		/// <summary>
		/// A float property backed by getBarcodeBorderThickness and setBarcodeBorderThickness. The
		/// managed code neither converts units nor clamps values, so 2.5f reaches Java as 2.5.
		/// </summary>
		public virtual unsafe float BarcodeBorderThickness {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getBarcodeBorderThickness' and count(parameter)=0]"
			[Register ("getBarcodeBorderThickness", "()F", "GetGetBarcodeBorderThicknessHandler")]
			get {
				if (id_getBarcodeBorderThickness == IntPtr.Zero)
					id_getBarcodeBorderThickness = JNIEnv.GetMethodID (class_ref, "getBarcodeBorderThickness", "()F");
				try {

					// CallFloatMethod returns the jfloat as a C# float. For subclasses the
					// nonvirtual variant runs this class's Java code.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod (Handle, id_getBarcodeBorderThickness);
					else
						return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBarcodeBorderThickness", "()F"));
				} finally {
				}
			}
			[Register ("setBarcodeBorderThickness", "(F)V", "GetSetBarcodeBorderThickness_FHandler")]
			set {
				if (id_setBarcodeBorderThickness_F == IntPtr.Zero)
					id_setBarcodeBorderThickness_F = JNIEnv.GetMethodID (class_ref, "setBarcodeBorderThickness", "(F)V");
				try {
					// JValue(float) stores the value in the float slot of the JNI argument union,
					// as the "(F)V" signature requires.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setBarcodeBorderThickness_F, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBarcodeBorderThickness", "(F)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getter callback that returns a CaptureAnimation object reference.
		/// </summary>
		static Delegate cb_getBarcodeCaptureAnimation;
#pragma warning disable 0169
		/// <summary>
		/// The delegate returns IntPtr, because an enum constant crosses JNI as an object
		/// reference, not as a primitive.
		/// </summary>
		static Delegate GetGetBarcodeCaptureAnimationHandler ()
		{
			if (cb_getBarcodeCaptureAnimation == null)
				cb_getBarcodeCaptureAnimation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBarcodeCaptureAnimation);
			return cb_getBarcodeCaptureAnimation;
		}

		/// <summary>
		/// Resolves the fragment wrapper, reads the virtual property, and converts the managed enum
		/// wrapper back to a Java reference.
		/// </summary>
		static IntPtr n_GetBarcodeCaptureAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.ToLocalJniHandle produces a new local reference to the wrapped Java enum
			// object, and Java takes it as the method's return value.
			return JNIEnv.ToLocalJniHandle (__this.BarcodeCaptureAnimation);
		}
#pragma warning restore 0169

		static Delegate cb_setBarcodeCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate for setBarcodeCaptureAnimation. The long member name encodes
		/// the JNI parameter type so that overloads would not collide.
		/// </summary>
		static Delegate GetSetBarcodeCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_Handler ()
		{
			if (cb_setBarcodeCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ == null)
				cb_setBarcodeCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBarcodeCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_);
			return cb_setBarcodeCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_;
		}

		/// <summary>
		/// native_p0 is a reference to a Java CaptureAnimation constant passed by Java for the
		/// duration of this call.
		/// </summary>
		static void n_SetBarcodeCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject finds or creates the managed CaptureAnimation wrapper for the Java
			// constant. It uses DoNotTransfer because the caller still owns the argument
			// reference.
			global::Tellalix.MeterReading.MeterReadingFragment.CaptureAnimation p0 = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment.CaptureAnimation> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.BarcodeCaptureAnimation = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getBarcodeCaptureAnimation;
		static IntPtr id_setBarcodeCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_;
		/// <summary>
		/// Reading it calls getBarcodeCaptureAnimation and writing it calls
		/// setBarcodeCaptureAnimation. The value is one of the CaptureAnimation constants, such as
		/// Flash or None.
		/// </summary>
		public virtual unsafe global::Tellalix.MeterReading.MeterReadingFragment.CaptureAnimation BarcodeCaptureAnimation {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getBarcodeCaptureAnimation' and count(parameter)=0]"
			[Register ("getBarcodeCaptureAnimation", "()Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;", "GetGetBarcodeCaptureAnimationHandler")]
			get {
				// In the signature, "$" in "MeterReadingFragment$CaptureAnimation" is JNI's
				// notation for the nested CaptureAnimation class.
				if (id_getBarcodeCaptureAnimation == IntPtr.Zero)
					id_getBarcodeCaptureAnimation = JNIEnv.GetMethodID (class_ref, "getBarcodeCaptureAnimation", "()Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;");
				try {

					// CallObjectMethod returns a local reference. GetObject with TransferLocalRef
					// takes ownership of it and returns the managed wrapper.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment.CaptureAnimation> (JNIEnv.CallObjectMethod (Handle, id_getBarcodeCaptureAnimation), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment.CaptureAnimation> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBarcodeCaptureAnimation", "()Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setBarcodeCaptureAnimation", "(Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;)V", "GetSetBarcodeCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_Handler")]
			set {
				if (id_setBarcodeCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ == IntPtr.Zero)
					id_setBarcodeCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ = JNIEnv.GetMethodID (class_ref, "setBarcodeCaptureAnimation", "(Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// JValue(value) passes the Java handle behind the managed enum wrapper as the
					// single object argument.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setBarcodeCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBarcodeCaptureAnimation", "(Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getBarcodeFormats callback, which returns a Java list reference.
		/// </summary>
		static Delegate cb_getBarcodeFormats;
#pragma warning disable 0169
		static Delegate GetGetBarcodeFormatsHandler ()
		{
			if (cb_getBarcodeFormats == null)
				cb_getBarcodeFormats = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBarcodeFormats);
			return cb_getBarcodeFormats;
		}

		/// <summary>
		/// Called from Java. It marshals the virtual BarcodeFormats list into a Java ArrayList
		/// local reference for the return value.
		/// </summary>
		static IntPtr n_GetBarcodeFormats (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Tellalix.MeterReading.BarcodeFormat>.ToLocalJniHandle (__this.BarcodeFormats);
		}
#pragma warning restore 0169

		static Delegate cb_setBarcodeFormats_Ljava_util_ArrayList_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for setBarcodeFormats once. Its third IntPtr parameter carries the
		/// incoming Java ArrayList reference.
		/// </summary>
		static Delegate GetSetBarcodeFormats_Ljava_util_ArrayList_Handler ()
		{
			if (cb_setBarcodeFormats_Ljava_util_ArrayList_ == null)
				cb_setBarcodeFormats_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBarcodeFormats_Ljava_util_ArrayList_);
			return cb_setBarcodeFormats_Ljava_util_ArrayList_;
		}

		/// <summary>
		/// Called when Java sets the format list on a managed subclass instance.
		/// </summary>
		static void n_SetBarcodeFormats_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle wraps the incoming Java list as an IList of BarcodeFormat. It uses
			// DoNotTransfer because the reference belongs to the JNI call, so the wrapper must not
			// delete it.
			global::System.Collections.Generic.IList<global::Tellalix.MeterReading.BarcodeFormat> p0 = JavaList<global::Tellalix.MeterReading.BarcodeFormat>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.BarcodeFormats = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getBarcodeFormats;
		static IntPtr id_setBarcodeFormats_Ljava_util_ArrayList_;
		/// <summary>
		/// Reads and writes the list through getBarcodeFormats and setBarcodeFormats, both typed
		/// with java.util.ArrayList. Reading it calls Java every time.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Tellalix.MeterReading.BarcodeFormat> BarcodeFormats {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getBarcodeFormats' and count(parameter)=0]"
			[Register ("getBarcodeFormats", "()Ljava/util/ArrayList;", "GetGetBarcodeFormatsHandler")]
			get {
				if (id_getBarcodeFormats == IntPtr.Zero)
					id_getBarcodeFormats = JNIEnv.GetMethodID (class_ref, "getBarcodeFormats", "()Ljava/util/ArrayList;");
				try {

					// The getter wraps the returned ArrayList in a JavaList, which reads its
					// elements from the Java list rather than from a managed copy.
					if (GetType () == ThresholdType)
						return JavaList<global::Tellalix.MeterReading.BarcodeFormat>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getBarcodeFormats), JniHandleOwnership.TransferLocalRef);
					else
						return JavaList<global::Tellalix.MeterReading.BarcodeFormat>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBarcodeFormats", "()Ljava/util/ArrayList;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// The setter signature "(Ljava/util/ArrayList;)V" takes one ArrayList argument and
			// returns nothing.
			[Register ("setBarcodeFormats", "(Ljava/util/ArrayList;)V", "GetSetBarcodeFormats_Ljava_util_ArrayList_Handler")]
			set {
				if (id_setBarcodeFormats_Ljava_util_ArrayList_ == IntPtr.Zero)
					id_setBarcodeFormats_Ljava_util_ArrayList_ = JNIEnv.GetMethodID (class_ref, "setBarcodeFormats", "(Ljava/util/ArrayList;)V");
				// The managed list is converted to a Java list local reference before the try
				// block. That way the finally block always has a reference to release.
				IntPtr native_value = JavaList<global::Tellalix.MeterReading.BarcodeFormat>.ToLocalJniHandle (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);

					// The JNI call gets the converted reference, not the managed list, because JNI
					// arguments must be Java references.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setBarcodeFormats_Ljava_util_ArrayList_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBarcodeFormats", "(Ljava/util/ArrayList;)V"), __args);
				} finally {
					// Deletes the local reference created for the argument, whether the Java call
					// returns normally or throws. Without this, repeated sets would build up local
					// references until the JNI frame unwinds.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the counter border color getter callback, an int result like the
		/// barcode border color.
		/// </summary>
		static Delegate cb_getCounterBorderColor;
#pragma warning disable 0169
		static Delegate GetGetCounterBorderColorHandler ()
		{
			if (cb_getCounterBorderColor == null)
				cb_getCounterBorderColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCounterBorderColor);
			return cb_getCounterBorderColor;
		}

		/// <summary>
		/// Returns the virtual CounterBorderColor to Java as a plain jint.
		/// </summary>
		static int n_GetCounterBorderColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CounterBorderColor;
		}
#pragma warning restore 0169

		static Delegate cb_setCounterBorderColor_I;
#pragma warning disable 0169
		static Delegate GetSetCounterBorderColor_IHandler ()
		{
			if (cb_setCounterBorderColor_I == null)
				cb_setCounterBorderColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCounterBorderColor_I);
			return cb_setCounterBorderColor_I;
		}

		/// <summary>
		/// Applies the int from Java through the virtual setter, so subclass logic sees the new
		/// value.
		/// </summary>
		static void n_SetCounterBorderColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CounterBorderColor = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getCounterBorderColor;
		static IntPtr id_setCounterBorderColor_I;
		/// <summary>
		/// An int property with no managed validation. Any 32-bit value, including negative
		/// numbers, goes to setCounterBorderColor as is.
		/// </summary>
		public virtual unsafe int CounterBorderColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getCounterBorderColor' and count(parameter)=0]"
			[Register ("getCounterBorderColor", "()I", "GetGetCounterBorderColorHandler")]
			get {
				if (id_getCounterBorderColor == IntPtr.Zero)
					id_getCounterBorderColor = JNIEnv.GetMethodID (class_ref, "getCounterBorderColor", "()I");
				try {

					// The threshold check decides between a virtual and a nonvirtual int call, as
					// in the other int getters.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getCounterBorderColor);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCounterBorderColor", "()I"));
				} finally {
				}
			}
			[Register ("setCounterBorderColor", "(I)V", "GetSetCounterBorderColor_IHandler")]
			set {
				if (id_setCounterBorderColor_I == IntPtr.Zero)
					id_setCounterBorderColor_I = JNIEnv.GetMethodID (class_ref, "setCounterBorderColor", "(I)V");
				try {
					// A one-slot stack array holds the int argument for the "(I)V" call.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setCounterBorderColor_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCounterBorderColor", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the counter border thickness getter callback.
		/// </summary>
		static Delegate cb_getCounterBorderThickness;
#pragma warning disable 0169
		static Delegate GetGetCounterBorderThicknessHandler ()
		{
			if (cb_getCounterBorderThickness == null)
				cb_getCounterBorderThickness = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetCounterBorderThickness);
			return cb_getCounterBorderThickness;
		}

		/// <summary>
		/// Returns the virtual float value to Java unchanged.
		/// </summary>
		static float n_GetCounterBorderThickness (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CounterBorderThickness;
		}
#pragma warning restore 0169

		static Delegate cb_setCounterBorderThickness_F;
#pragma warning disable 0169
		static Delegate GetSetCounterBorderThickness_FHandler ()
		{
			if (cb_setCounterBorderThickness_F == null)
				cb_setCounterBorderThickness_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetCounterBorderThickness_F);
			return cb_setCounterBorderThickness_F;
		}

		/// <summary>
		/// Java's float is assigned through the virtual setter, so overrides can react to changes
		/// made from Java.
		/// </summary>
		static void n_SetCounterBorderThickness_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CounterBorderThickness = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getCounterBorderThickness;
		static IntPtr id_setCounterBorderThickness_F;
		/// <summary>
		/// A float property backed by getCounterBorderThickness and setCounterBorderThickness, with
		/// no managed clamping or unit conversion.
		/// </summary>
		public virtual unsafe float CounterBorderThickness {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getCounterBorderThickness' and count(parameter)=0]"
			[Register ("getCounterBorderThickness", "()F", "GetGetCounterBorderThicknessHandler")]
			get {
				if (id_getCounterBorderThickness == IntPtr.Zero)
					id_getCounterBorderThickness = JNIEnv.GetMethodID (class_ref, "getCounterBorderThickness", "()F");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod (Handle, id_getCounterBorderThickness);
					else
						return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCounterBorderThickness", "()F"));
				} finally {
				}
			}
			[Register ("setCounterBorderThickness", "(F)V", "GetSetCounterBorderThickness_FHandler")]
			set {
				if (id_setCounterBorderThickness_F == IntPtr.Zero)
					id_setCounterBorderThickness_F = JNIEnv.GetMethodID (class_ref, "setCounterBorderThickness", "(F)V");
				try {
					// JValue holds the float argument for setCounterBorderThickness.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setCounterBorderThickness_F, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCounterBorderThickness", "(F)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the boolean getter callback. The Java getter uses the "is" prefix,
		/// which the managed property name drops.
		/// </summary>
		static Delegate cb_isDebugOverlayVisible;
#pragma warning disable 0169
		/// <summary>
		/// Func&lt;IntPtr, IntPtr, bool&gt; matches "()Z", where Z is JNI's boolean type code.
		/// </summary>
		static Delegate GetIsDebugOverlayVisibleHandler ()
		{
			if (cb_isDebugOverlayVisible == null)
				cb_isDebugOverlayVisible = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDebugOverlayVisible);
			return cb_isDebugOverlayVisible;
		}

		/// <summary>
		/// Returns the virtual DebugOverlayVisible value to Java as a jboolean.
		/// </summary>
		static bool n_IsDebugOverlayVisible (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DebugOverlayVisible;
		}
#pragma warning restore 0169

		static Delegate cb_setDebugOverlayVisible_Z;
#pragma warning disable 0169
		static Delegate GetSetDebugOverlayVisible_ZHandler ()
		{
			if (cb_setDebugOverlayVisible_Z == null)
				cb_setDebugOverlayVisible_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDebugOverlayVisible_Z);
			return cb_setDebugOverlayVisible_Z;
		}

		/// <summary>
		/// Forwards the boolean from Java to the virtual setter.
		/// </summary>
		static void n_SetDebugOverlayVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DebugOverlayVisible = p0;
		}
#pragma warning restore 0169

		static IntPtr id_isDebugOverlayVisible;
		static IntPtr id_setDebugOverlayVisible_Z;
		/// <summary>
		/// Reading it calls isDebugOverlayVisible and writing it calls setDebugOverlayVisible. Both
		/// go through JNI on every access, with no managed field holding the state.
		/// </summary>
		public virtual unsafe bool DebugOverlayVisible {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='isDebugOverlayVisible' and count(parameter)=0]"
			[Register ("isDebugOverlayVisible", "()Z", "GetIsDebugOverlayVisibleHandler")]
			get {
				if (id_isDebugOverlayVisible == IntPtr.Zero)
					id_isDebugOverlayVisible = JNIEnv.GetMethodID (class_ref, "isDebugOverlayVisible", "()Z");
				try {

					// CallBooleanMethod converts the jboolean result to a C# bool.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isDebugOverlayVisible);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isDebugOverlayVisible", "()Z"));
				} finally {
				}
			}
			[Register ("setDebugOverlayVisible", "(Z)V", "GetSetDebugOverlayVisible_ZHandler")]
			set {
				if (id_setDebugOverlayVisible_Z == IntPtr.Zero)
					id_setDebugOverlayVisible_Z = JNIEnv.GetMethodID (class_ref, "setDebugOverlayVisible", "(Z)V");
				try {
					// JValue(bool) fills the boolean slot of the argument for the "(Z)V"
					// signature.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setDebugOverlayVisible_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDebugOverlayVisible", "(Z)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getFractionDigits callback, which returns an int.
		/// </summary>
		static Delegate cb_getFractionDigits;
#pragma warning disable 0169
		static Delegate GetGetFractionDigitsHandler ()
		{
			if (cb_getFractionDigits == null)
				cb_getFractionDigits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFractionDigits);
			return cb_getFractionDigits;
		}

		/// <summary>
		/// Returns the virtual FractionDigits value to Java.
		/// </summary>
		static int n_GetFractionDigits (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FractionDigits;
		}
#pragma warning restore 0169

		static Delegate cb_setFractionDigits_I;
#pragma warning disable 0169
		static Delegate GetSetFractionDigits_IHandler ()
		{
			if (cb_setFractionDigits_I == null)
				cb_setFractionDigits_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFractionDigits_I);
			return cb_setFractionDigits_I;
		}

		/// <summary>
		/// Passes Java's int to the virtual setter without checks.
		/// </summary>
		static void n_SetFractionDigits_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FractionDigits = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getFractionDigits;
		static IntPtr id_setFractionDigits_I;
		/// <summary>
		/// An int property. The managed side enforces no range, so zero or a negative count reaches
		/// setFractionDigits unchanged, and any limit is up to the Java method.
		/// </summary>
		public virtual unsafe int FractionDigits {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getFractionDigits' and count(parameter)=0]"
			[Register ("getFractionDigits", "()I", "GetGetFractionDigitsHandler")]
			get {
				if (id_getFractionDigits == IntPtr.Zero)
					id_getFractionDigits = JNIEnv.GetMethodID (class_ref, "getFractionDigits", "()I");
				try {

					// Virtual int call for the exact type, nonvirtual for subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getFractionDigits);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFractionDigits", "()I"));
				} finally {
				}
			}
			[Register ("setFractionDigits", "(I)V", "GetSetFractionDigits_IHandler")]
			set {
				if (id_setFractionDigits_I == IntPtr.Zero)
					id_setFractionDigits_I = JNIEnv.GetMethodID (class_ref, "setFractionDigits", "(I)V");
				try {
					// The int argument goes in a stack-allocated JValue for the "(I)V" call.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setFractionDigits_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFractionDigits", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the hasTorch callback. Only a getter is bound, so there is no
		/// matching setter delegate.
		/// </summary>
		static Delegate cb_hasTorch;
#pragma warning disable 0169
		static Delegate GetHasTorchHandler ()
		{
			if (cb_hasTorch == null)
				cb_hasTorch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasTorch);
			return cb_hasTorch;
		}

		/// <summary>
		/// Returns the virtual HasTorch value to Java.
		/// </summary>
		static bool n_HasTorch (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasTorch;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for hasTorch, signature "()Z".
		/// </summary>
		static IntPtr id_hasTorch;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='hasTorch' and count(parameter)=0]"
		public virtual unsafe bool HasTorch {
			// A read-only boolean. The Java side exposes no setter, so the property has only a
			// getter.
			[Register ("hasTorch", "()Z", "GetHasTorchHandler")]
			get {
				if (id_hasTorch == IntPtr.Zero)
					id_hasTorch = JNIEnv.GetMethodID (class_ref, "hasTorch", "()Z");
				try {

					// Same split as other boolean getters: a direct virtual call, or a nonvirtual
					// one on ThresholdClass for subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_hasTorch);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasTorch", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getIntegerDigits callback.
		/// </summary>
		static Delegate cb_getIntegerDigits;
#pragma warning disable 0169
		static Delegate GetGetIntegerDigitsHandler ()
		{
			if (cb_getIntegerDigits == null)
				cb_getIntegerDigits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetIntegerDigits);
			return cb_getIntegerDigits;
		}

		/// <summary>
		/// Returns the virtual IntegerDigits value to Java as a jint.
		/// </summary>
		static int n_GetIntegerDigits (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IntegerDigits;
		}
#pragma warning restore 0169

		static Delegate cb_setIntegerDigits_I;
#pragma warning disable 0169
		static Delegate GetSetIntegerDigits_IHandler ()
		{
			if (cb_setIntegerDigits_I == null)
				cb_setIntegerDigits_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetIntegerDigits_I);
			return cb_setIntegerDigits_I;
		}

		/// <summary>
		/// Forwards the int from Java to the virtual setter.
		/// </summary>
		static void n_SetIntegerDigits_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.IntegerDigits = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getIntegerDigits;
		static IntPtr id_setIntegerDigits_I;
		/// <summary>
		/// An int property with no managed validation, like FractionDigits. Every value is passed
		/// straight to setIntegerDigits.
		/// </summary>
		public virtual unsafe int IntegerDigits {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getIntegerDigits' and count(parameter)=0]"
			[Register ("getIntegerDigits", "()I", "GetGetIntegerDigitsHandler")]
			get {
				if (id_getIntegerDigits == IntPtr.Zero)
					id_getIntegerDigits = JNIEnv.GetMethodID (class_ref, "getIntegerDigits", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getIntegerDigits);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIntegerDigits", "()I"));
				} finally {
				}
			}
			[Register ("setIntegerDigits", "(I)V", "GetSetIntegerDigits_IHandler")]
			set {
				if (id_setIntegerDigits_I == IntPtr.Zero)
					id_setIntegerDigits_I = JNIEnv.GetMethodID (class_ref, "setIntegerDigits", "(I)V");
				try {
					// A one-element stack array carries the int argument for setIntegerDigits.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setIntegerDigits_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIntegerDigits", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached static method ID. Static and instance method IDs come from different JNI lookups,
		/// so this field is only filled by GetStaticMethodID.
		/// </summary>
		static IntPtr id_isArchitectureSupported;
		/// <summary>
		/// A static property, so it needs no instance and no Handle. Java static methods do not
		/// dispatch virtually, so there is no threshold check.
		/// </summary>
		public static unsafe bool IsArchitectureSupported {
			[Register ("isArchitectureSupported", "()Z", "GetIsArchitectureSupportedHandler")]
			get {
				// GetStaticMethodID is used because isArchitectureSupported is a static method of
				// the Java class.
				if (id_isArchitectureSupported == IntPtr.Zero)
					id_isArchitectureSupported = JNIEnv.GetStaticMethodID (class_ref, "isArchitectureSupported", "()Z");
				try {
					// Calls the static method on class_ref and returns its boolean result. Each
					// read calls Java again, and nothing is cached beyond the method ID.
					return JNIEnv.CallStaticBooleanMethod (class_ref, id_isArchitectureSupported);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getMeterAppearance callback, which returns an object reference.
		/// </summary>
		static Delegate cb_getMeterAppearance;
#pragma warning disable 0169
		static Delegate GetGetMeterAppearanceHandler ()
		{
			if (cb_getMeterAppearance == null)
				cb_getMeterAppearance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMeterAppearance);
			return cb_getMeterAppearance;
		}

		/// <summary>
		/// Called from Java. It reads the virtual MeterAppearance and hands back a Java reference
		/// to it.
		/// </summary>
		static IntPtr n_GetMeterAppearance (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a new local reference to the MeterAppearance object that
			// Java receives as the return value.
			return JNIEnv.ToLocalJniHandle (__this.MeterAppearance);
		}
#pragma warning restore 0169

		static Delegate cb_setMeterAppearance_Lcom_tellalix_meterreading_MeterAppearance_;
#pragma warning disable 0169
		static Delegate GetSetMeterAppearance_Lcom_tellalix_meterreading_MeterAppearance_Handler ()
		{
			if (cb_setMeterAppearance_Lcom_tellalix_meterreading_MeterAppearance_ == null)
				cb_setMeterAppearance_Lcom_tellalix_meterreading_MeterAppearance_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMeterAppearance_Lcom_tellalix_meterreading_MeterAppearance_);
			return cb_setMeterAppearance_Lcom_tellalix_meterreading_MeterAppearance_;
		}

		/// <summary>
		/// Called when Java sets the appearance on a managed subclass instance.
		/// </summary>
		static void n_SetMeterAppearance_Lcom_tellalix_meterreading_MeterAppearance_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Finds or creates the managed MeterAppearance wrapper for the incoming reference
			// without taking ownership of it.
			global::Tellalix.MeterReading.MeterAppearance p0 = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterAppearance> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.MeterAppearance = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getMeterAppearance;
		static IntPtr id_setMeterAppearance_Lcom_tellalix_meterreading_MeterAppearance_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getMeterAppearance' and count(parameter)=0]"
		public virtual unsafe global::Tellalix.MeterReading.MeterAppearance MeterAppearance {
			// The getter returns a MeterAppearance Java object wrapped for managed use. The class
			// is referenced by its JNI name com/tellalix/meterreading/MeterAppearance.
			[Register ("getMeterAppearance", "()Lcom/tellalix/meterreading/MeterAppearance;", "GetGetMeterAppearanceHandler")]
			get {
				if (id_getMeterAppearance == IntPtr.Zero)
					id_getMeterAppearance = JNIEnv.GetMethodID (class_ref, "getMeterAppearance", "()Lcom/tellalix/meterreading/MeterAppearance;");
				try {

					// GetObject with TransferLocalRef takes over the returned local reference and
					// gives back the managed wrapper. If a peer for that Java object is already
					// registered, it is reused.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterAppearance> (JNIEnv.CallObjectMethod (Handle, id_getMeterAppearance), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterAppearance> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMeterAppearance", "()Lcom/tellalix/meterreading/MeterAppearance;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setMeterAppearance", "(Lcom/tellalix/meterreading/MeterAppearance;)V", "GetSetMeterAppearance_Lcom_tellalix_meterreading_MeterAppearance_Handler")]
			set {
				if (id_setMeterAppearance_Lcom_tellalix_meterreading_MeterAppearance_ == IntPtr.Zero)
					id_setMeterAppearance_Lcom_tellalix_meterreading_MeterAppearance_ = JNIEnv.GetMethodID (class_ref, "setMeterAppearance", "(Lcom/tellalix/meterreading/MeterAppearance;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// JValue(value) passes the Java handle of the MeterAppearance wrapper as the
					// argument.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setMeterAppearance_Lcom_tellalix_meterreading_MeterAppearance_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMeterAppearance", "(Lcom/tellalix/meterreading/MeterAppearance;)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the second CaptureAnimation getter, which is separate from the
		/// barcode one.
		/// </summary>
		static Delegate cb_getMeterReadingCaptureAnimation;
#pragma warning disable 0169
		static Delegate GetGetMeterReadingCaptureAnimationHandler ()
		{
			if (cb_getMeterReadingCaptureAnimation == null)
				cb_getMeterReadingCaptureAnimation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMeterReadingCaptureAnimation);
			return cb_getMeterReadingCaptureAnimation;
		}

		/// <summary>
		/// Reads the virtual MeterReadingCaptureAnimation and returns its Java reference.
		/// </summary>
		static IntPtr n_GetMeterReadingCaptureAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A new local reference to the enum constant is handed back to Java.
			return JNIEnv.ToLocalJniHandle (__this.MeterReadingCaptureAnimation);
		}
#pragma warning restore 0169

		static Delegate cb_setMeterReadingCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_;
#pragma warning disable 0169
		static Delegate GetSetMeterReadingCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_Handler ()
		{
			if (cb_setMeterReadingCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ == null)
				cb_setMeterReadingCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMeterReadingCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_);
			return cb_setMeterReadingCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_;
		}

		/// <summary>
		/// Called from Java with a CaptureAnimation reference for the meter-reading animation
		/// setting.
		/// </summary>
		static void n_SetMeterReadingCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java constant as a managed CaptureAnimation without taking ownership of
			// the caller's reference.
			global::Tellalix.MeterReading.MeterReadingFragment.CaptureAnimation p0 = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment.CaptureAnimation> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.MeterReadingCaptureAnimation = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getMeterReadingCaptureAnimation;
		static IntPtr id_setMeterReadingCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_;
		/// <summary>
		/// Backed by getMeterReadingCaptureAnimation and setMeterReadingCaptureAnimation. It is a
		/// separate value from BarcodeCaptureAnimation, even though both use the same enum type.
		/// </summary>
		public virtual unsafe global::Tellalix.MeterReading.MeterReadingFragment.CaptureAnimation MeterReadingCaptureAnimation {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getMeterReadingCaptureAnimation' and count(parameter)=0]"
			[Register ("getMeterReadingCaptureAnimation", "()Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;", "GetGetMeterReadingCaptureAnimationHandler")]
			get {
				if (id_getMeterReadingCaptureAnimation == IntPtr.Zero)
					id_getMeterReadingCaptureAnimation = JNIEnv.GetMethodID (class_ref, "getMeterReadingCaptureAnimation", "()Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;");
				try {

					// The returned local reference is transferred to the managed wrapper, which
					// releases it.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment.CaptureAnimation> (JNIEnv.CallObjectMethod (Handle, id_getMeterReadingCaptureAnimation), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment.CaptureAnimation> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMeterReadingCaptureAnimation", "()Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setMeterReadingCaptureAnimation", "(Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;)V", "GetSetMeterReadingCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_Handler")]
			set {
				if (id_setMeterReadingCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ == IntPtr.Zero)
					id_setMeterReadingCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ = JNIEnv.GetMethodID (class_ref, "setMeterReadingCaptureAnimation", "(Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// Passes the handle of the chosen enum constant as the only JNI argument.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setMeterReadingCaptureAnimation_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMeterReadingCaptureAnimation", "(Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getNumberOfCounters callback.
		/// </summary>
		static Delegate cb_getNumberOfCounters;
#pragma warning disable 0169
		static Delegate GetGetNumberOfCountersHandler ()
		{
			if (cb_getNumberOfCounters == null)
				cb_getNumberOfCounters = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNumberOfCounters);
			return cb_getNumberOfCounters;
		}

		/// <summary>
		/// Returns the virtual NumberOfCounters value to Java.
		/// </summary>
		static int n_GetNumberOfCounters (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NumberOfCounters;
		}
#pragma warning restore 0169

		static Delegate cb_setNumberOfCounters_I;
#pragma warning disable 0169
		static Delegate GetSetNumberOfCounters_IHandler ()
		{
			if (cb_setNumberOfCounters_I == null)
				cb_setNumberOfCounters_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetNumberOfCounters_I);
			return cb_setNumberOfCounters_I;
		}

		/// <summary>
		/// Stores Java's int through the virtual setter.
		/// </summary>
		static void n_SetNumberOfCounters_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NumberOfCounters = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getNumberOfCounters;
		static IntPtr id_setNumberOfCounters_I;
		/// <summary>
		/// An int property. The managed code accepts any value, including zero or negative, and
		/// passes it on to setNumberOfCounters.
		/// </summary>
		public virtual unsafe int NumberOfCounters {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getNumberOfCounters' and count(parameter)=0]"
			[Register ("getNumberOfCounters", "()I", "GetGetNumberOfCountersHandler")]
			get {
				if (id_getNumberOfCounters == IntPtr.Zero)
					id_getNumberOfCounters = JNIEnv.GetMethodID (class_ref, "getNumberOfCounters", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getNumberOfCounters);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNumberOfCounters", "()I"));
				} finally {
				}
			}
			[Register ("setNumberOfCounters", "(I)V", "GetSetNumberOfCounters_IHandler")]
			set {
				if (id_setNumberOfCounters_I == IntPtr.Zero)
					id_setNumberOfCounters_I = JNIEnv.GetMethodID (class_ref, "setNumberOfCounters", "(I)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// The int argument is placed in a stack JValue for the "(I)V" call.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setNumberOfCounters_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNumberOfCounters", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the fill-color getter callback.
		/// </summary>
		static Delegate cb_getRegionOfDisinterestFillColor;
#pragma warning disable 0169
		static Delegate GetGetRegionOfDisinterestFillColorHandler ()
		{
			if (cb_getRegionOfDisinterestFillColor == null)
				cb_getRegionOfDisinterestFillColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRegionOfDisinterestFillColor);
			return cb_getRegionOfDisinterestFillColor;
		}

		/// <summary>
		/// Returns the virtual RegionOfDisinterestFillColor value as a jint.
		/// </summary>
		static int n_GetRegionOfDisinterestFillColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RegionOfDisinterestFillColor;
		}
#pragma warning restore 0169

		static Delegate cb_setRegionOfDisinterestFillColor_I;
#pragma warning disable 0169
		static Delegate GetSetRegionOfDisinterestFillColor_IHandler ()
		{
			if (cb_setRegionOfDisinterestFillColor_I == null)
				cb_setRegionOfDisinterestFillColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRegionOfDisinterestFillColor_I);
			return cb_setRegionOfDisinterestFillColor_I;
		}

		/// <summary>
		/// Forwards the int from Java to the virtual setter.
		/// </summary>
		static void n_SetRegionOfDisinterestFillColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RegionOfDisinterestFillColor = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getRegionOfDisinterestFillColor;
		static IntPtr id_setRegionOfDisinterestFillColor_I;
		/// <summary>
		/// An int-typed color. For a translucent ARGB value such as 0x80000000, C# needs
		/// unchecked((int)0x80000000), which is -2147483648, because the literal is above
		/// int.MaxValue.
		/// </summary>
		public virtual unsafe int RegionOfDisinterestFillColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getRegionOfDisinterestFillColor' and count(parameter)=0]"
			[Register ("getRegionOfDisinterestFillColor", "()I", "GetGetRegionOfDisinterestFillColorHandler")]
			get {
				if (id_getRegionOfDisinterestFillColor == IntPtr.Zero)
					id_getRegionOfDisinterestFillColor = JNIEnv.GetMethodID (class_ref, "getRegionOfDisinterestFillColor", "()I");
				try {

					// Virtual call for the exact type, nonvirtual call for subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getRegionOfDisinterestFillColor);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRegionOfDisinterestFillColor", "()I"));
				} finally {
				}
			}
			[Register ("setRegionOfDisinterestFillColor", "(I)V", "GetSetRegionOfDisinterestFillColor_IHandler")]
			set {
				if (id_setRegionOfDisinterestFillColor_I == IntPtr.Zero)
					id_setRegionOfDisinterestFillColor_I = JNIEnv.GetMethodID (class_ref, "setRegionOfDisinterestFillColor", "(I)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// JValue holds the int color for setRegionOfDisinterestFillColor.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRegionOfDisinterestFillColor_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRegionOfDisinterestFillColor", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached method ID for getRegionOfInterest, which returns an android.graphics.Rect.
		/// </summary>
		static IntPtr id_getRegionOfInterest;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getRegionOfInterest' and count(parameter)=0]"
		public unsafe global::Android.Graphics.Rect RegionOfInterest {
			// This property is not virtual and has only a getter, so no managed override can
			// replace it.
			[Register ("getRegionOfInterest", "()Landroid/graphics/Rect;", "GetGetRegionOfInterestHandler")]
			get {
				// The ID is cached in the shared static field on the first read.
				if (id_getRegionOfInterest == IntPtr.Zero)
					id_getRegionOfInterest = JNIEnv.GetMethodID (class_ref, "getRegionOfInterest", "()Landroid/graphics/Rect;");
				try {
					// A plain virtual CallObjectMethod is used with no threshold check, so Java
					// dispatch picks the implementation of the object's Java class. GetObject with
					// TransferLocalRef wraps the returned Rect and takes ownership of its local
					// reference.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (JNIEnv.CallObjectMethod (Handle, id_getRegionOfInterest), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the region-of-interest border color getter callback.
		/// </summary>
		static Delegate cb_getRegionOfInterestBorderColor;
#pragma warning disable 0169
		static Delegate GetGetRegionOfInterestBorderColorHandler ()
		{
			if (cb_getRegionOfInterestBorderColor == null)
				cb_getRegionOfInterestBorderColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRegionOfInterestBorderColor);
			return cb_getRegionOfInterestBorderColor;
		}

		/// <summary>
		/// Returns the virtual RegionOfInterestBorderColor value to Java.
		/// </summary>
		static int n_GetRegionOfInterestBorderColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RegionOfInterestBorderColor;
		}
#pragma warning restore 0169

		static Delegate cb_setRegionOfInterestBorderColor_I;
#pragma warning disable 0169
		static Delegate GetSetRegionOfInterestBorderColor_IHandler ()
		{
			if (cb_setRegionOfInterestBorderColor_I == null)
				cb_setRegionOfInterestBorderColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRegionOfInterestBorderColor_I);
			return cb_setRegionOfInterestBorderColor_I;
		}

		/// <summary>
		/// Passes the int from Java to the virtual setter.
		/// </summary>
		static void n_SetRegionOfInterestBorderColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RegionOfInterestBorderColor = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getRegionOfInterestBorderColor;
		static IntPtr id_setRegionOfInterestBorderColor_I;
		/// <summary>
		/// An int color with no managed checks. The value goes to setRegionOfInterestBorderColor
		/// exactly as given.
		/// </summary>
		public virtual unsafe int RegionOfInterestBorderColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getRegionOfInterestBorderColor' and count(parameter)=0]"
			[Register ("getRegionOfInterestBorderColor", "()I", "GetGetRegionOfInterestBorderColorHandler")]
			get {
				if (id_getRegionOfInterestBorderColor == IntPtr.Zero)
					id_getRegionOfInterestBorderColor = JNIEnv.GetMethodID (class_ref, "getRegionOfInterestBorderColor", "()I");
				try {

					// Threshold split between a virtual and a nonvirtual int call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getRegionOfInterestBorderColor);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRegionOfInterestBorderColor", "()I"));
				} finally {
				}
			}
			[Register ("setRegionOfInterestBorderColor", "(I)V", "GetSetRegionOfInterestBorderColor_IHandler")]
			set {
				if (id_setRegionOfInterestBorderColor_I == IntPtr.Zero)
					id_setRegionOfInterestBorderColor_I = JNIEnv.GetMethodID (class_ref, "setRegionOfInterestBorderColor", "(I)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// One stack JValue carries the int argument.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRegionOfInterestBorderColor_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRegionOfInterestBorderColor", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the region-of-interest border thickness getter callback.
		/// </summary>
		static Delegate cb_getRegionOfInterestBorderThickness;
#pragma warning disable 0169
		static Delegate GetGetRegionOfInterestBorderThicknessHandler ()
		{
			if (cb_getRegionOfInterestBorderThickness == null)
				cb_getRegionOfInterestBorderThickness = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetRegionOfInterestBorderThickness);
			return cb_getRegionOfInterestBorderThickness;
		}

		/// <summary>
		/// Returns the virtual float value to Java.
		/// </summary>
		static float n_GetRegionOfInterestBorderThickness (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RegionOfInterestBorderThickness;
		}
#pragma warning restore 0169

		static Delegate cb_setRegionOfInterestBorderThickness_F;
#pragma warning disable 0169
		static Delegate GetSetRegionOfInterestBorderThickness_FHandler ()
		{
			if (cb_setRegionOfInterestBorderThickness_F == null)
				cb_setRegionOfInterestBorderThickness_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetRegionOfInterestBorderThickness_F);
			return cb_setRegionOfInterestBorderThickness_F;
		}

		/// <summary>
		/// Assigns Java's float through the virtual setter.
		/// </summary>
		static void n_SetRegionOfInterestBorderThickness_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RegionOfInterestBorderThickness = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getRegionOfInterestBorderThickness;
		static IntPtr id_setRegionOfInterestBorderThickness_F;
		/// <summary>
		/// A float property backed by getRegionOfInterestBorderThickness and
		/// setRegionOfInterestBorderThickness, passed through without clamping.
		/// </summary>
		public virtual unsafe float RegionOfInterestBorderThickness {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getRegionOfInterestBorderThickness' and count(parameter)=0]"
			[Register ("getRegionOfInterestBorderThickness", "()F", "GetGetRegionOfInterestBorderThicknessHandler")]
			get {
				if (id_getRegionOfInterestBorderThickness == IntPtr.Zero)
					id_getRegionOfInterestBorderThickness = JNIEnv.GetMethodID (class_ref, "getRegionOfInterestBorderThickness", "()F");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod (Handle, id_getRegionOfInterestBorderThickness);
					else
						return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRegionOfInterestBorderThickness", "()F"));
				} finally {
				}
			}
			[Register ("setRegionOfInterestBorderThickness", "(F)V", "GetSetRegionOfInterestBorderThickness_FHandler")]
			set {
				if (id_setRegionOfInterestBorderThickness_F == IntPtr.Zero)
					id_setRegionOfInterestBorderThickness_F = JNIEnv.GetMethodID (class_ref, "setRegionOfInterestBorderThickness", "(F)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// The float argument is placed in a stack JValue for the "(F)V" call.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRegionOfInterestBorderThickness_F, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRegionOfInterestBorderThickness", "(F)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached method ID for getRegionOfInterestInsets.
		/// </summary>
		static IntPtr id_getRegionOfInterestInsets;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getRegionOfInterestInsets' and count(parameter)=0]"
		public unsafe global::Android.Graphics.Rect RegionOfInterestInsets {
			// Another non-virtual, read-only Rect getter. The matching write goes through
			// SetRegionOfInterestInsets, which returns a bool.
			[Register ("getRegionOfInterestInsets", "()Landroid/graphics/Rect;", "GetGetRegionOfInterestInsetsHandler")]
			get {
				if (id_getRegionOfInterestInsets == IntPtr.Zero)
					id_getRegionOfInterestInsets = JNIEnv.GetMethodID (class_ref, "getRegionOfInterestInsets", "()Landroid/graphics/Rect;");
				try {
					// Wraps the returned Rect and takes ownership of its local reference, using
					// virtual Java dispatch without a threshold check.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (JNIEnv.CallObjectMethod (Handle, id_getRegionOfInterestInsets), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the isResultsOverlayVisible callback.
		/// </summary>
		static Delegate cb_isResultsOverlayVisible;
#pragma warning disable 0169
		static Delegate GetIsResultsOverlayVisibleHandler ()
		{
			if (cb_isResultsOverlayVisible == null)
				cb_isResultsOverlayVisible = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsResultsOverlayVisible);
			return cb_isResultsOverlayVisible;
		}

		/// <summary>
		/// Returns the virtual ResultsOverlayVisible value to Java as a jboolean.
		/// </summary>
		static bool n_IsResultsOverlayVisible (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ResultsOverlayVisible;
		}
#pragma warning restore 0169

		static Delegate cb_setResultsOverlayVisible_Z;
#pragma warning disable 0169
		static Delegate GetSetResultsOverlayVisible_ZHandler ()
		{
			if (cb_setResultsOverlayVisible_Z == null)
				cb_setResultsOverlayVisible_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetResultsOverlayVisible_Z);
			return cb_setResultsOverlayVisible_Z;
		}

		/// <summary>
		/// Forwards the boolean from Java to the virtual setter.
		/// </summary>
		static void n_SetResultsOverlayVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResultsOverlayVisible = p0;
		}
#pragma warning restore 0169

		static IntPtr id_isResultsOverlayVisible;
		static IntPtr id_setResultsOverlayVisible_Z;
		/// <summary>
		/// A boolean backed by isResultsOverlayVisible and setResultsOverlayVisible. Each access is
		/// a JNI call.
		/// </summary>
		public virtual unsafe bool ResultsOverlayVisible {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='isResultsOverlayVisible' and count(parameter)=0]"
			[Register ("isResultsOverlayVisible", "()Z", "GetIsResultsOverlayVisibleHandler")]
			get {
				if (id_isResultsOverlayVisible == IntPtr.Zero)
					id_isResultsOverlayVisible = JNIEnv.GetMethodID (class_ref, "isResultsOverlayVisible", "()Z");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isResultsOverlayVisible);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isResultsOverlayVisible", "()Z"));
				} finally {
				}
			}
			[Register ("setResultsOverlayVisible", "(Z)V", "GetSetResultsOverlayVisible_ZHandler")]
			set {
				if (id_setResultsOverlayVisible_Z == IntPtr.Zero)
					id_setResultsOverlayVisible_Z = JNIEnv.GetMethodID (class_ref, "setResultsOverlayVisible", "(Z)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// JValue(bool) fills the boolean argument slot.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setResultsOverlayVisible_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setResultsOverlayVisible", "(Z)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getShowRegionOfInterest callback. Unlike the other boolean
		/// getters, the Java name uses "get" rather than "is".
		/// </summary>
		static Delegate cb_getShowRegionOfInterest;
#pragma warning disable 0169
		static Delegate GetGetShowRegionOfInterestHandler ()
		{
			if (cb_getShowRegionOfInterest == null)
				cb_getShowRegionOfInterest = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetShowRegionOfInterest);
			return cb_getShowRegionOfInterest;
		}

		/// <summary>
		/// Returns the virtual ShowRegionOfInterest value to Java.
		/// </summary>
		static bool n_GetShowRegionOfInterest (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShowRegionOfInterest;
		}
#pragma warning restore 0169

		static Delegate cb_setShowRegionOfInterest_Z;
#pragma warning disable 0169
		static Delegate GetSetShowRegionOfInterest_ZHandler ()
		{
			if (cb_setShowRegionOfInterest_Z == null)
				cb_setShowRegionOfInterest_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetShowRegionOfInterest_Z);
			return cb_setShowRegionOfInterest_Z;
		}

		/// <summary>
		/// Applies the boolean from Java through the virtual setter.
		/// </summary>
		static void n_SetShowRegionOfInterest_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowRegionOfInterest = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getShowRegionOfInterest;
		static IntPtr id_setShowRegionOfInterest_Z;
		/// <summary>
		/// A boolean property mapped to getShowRegionOfInterest and setShowRegionOfInterest,
		/// signatures "()Z" and "(Z)V".
		/// </summary>
		public virtual unsafe bool ShowRegionOfInterest {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getShowRegionOfInterest' and count(parameter)=0]"
			[Register ("getShowRegionOfInterest", "()Z", "GetGetShowRegionOfInterestHandler")]
			get {
				if (id_getShowRegionOfInterest == IntPtr.Zero)
					id_getShowRegionOfInterest = JNIEnv.GetMethodID (class_ref, "getShowRegionOfInterest", "()Z");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_getShowRegionOfInterest);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getShowRegionOfInterest", "()Z"));
				} finally {
				}
			}
			[Register ("setShowRegionOfInterest", "(Z)V", "GetSetShowRegionOfInterest_ZHandler")]
			set {
				if (id_setShowRegionOfInterest_Z == IntPtr.Zero)
					id_setShowRegionOfInterest_Z = JNIEnv.GetMethodID (class_ref, "setShowRegionOfInterest", "(Z)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// The boolean argument goes into a one-slot stack array.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setShowRegionOfInterest_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setShowRegionOfInterest", "(Z)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getTimeout callback, which returns a double.
		/// </summary>
		static Delegate cb_getTimeout;
#pragma warning disable 0169
		/// <summary>
		/// Func&lt;IntPtr, IntPtr, double&gt; matches "()D". JNI's D is a 64-bit double, the same
		/// as C# double.
		/// </summary>
		static Delegate GetGetTimeoutHandler ()
		{
			if (cb_getTimeout == null)
				cb_getTimeout = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetTimeout);
			return cb_getTimeout;
		}

		/// <summary>
		/// Returns the virtual Timeout value to Java.
		/// </summary>
		static double n_GetTimeout (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Timeout;
		}
#pragma warning restore 0169

		static Delegate cb_setTimeout_D;
#pragma warning disable 0169
		static Delegate GetSetTimeout_DHandler ()
		{
			if (cb_setTimeout_D == null)
				cb_setTimeout_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetTimeout_D);
			return cb_setTimeout_D;
		}

		/// <summary>
		/// Assigns the double from Java through the virtual setter.
		/// </summary>
		static void n_SetTimeout_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Timeout = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getTimeout;
		static IntPtr id_setTimeout_D;
		/// <summary>
		/// A double with no managed validation or unit conversion. Zero, negative values and NaN
		/// all reach setTimeout unchanged, so range and units are whatever the Java method accepts.
		/// </summary>
		public virtual unsafe double Timeout {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getTimeout' and count(parameter)=0]"
			[Register ("getTimeout", "()D", "GetGetTimeoutHandler")]
			get {
				if (id_getTimeout == IntPtr.Zero)
					id_getTimeout = JNIEnv.GetMethodID (class_ref, "getTimeout", "()D");
				try {

					// CallDoubleMethod returns the jdouble as a C# double, for example 1.5 stays
					// 1.5.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getTimeout);
					else
						return JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimeout", "()D"));
				} finally {
				}
			}
			[Register ("setTimeout", "(D)V", "GetSetTimeout_DHandler")]
			set {
				if (id_setTimeout_D == IntPtr.Zero)
					id_setTimeout_D = JNIEnv.GetMethodID (class_ref, "setTimeout", "(D)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// JValue(double) fills the double slot of the argument for "(D)V".
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTimeout_D, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTimeout", "(D)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getTimeoutAfterLastDetection callback.
		/// </summary>
		static Delegate cb_getTimeoutAfterLastDetection;
#pragma warning disable 0169
		static Delegate GetGetTimeoutAfterLastDetectionHandler ()
		{
			if (cb_getTimeoutAfterLastDetection == null)
				cb_getTimeoutAfterLastDetection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetTimeoutAfterLastDetection);
			return cb_getTimeoutAfterLastDetection;
		}

		/// <summary>
		/// Returns the virtual TimeoutAfterLastDetection value to Java.
		/// </summary>
		static double n_GetTimeoutAfterLastDetection (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TimeoutAfterLastDetection;
		}
#pragma warning restore 0169

		static Delegate cb_setTimeoutAfterLastDetection_D;
#pragma warning disable 0169
		static Delegate GetSetTimeoutAfterLastDetection_DHandler ()
		{
			if (cb_setTimeoutAfterLastDetection_D == null)
				cb_setTimeoutAfterLastDetection_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetTimeoutAfterLastDetection_D);
			return cb_setTimeoutAfterLastDetection_D;
		}

		/// <summary>
		/// Forwards Java's double to the virtual setter.
		/// </summary>
		static void n_SetTimeoutAfterLastDetection_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TimeoutAfterLastDetection = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getTimeoutAfterLastDetection;
		static IntPtr id_setTimeoutAfterLastDetection_D;
		/// <summary>
		/// A double passed through to Java as is. Like Timeout, it has no managed range checks.
		/// </summary>
		public virtual unsafe double TimeoutAfterLastDetection {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getTimeoutAfterLastDetection' and count(parameter)=0]"
			[Register ("getTimeoutAfterLastDetection", "()D", "GetGetTimeoutAfterLastDetectionHandler")]
			get {
				if (id_getTimeoutAfterLastDetection == IntPtr.Zero)
					id_getTimeoutAfterLastDetection = JNIEnv.GetMethodID (class_ref, "getTimeoutAfterLastDetection", "()D");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getTimeoutAfterLastDetection);
					else
						return JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimeoutAfterLastDetection", "()D"));
				} finally {
				}
			}
			[Register ("setTimeoutAfterLastDetection", "(D)V", "GetSetTimeoutAfterLastDetection_DHandler")]
			set {
				if (id_setTimeoutAfterLastDetection_D == IntPtr.Zero)
					id_setTimeoutAfterLastDetection_D = JNIEnv.GetMethodID (class_ref, "setTimeoutAfterLastDetection", "(D)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// The double argument is placed in a stack JValue.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTimeoutAfterLastDetection_D, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTimeoutAfterLastDetection", "(D)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getTimeoutUnreadableCounter callback.
		/// </summary>
		static Delegate cb_getTimeoutUnreadableCounter;
#pragma warning disable 0169
		static Delegate GetGetTimeoutUnreadableCounterHandler ()
		{
			if (cb_getTimeoutUnreadableCounter == null)
				cb_getTimeoutUnreadableCounter = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetTimeoutUnreadableCounter);
			return cb_getTimeoutUnreadableCounter;
		}

		/// <summary>
		/// Returns the virtual TimeoutUnreadableCounter value as a jdouble.
		/// </summary>
		static double n_GetTimeoutUnreadableCounter (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TimeoutUnreadableCounter;
		}
#pragma warning restore 0169

		static Delegate cb_setTimeoutUnreadableCounter_D;
#pragma warning disable 0169
		static Delegate GetSetTimeoutUnreadableCounter_DHandler ()
		{
			if (cb_setTimeoutUnreadableCounter_D == null)
				cb_setTimeoutUnreadableCounter_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetTimeoutUnreadableCounter_D);
			return cb_setTimeoutUnreadableCounter_D;
		}

		/// <summary>
		/// Applies Java's double through the virtual setter.
		/// </summary>
		static void n_SetTimeoutUnreadableCounter_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TimeoutUnreadableCounter = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getTimeoutUnreadableCounter;
		static IntPtr id_setTimeoutUnreadableCounter_D;
		/// <summary>
		/// A double forwarded unchanged to getTimeoutUnreadableCounter and
		/// setTimeoutUnreadableCounter.
		/// </summary>
		public virtual unsafe double TimeoutUnreadableCounter {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getTimeoutUnreadableCounter' and count(parameter)=0]"
			[Register ("getTimeoutUnreadableCounter", "()D", "GetGetTimeoutUnreadableCounterHandler")]
			get {
				if (id_getTimeoutUnreadableCounter == IntPtr.Zero)
					id_getTimeoutUnreadableCounter = JNIEnv.GetMethodID (class_ref, "getTimeoutUnreadableCounter", "()D");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getTimeoutUnreadableCounter);
					else
						return JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimeoutUnreadableCounter", "()D"));
				} finally {
				}
			}
			[Register ("setTimeoutUnreadableCounter", "(D)V", "GetSetTimeoutUnreadableCounter_DHandler")]
			set {
				if (id_setTimeoutUnreadableCounter_D == IntPtr.Zero)
					id_setTimeoutUnreadableCounter_D = JNIEnv.GetMethodID (class_ref, "setTimeoutUnreadableCounter", "(D)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// One stack JValue carries the double argument.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTimeoutUnreadableCounter_D, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTimeoutUnreadableCounter", "(D)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the isTorchOn callback.
		/// </summary>
		static Delegate cb_isTorchOn;
#pragma warning disable 0169
		static Delegate GetIsTorchOnHandler ()
		{
			if (cb_isTorchOn == null)
				cb_isTorchOn = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTorchOn);
			return cb_isTorchOn;
		}

		/// <summary>
		/// Returns the virtual TorchOn value to Java.
		/// </summary>
		static bool n_IsTorchOn (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TorchOn;
		}
#pragma warning restore 0169

		static Delegate cb_setTorchOn_Z;
#pragma warning disable 0169
		static Delegate GetSetTorchOn_ZHandler ()
		{
			if (cb_setTorchOn_Z == null)
				cb_setTorchOn_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTorchOn_Z);
			return cb_setTorchOn_Z;
		}

		/// <summary>
		/// Passes the requested boolean from Java to the virtual setter.
		/// </summary>
		static void n_SetTorchOn_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TorchOn = p0;
		}
#pragma warning restore 0169

		static IntPtr id_isTorchOn;
		static IntPtr id_setTorchOn_Z;
		/// <summary>
		/// A read-write boolean. Each read asks Java again, so the value reflects the Java state at
		/// that moment rather than the last value set from C#.
		/// </summary>
		public virtual unsafe bool TorchOn {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='isTorchOn' and count(parameter)=0]"
			[Register ("isTorchOn", "()Z", "GetIsTorchOnHandler")]
			get {
				if (id_isTorchOn == IntPtr.Zero)
					id_isTorchOn = JNIEnv.GetMethodID (class_ref, "isTorchOn", "()Z");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isTorchOn);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isTorchOn", "()Z"));
				} finally {
				}
			}
			[Register ("setTorchOn", "(Z)V", "GetSetTorchOn_ZHandler")]
			set {
				if (id_setTorchOn_Z == IntPtr.Zero)
					id_setTorchOn_Z = JNIEnv.GetMethodID (class_ref, "setTorchOn", "(Z)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// JValue(bool) carries the requested state for setTorchOn.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTorchOn_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTorchOn", "(Z)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getZoom callback.
		/// </summary>
		static Delegate cb_getZoom;
#pragma warning disable 0169
		static Delegate GetGetZoomHandler ()
		{
			if (cb_getZoom == null)
				cb_getZoom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetZoom);
			return cb_getZoom;
		}

		/// <summary>
		/// Returns the virtual Zoom value to Java as a jdouble.
		/// </summary>
		static double n_GetZoom (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Zoom;
		}
#pragma warning restore 0169

		static Delegate cb_setZoom_D;
#pragma warning disable 0169
		static Delegate GetSetZoom_DHandler ()
		{
			if (cb_setZoom_D == null)
				cb_setZoom_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetZoom_D);
			return cb_setZoom_D;
		}

		/// <summary>
		/// Forwards Java's double to the virtual setter.
		/// </summary>
		static void n_SetZoom_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Zoom = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getZoom;
		static IntPtr id_setZoom_D;
		/// <summary>
		/// A double backed by getZoom and setZoom. The managed side does no clamping, so any limit
		/// comes from the Java method.
		/// </summary>
		public virtual unsafe double Zoom {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='getZoom' and count(parameter)=0]"
			[Register ("getZoom", "()D", "GetGetZoomHandler")]
			get {
				if (id_getZoom == IntPtr.Zero)
					id_getZoom = JNIEnv.GetMethodID (class_ref, "getZoom", "()D");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getZoom);
					else
						return JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getZoom", "()D"));
				} finally {
				}
			}
			[Register ("setZoom", "(D)V", "GetSetZoom_DHandler")]
			set {
				if (id_setZoom_D == IntPtr.Zero)
					id_setZoom_D = JNIEnv.GetMethodID (class_ref, "setZoom", "(D)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// The double argument is placed in a stack JValue for the "(D)V" call.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setZoom_D, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setZoom", "(D)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the animateCapture callback, which takes one CaptureAnimation
		/// argument.
		/// </summary>
		static Delegate cb_animateCapture_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_;
#pragma warning disable 0169
		static Delegate GetAnimateCapture_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_Handler ()
		{
			if (cb_animateCapture_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ == null)
				cb_animateCapture_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AnimateCapture_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_);
			return cb_animateCapture_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_;
		}

		/// <summary>
		/// Called from Java with the animation constant. It forwards to the virtual AnimateCapture
		/// so subclass overrides run.
		/// </summary>
		static void n_AnimateCapture_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_animation)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming enum reference without taking ownership, since the caller keeps
			// it.
			global::Tellalix.MeterReading.MeterReadingFragment.CaptureAnimation animation = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment.CaptureAnimation> (native_animation, JniHandleOwnership.DoNotTransfer);
			__this.AnimateCapture (animation);
		}
#pragma warning restore 0169

		static IntPtr id_animateCapture_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_;
		/// <summary>
		/// Calls animateCapture with the given constant. The enum wrapper's handle is the only
		/// argument and nothing is returned.
		/// </summary>
		[Register ("animateCapture", "(Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;)V", "GetAnimateCapture_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_Handler")]
		public virtual unsafe void AnimateCapture (global::Tellalix.MeterReading.MeterReadingFragment.CaptureAnimation animation)
		{
			if (id_animateCapture_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ == IntPtr.Zero)
				id_animateCapture_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_ = JNIEnv.GetMethodID (class_ref, "animateCapture", "(Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (animation);

				// The threshold split applies to methods as well as to properties.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_animateCapture_Lcom_tellalix_meterreading_MeterReadingFragment_CaptureAnimation_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "animateCapture", "(Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the disableAutoFocus callback. It takes no arguments, so the delegate
		/// is Action&lt;IntPtr, IntPtr&gt;.
		/// </summary>
		static Delegate cb_disableAutoFocus;
#pragma warning disable 0169
		static Delegate GetDisableAutoFocusHandler ()
		{
			if (cb_disableAutoFocus == null)
				cb_disableAutoFocus = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DisableAutoFocus);
			return cb_disableAutoFocus;
		}

		/// <summary>
		/// Forwards a Java call to the virtual DisableAutoFocus.
		/// </summary>
		static void n_DisableAutoFocus (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableAutoFocus ();
		}
#pragma warning restore 0169

		static IntPtr id_disableAutoFocus;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='disableAutoFocus' and count(parameter)=0]"
		[Register ("disableAutoFocus", "()V", "GetDisableAutoFocusHandler")]
		public virtual unsafe void DisableAutoFocus ()
		{
			// Cached ID for "()V": no parameters, no result. No argument array is needed.
			if (id_disableAutoFocus == IntPtr.Zero)
				id_disableAutoFocus = JNIEnv.GetMethodID (class_ref, "disableAutoFocus", "()V");
			try {

				// Calls without arguments, virtually or nonvirtually depending on the runtime
				// type.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_disableAutoFocus);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disableAutoFocus", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the enableAutoFocus callback.
		/// </summary>
		static Delegate cb_enableAutoFocus;
#pragma warning disable 0169
		static Delegate GetEnableAutoFocusHandler ()
		{
			if (cb_enableAutoFocus == null)
				cb_enableAutoFocus = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EnableAutoFocus);
			return cb_enableAutoFocus;
		}

		/// <summary>
		/// Forwards a Java call to the virtual EnableAutoFocus.
		/// </summary>
		static void n_EnableAutoFocus (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableAutoFocus ();
		}
#pragma warning restore 0169

		static IntPtr id_enableAutoFocus;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='enableAutoFocus' and count(parameter)=0]"
		[Register ("enableAutoFocus", "()V", "GetEnableAutoFocusHandler")]
		public virtual unsafe void EnableAutoFocus ()
		{
			// The ID for enableAutoFocus is looked up once and then shared by every instance.
			if (id_enableAutoFocus == IntPtr.Zero)
				id_enableAutoFocus = JNIEnv.GetMethodID (class_ref, "enableAutoFocus", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_enableAutoFocus);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableAutoFocus", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the initiateManualCapture callback.
		/// </summary>
		static Delegate cb_initiateManualCapture;
#pragma warning disable 0169
		static Delegate GetInitiateManualCaptureHandler ()
		{
			if (cb_initiateManualCapture == null)
				cb_initiateManualCapture = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_InitiateManualCapture);
			return cb_initiateManualCapture;
		}

		/// <summary>
		/// Forwards a Java call to the virtual InitiateManualCapture.
		/// </summary>
		static void n_InitiateManualCapture (IntPtr jnienv, IntPtr native__this)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.InitiateManualCapture ();
		}
#pragma warning restore 0169

		static IntPtr id_initiateManualCapture;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment']/method[@name='initiateManualCapture' and count(parameter)=0]"
		[Register ("initiateManualCapture", "()V", "GetInitiateManualCaptureHandler")]
		public virtual unsafe void InitiateManualCapture ()
		{
			// Caches the method ID for the argument-free initiateManualCapture.
			if (id_initiateManualCapture == IntPtr.Zero)
				id_initiateManualCapture = JNIEnv.GetMethodID (class_ref, "initiateManualCapture", "()V");
			try {

				// A void call with no argument array, using the usual threshold split.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_initiateManualCapture);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initiateManualCapture", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setRegionOfInterestColor. Only this setter is bound, so there is no
		/// property or getter for it.
		/// </summary>
		static Delegate cb_setRegionOfInterestColor_I;
#pragma warning disable 0169
		static Delegate GetSetRegionOfInterestColor_IHandler ()
		{
			if (cb_setRegionOfInterestColor_I == null)
				cb_setRegionOfInterestColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRegionOfInterestColor_I);
			return cb_setRegionOfInterestColor_I;
		}

		/// <summary>
		/// Forwards the int from Java to the virtual SetRegionOfInterestColor method.
		/// </summary>
		static void n_SetRegionOfInterestColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRegionOfInterestColor (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setRegionOfInterestColor_I;
		/// <summary>
		/// Passes an int to setRegionOfInterestColor with no range check; an ARGB value above
		/// int.MaxValue needs an unchecked cast in C#.
		/// </summary>
		[Register ("setRegionOfInterestColor", "(I)V", "GetSetRegionOfInterestColor_IHandler")]
		public virtual unsafe void SetRegionOfInterestColor (int p0)
		{
			if (id_setRegionOfInterestColor_I == IntPtr.Zero)
				id_setRegionOfInterestColor_I = JNIEnv.GetMethodID (class_ref, "setRegionOfInterestColor", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The int argument goes into a stack JValue.
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setRegionOfInterestColor_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRegionOfInterestColor", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setRegionOfInterestInsets, whose delegate returns bool because the
		/// Java method does.
		/// </summary>
		static Delegate cb_setRegionOfInterestInsets_Landroid_graphics_Rect_;
#pragma warning disable 0169
		static Delegate GetSetRegionOfInterestInsets_Landroid_graphics_Rect_Handler ()
		{
			if (cb_setRegionOfInterestInsets_Landroid_graphics_Rect_ == null)
				cb_setRegionOfInterestInsets_Landroid_graphics_Rect_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_SetRegionOfInterestInsets_Landroid_graphics_Rect_);
			return cb_setRegionOfInterestInsets_Landroid_graphics_Rect_;
		}

		/// <summary>
		/// Called from Java with a Rect argument. It returns whatever the virtual
		/// SetRegionOfInterestInsets returns.
		/// </summary>
		static bool n_SetRegionOfInterestInsets_Landroid_graphics_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_roiInsets)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming Rect without taking ownership of the reference.
			global::Android.Graphics.Rect roiInsets = global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (native_roiInsets, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SetRegionOfInterestInsets (roiInsets);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setRegionOfInterestInsets_Landroid_graphics_Rect_;
		/// <summary>
		/// Sends a Rect to setRegionOfInterestInsets and returns the Java method's boolean result;
		/// what true or false means is decided on the Java side.
		/// </summary>
		[Register ("setRegionOfInterestInsets", "(Landroid/graphics/Rect;)Z", "GetSetRegionOfInterestInsets_Landroid_graphics_Rect_Handler")]
		public virtual unsafe bool SetRegionOfInterestInsets (global::Android.Graphics.Rect roiInsets)
		{
			if (id_setRegionOfInterestInsets_Landroid_graphics_Rect_ == IntPtr.Zero)
				id_setRegionOfInterestInsets_Landroid_graphics_Rect_ = JNIEnv.GetMethodID (class_ref, "setRegionOfInterestInsets", "(Landroid/graphics/Rect;)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				// JValue(roiInsets) passes the Rect's Java handle.
				__args [0] = new JValue (roiInsets);

				bool __ret;
				// The result is captured in __ret from whichever call variant the threshold check
				// picks.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_setRegionOfInterestInsets_Landroid_graphics_Rect_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRegionOfInterestInsets", "(Landroid/graphics/Rect;)Z"), __args);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setRegionOfInterestRelativeInsets, which takes a RectF with float
		/// edges instead of a Rect.
		/// </summary>
		static Delegate cb_setRegionOfInterestRelativeInsets_Landroid_graphics_RectF_;
#pragma warning disable 0169
		static Delegate GetSetRegionOfInterestRelativeInsets_Landroid_graphics_RectF_Handler ()
		{
			if (cb_setRegionOfInterestRelativeInsets_Landroid_graphics_RectF_ == null)
				cb_setRegionOfInterestRelativeInsets_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_SetRegionOfInterestRelativeInsets_Landroid_graphics_RectF_);
			return cb_setRegionOfInterestRelativeInsets_Landroid_graphics_RectF_;
		}

		/// <summary>
		/// Called from Java with a RectF argument. It returns the virtual method's boolean.
		/// </summary>
		static bool n_SetRegionOfInterestRelativeInsets_Landroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_roiInsets)
		{
			global::Tellalix.MeterReading.MeterReadingFragment __this = global::Java.Lang.Object.GetObject<global::Tellalix.MeterReading.MeterReadingFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming RectF without taking ownership of the reference.
			global::Android.Graphics.RectF roiInsets = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_roiInsets, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SetRegionOfInterestRelativeInsets (roiInsets);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setRegionOfInterestRelativeInsets_Landroid_graphics_RectF_;
		/// <summary>
		/// Sends a RectF to setRegionOfInterestRelativeInsets and returns Java's boolean. Unlike
		/// SetRegionOfInterestInsets, the argument type is android.graphics.RectF.
		/// </summary>
		[Register ("setRegionOfInterestRelativeInsets", "(Landroid/graphics/RectF;)Z", "GetSetRegionOfInterestRelativeInsets_Landroid_graphics_RectF_Handler")]
		public virtual unsafe bool SetRegionOfInterestRelativeInsets (global::Android.Graphics.RectF roiInsets)
		{
			if (id_setRegionOfInterestRelativeInsets_Landroid_graphics_RectF_ == IntPtr.Zero)
				id_setRegionOfInterestRelativeInsets_Landroid_graphics_RectF_ = JNIEnv.GetMethodID (class_ref, "setRegionOfInterestRelativeInsets", "(Landroid/graphics/RectF;)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				// JValue(roiInsets) passes the RectF's Java handle as the single argument.
				__args [0] = new JValue (roiInsets);

				bool __ret;
				// Virtual or nonvirtual boolean call depending on the runtime type; both results
				// land in __ret.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_setRegionOfInterestRelativeInsets_Landroid_graphics_RectF_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRegionOfInterestRelativeInsets", "(Landroid/graphics/RectF;)Z"), __args);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Managed view of the Java enum nested in the fragment class. It is sealed and has an
		/// internal constructor, so instances only come from Flash, None, Values or from Java
		/// references that cross into managed code.
		/// </summary>
		[global::Android.Runtime.Register ("com/tellalix/meterreading/MeterReadingFragment$CaptureAnimation", DoNotGenerateAcw=true)]
		public sealed class CaptureAnimation : global::Java.Lang.Enum {
			static IntPtr FLASH_jfieldId;
			static IntPtr NONE_jfieldId;
			/// <summary>
			/// Its own class handle cache. Inside this type, class_ref and java_class_handle refer
			/// to the nested members rather than the fragment's, so Flash, None and Values look up
			/// members on the enum class.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Wraps an existing Java enum constant. The runtime calls this when GetObject needs a
			/// new wrapper for a CaptureAnimation reference.
			/// </summary>
			internal CaptureAnimation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			/// <summary>
			/// Cached static method ID for the enum's values() method.
			/// </summary>
			static IntPtr id_values;
			/// <summary>
			/// Each read fetches the static FLASH field through JNI. The field ID is cached, but
			/// the object reference is fetched again every time.
			/// </summary>
			[Register ("FLASH")]
			public static CaptureAnimation Flash {
				get {
					// The field ID is looked up with the field's JNI type, so a name or type
					// mismatch fails at the first read.
					if (FLASH_jfieldId == IntPtr.Zero)
						FLASH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FLASH", "Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FLASH_jfieldId);
					// GetObject takes ownership of the local reference from GetStaticObjectField
					// and returns the managed wrapper for the constant.
					return global::Java.Lang.Object.GetObject<CaptureAnimation> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same pattern as Flash, for the NONE constant: the cached field ID, then a fresh
			/// static field read on every access.
			/// </summary>
			[Register ("NONE")]
			public static CaptureAnimation None {
				get {
					if (NONE_jfieldId == IntPtr.Zero)
						NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId);
					return global::Java.Lang.Object.GetObject<CaptureAnimation> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Looks up the enum class by its JNI name with "$" for nesting, stores it in the
			/// nested java_class_handle, and returns the stored reference on later reads.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/tellalix/meterreading/MeterReadingFragment$CaptureAnimation", ref java_class_handle);
				}
			}

			/// <summary>
			/// Threshold members are needed because the enum derives from Java.Lang.Enum; being
			/// sealed, it never has a managed subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CaptureAnimation); }
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/class[@name='MeterReadingFragment.CaptureAnimation']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;", "")]
			public unsafe static CaptureAnimation[] Values ()
			{
				// values() is static on the Java enum, so it is looked up with GetStaticMethodID.
				// Its signature returns an array of CaptureAnimation, written "[L...;".
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/tellalix/meterreading/MeterReadingFragment$CaptureAnimation;");
				try {
					// JNIEnv.GetArray turns the returned Java array into a managed
					// CaptureAnimation[] with one wrapper per element, in the same order and
					// length as the Java array. TransferLocalRef hands the array reference over to
					// be released.
					return (CaptureAnimation[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (CaptureAnimation));
				} finally {
				}
			}

		}
	}
}
