/*
 * Exposes a Java abstract class with two type parameters to .NET as a managed wrapper whose
 * HasAnimation and InitialValue properties call the Java methods hasAnimation and getInitialValue
 * through JNI. Each property looks up its Java method ID on first use and keeps it in a static
 * field. The static n_ callbacks, which the handler methods named in the Register attributes
 * return, let Java code reach managed overrides. The internal invoker subclass is a concrete type
 * that can wrap an existing Java handle, since the base class is abstract.
 */
using System;
using Android.Runtime;

namespace Com.Airbnb.Lottie.Model.Animatable
{
	[global::Android.Runtime.Register ("com/airbnb/lottie/model/animatable/BaseAnimatableValue", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"V","O"})]
	public abstract class BaseAnimatableValue : global::Java.Lang.Object
	{

		// Cached JNI class reference, which class_ref fills through FindClass on first access.
		internal new static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/airbnb/lottie/model/animatable/BaseAnimatableValue", ref java_class_handle);
			}
		}

		// Together with ThresholdType, this decides how the properties dispatch: they make a
		// virtual Java call only when the runtime type equals ThresholdType.
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BaseAnimatableValue); }
		}

		// Wraps an existing Java reference; transfer tells the wrapper whether it takes ownership
		// of that handle.
		protected BaseAnimatableValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_hasAnimation;
#pragma warning disable 0169
		// Creates the delegate on the first request and reuses it afterwards.
		static Delegate GetHasAnimationHandler ()
		{
			if (cb_hasAnimation == null)
				cb_hasAnimation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasAnimation);
			return cb_hasAnimation;
		}

		// Entry point for calls from Java: it finds the managed wrapper for the Java object
		// without taking its reference, then reads the possibly overridden property.
		static bool n_HasAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Airbnb.Lottie.Model.Animatable.BaseAnimatableValue __this = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.Model.Animatable.BaseAnimatableValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasAnimation;
		}
#pragma warning restore 0169

		static IntPtr id_hasAnimation;
		public virtual unsafe bool HasAnimation {
			[Register ("hasAnimation", "()Z", "GetHasAnimationHandler")]
			get {
				if (id_hasAnimation == IntPtr.Zero)
					id_hasAnimation = JNIEnv.GetMethodID (class_ref, "hasAnimation", "()Z");
				// For a managed subclass, GetType differs from ThresholdType, so the nonvirtual
				// call runs Java's own hasAnimation rather than dispatching back into the managed
				// override through n_HasAnimation.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_hasAnimation);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasAnimation", "()Z"));
			}
		}

		static Delegate cb_getInitialValue;
#pragma warning disable 0169
		static Delegate GetGetInitialValueHandler ()
		{
			if (cb_getInitialValue == null)
				cb_getInitialValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInitialValue);
			return cb_getInitialValue;
		}

		static IntPtr n_GetInitialValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Airbnb.Lottie.Model.Animatable.BaseAnimatableValue __this = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.Model.Animatable.BaseAnimatableValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a local JNI reference so it can be returned to
			// Java.
			return JNIEnv.ToLocalJniHandle (__this.InitialValue);
		}
#pragma warning restore 0169

		static IntPtr id_getInitialValue;
		public virtual unsafe global::Java.Lang.Object InitialValue {
			[Register ("getInitialValue", "()Ljava/lang/Object;", "GetGetInitialValueHandler")]
			get {
				if (id_getInitialValue == IntPtr.Zero)
					id_getInitialValue = JNIEnv.GetMethodID (class_ref, "getInitialValue", "()Ljava/lang/Object;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_getInitialValue), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInitialValue", "()Ljava/lang/Object;")), JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	[global::Android.Runtime.Register ("com/airbnb/lottie/model/animatable/BaseAnimatableValue", DoNotGenerateAcw=true)]
	internal class BaseAnimatableValueInvoker : BaseAnimatableValue {

		public BaseAnimatableValueInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// This reports its own type so that calls made through the invoker take the virtual path to
		/// the Java object's own implementation.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BaseAnimatableValueInvoker); }
		}
	}
}
