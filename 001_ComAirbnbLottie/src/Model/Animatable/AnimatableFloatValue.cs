/*
 * Exposes a Java animatable float value class and its two nested helpers to managed code through
 * JNI. Factory's static NewInstance overloads pass a JSONObject and a LottieComposition, plus a
 * bool in the second overload, to Java's static newInstance and wrap the object it returns.
 * ValueFactory works in both directions: managed calls to ValueFromObject go to Java, and Java
 * calls on a managed subclass come back through the delegate built by its handler method. Each
 * class keeps its Java class handle and method IDs in static fields that are filled on first use,
 * so later calls skip the lookups.
 */
using System;
using Android.Runtime;

namespace Com.Airbnb.Lottie.Model.Animatable {

	[global::Android.Runtime.Register ("com/airbnb/lottie/model/animatable/AnimatableFloatValue", DoNotGenerateAcw=true)]
	public class AnimatableFloatValue : BaseAnimatableValue {

		/// <summary>
		/// Starts as IntPtr.Zero; JNIEnv.FindClass fills it on the first read of class_ref, and
		/// later reads reuse the stored handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/airbnb/lottie/model/animatable/AnimatableFloatValue", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this wrapper binds. ValueFromObject uses them to tell an exact
		/// instance from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AnimatableFloatValue); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether the wrapper takes over that
		/// JNI reference or leaves it with the caller.
		/// </summary>
		protected AnimatableFloatValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("com/airbnb/lottie/model/animatable/AnimatableFloatValue$Factory", DoNotGenerateAcw=true)]
		public sealed class Factory : Java.Lang.Object {

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/airbnb/lottie/model/animatable/AnimatableFloatValue$Factory", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Factory); }
			}

			internal Factory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_newInstance_Lorg_json_JSONObject_Lcom_airbnb_lottie_LottieComposition_;
			[Register ("newInstance", "(Lorg/json/JSONObject;Lcom/airbnb/lottie/LottieComposition;)Lcom/airbnb/lottie/model/animatable/AnimatableFloatValue;", "")]
			public static unsafe global::Com.Airbnb.Lottie.Model.Animatable.AnimatableFloatValue NewInstance (global::Org.Json.JSONObject p0, global::Com.Airbnb.Lottie.LottieComposition p1)
			{
				// The method ID is looked up by name and JNI signature on the first call and kept
				// in the static field. If the signature does not match the Java method, the lookup
				// fails instead of returning an ID.
				if (id_newInstance_Lorg_json_JSONObject_Lcom_airbnb_lottie_LottieComposition_ == IntPtr.Zero)
					id_newInstance_Lorg_json_JSONObject_Lcom_airbnb_lottie_LottieComposition_ = JNIEnv.GetStaticMethodID (class_ref, "newInstance", "(Lorg/json/JSONObject;Lcom/airbnb/lottie/LottieComposition;)Lcom/airbnb/lottie/model/animatable/AnimatableFloatValue;");
				// Arguments go into a stack-allocated JValue array in the order of the Java
				// signature, so the array lasts only for this call.
				JValue *__args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// With TransferLocalRef, the wrapper takes over the local reference that Java
				// returns and releases it. A null Java result comes back as null.
				global::Com.Airbnb.Lottie.Model.Animatable.AnimatableFloatValue __ret = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.Model.Animatable.AnimatableFloatValue> (JNIEnv.CallStaticObjectMethod (class_ref, id_newInstance_Lorg_json_JSONObject_Lcom_airbnb_lottie_LottieComposition_, __args), JniHandleOwnership.TransferLocalRef);
				// Keeps the managed wrappers alive until the JNI call has returned, so a finalizer
				// cannot release their handles while Java still reads them.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
				return __ret;
			}

			static IntPtr id_newInstance_Lorg_json_JSONObject_Lcom_airbnb_lottie_LottieComposition_Z;
			[Register ("newInstance", "(Lorg/json/JSONObject;Lcom/airbnb/lottie/LottieComposition;Z)Lcom/airbnb/lottie/model/animatable/AnimatableFloatValue;", "")]
			public static unsafe global::Com.Airbnb.Lottie.Model.Animatable.AnimatableFloatValue NewInstance (global::Org.Json.JSONObject p0, global::Com.Airbnb.Lottie.LottieComposition p1, bool p2)
			{
				if (id_newInstance_Lorg_json_JSONObject_Lcom_airbnb_lottie_LottieComposition_Z == IntPtr.Zero)
					id_newInstance_Lorg_json_JSONObject_Lcom_airbnb_lottie_LottieComposition_Z = JNIEnv.GetStaticMethodID (class_ref, "newInstance", "(Lorg/json/JSONObject;Lcom/airbnb/lottie/LottieComposition;Z)Lcom/airbnb/lottie/model/animatable/AnimatableFloatValue;");
				JValue *__args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// The bool is passed by value as a JNI boolean, which is why only p0 and p1 need
				// GC.KeepAlive below.
				__args [2] = new JValue (p2);
				global::Com.Airbnb.Lottie.Model.Animatable.AnimatableFloatValue __ret = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.Model.Animatable.AnimatableFloatValue> (JNIEnv.CallStaticObjectMethod (class_ref, id_newInstance_Lorg_json_JSONObject_Lcom_airbnb_lottie_LottieComposition_Z, __args), JniHandleOwnership.TransferLocalRef);
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
				return __ret;
			}
		}

		[global::Android.Runtime.Register ("com/airbnb/lottie/model/animatable/AnimatableFloatValue$ValueFactory", DoNotGenerateAcw=true)]
		public class ValueFactory : Java.Lang.Object {

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/airbnb/lottie/model/animatable/AnimatableFloatValue$ValueFactory", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ValueFactory); }
			}

			protected ValueFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Created once and then reused. The Register attribute on ValueFromObject names the
			/// handler that returns it, and Java calls to valueFromObject on a managed subclass
			/// reach n_ValueFromObject through it.
			/// </summary>
			static Delegate cb_valueFromObject_Ljava_lang_Object_F;
			static Delegate GetValueFromObject_Ljava_lang_Object_FHandler ()
			{
				if (cb_valueFromObject_Ljava_lang_Object_F == null)
					cb_valueFromObject_Ljava_lang_Object_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float, IntPtr>) n_ValueFromObject_Ljava_lang_Object_F);
				return cb_valueFromObject_Ljava_lang_Object_F;
			}

			/// <summary>
			/// Entry point for calls from Java. It wraps the Java this and argument with
			/// DoNotTransfer, so the references stay with JNI, and calls the managed
			/// ValueFromObject, which may be overridden. It then gives Java a new local reference
			/// to the result.
			/// </summary>
			static IntPtr n_ValueFromObject_Ljava_lang_Object_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
			{
				global::Com.Airbnb.Lottie.Model.Animatable.AnimatableFloatValue.ValueFactory __this = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.Model.Animatable.AnimatableFloatValue.ValueFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ValueFromObject (p0, p1));
				return __ret;
			}

			static IntPtr id_valueFromObject_Ljava_lang_Object_F;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.airbnb.lottie.model.animatable']/class[@name='AnimatableFloatValue.ValueFactory']/method[@name='valueFromObject' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='float']]"
			[Register ("valueFromObject", "(Ljava/lang/Object;F)Ljava/lang/Float;", "GetValueFromObject_Ljava_lang_Object_FHandler")]
			public virtual unsafe global::Java.Lang.Float ValueFromObject (global::Java.Lang.Object p0, float p1)
			{
				if (id_valueFromObject_Ljava_lang_Object_F == IntPtr.Zero)
					id_valueFromObject_Ljava_lang_Object_F = JNIEnv.GetMethodID (class_ref, "valueFromObject", "(Ljava/lang/Object;F)Ljava/lang/Float;");
				JValue *__args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				global::Java.Lang.Float __ret;
				// An exact ValueFactory calls valueFromObject virtually. A managed subclass
				// instead calls the Java implementation non-virtually on ThresholdClass, so
				// calling base from an override does not loop back into the override. The
				// non-virtual path looks up its method ID on every call.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Float>(JNIEnv.CallObjectMethod  (Handle, id_valueFromObject_Ljava_lang_Object_F, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Float>(JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "valueFromObject", "(Ljava/lang/Object;F)Ljava/lang/Float;"), __args), JniHandleOwnership.TransferLocalRef);
				// Only p0 is a managed wrapper; the float is copied by value into the JValue.
				GC.KeepAlive (p0);
				return __ret;
			}

		}
	}
}
