/*
 * Exposes a Java animatable gradient color value class and two nested helpers to managed code
 * through JNI. Factory has one static NewInstance, which hands a JSONObject and a
 * LottieComposition to Java's static newInstance and wraps the result.
 * ValueFactory.ValueFromObject turns an object and a float into a GradientColor by calling into
 * Java, while Java calls on a managed subclass come back through a cached delegate and
 * n_ValueFromObject. Class handles and method IDs live in static fields that are filled lazily on
 * first use.
 */
using System;
using Android.Runtime;

namespace Com.Airbnb.Lottie.Model.Animatable {

	[global::Android.Runtime.Register ("com/airbnb/lottie/model/animatable/AnimatableGradientColorValue", DoNotGenerateAcw=true)]
	public class AnimatableGradientColorValue : BaseAnimatableValue {

		/// <summary>
		/// Holds the handle that JNIEnv.FindClass stores through the ref parameter, so the class is
		/// looked up only while this field is still IntPtr.Zero.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/airbnb/lottie/model/animatable/AnimatableGradientColorValue", ref java_class_handle);
			}
		}

		/// <summary>
		/// The base type uses this handle and the managed type below to decide whether the object
		/// is exactly this binding or a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AnimatableGradientColorValue); }
		}

		/// <summary>
		/// Used when a Java object already exists. transfer says whether the new wrapper owns the
		/// JNI reference.
		/// </summary>
		protected AnimatableGradientColorValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("com/airbnb/lottie/model/animatable/AnimatableGradientColorValue$Factory", DoNotGenerateAcw=true)]
		public sealed class Factory : Java.Lang.Object {

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/airbnb/lottie/model/animatable/AnimatableGradientColorValue$Factory", ref java_class_handle);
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
			[Register ("newInstance", "(Lorg/json/JSONObject;Lcom/airbnb/lottie/LottieComposition;)Lcom/airbnb/lottie/model/animatable/AnimatableGradientColorValue;", "")]
			public static unsafe global::Com.Airbnb.Lottie.Model.Animatable.AnimatableGradientColorValue NewInstance (global::Org.Json.JSONObject p0, global::Com.Airbnb.Lottie.LottieComposition p1)
			{
				// Looked up once from the JNI signature. The descriptor must match Java's
				// newInstance exactly, or no method ID is found.
				if (id_newInstance_Lorg_json_JSONObject_Lcom_airbnb_lottie_LottieComposition_ == IntPtr.Zero)
					id_newInstance_Lorg_json_JSONObject_Lcom_airbnb_lottie_LottieComposition_ = JNIEnv.GetStaticMethodID (class_ref, "newInstance", "(Lorg/json/JSONObject;Lcom/airbnb/lottie/LottieComposition;)Lcom/airbnb/lottie/model/animatable/AnimatableGradientColorValue;");
				JValue *__args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Java's newInstance returns a local reference, which TransferLocalRef hands to
				// the wrapper to release. A null result maps to null.
				global::Com.Airbnb.Lottie.Model.Animatable.AnimatableGradientColorValue __ret = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.Model.Animatable.AnimatableGradientColorValue> (JNIEnv.CallStaticObjectMethod (class_ref, id_newInstance_Lorg_json_JSONObject_Lcom_airbnb_lottie_LottieComposition_, __args), JniHandleOwnership.TransferLocalRef);
				// Both arguments must stay reachable until Java returns, or their handles could be
				// freed during the call.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
				return __ret;
			}
		}

		[global::Android.Runtime.Register ("com/airbnb/lottie/model/animatable/AnimatableGradientColorValue$ValueFactory", DoNotGenerateAcw=true)]
		public class ValueFactory : Java.Lang.Object {

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/airbnb/lottie/model/animatable/AnimatableGradientColorValue$ValueFactory", ref java_class_handle);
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
			/// Caches the native-callable delegate that the Register attribute's handler name
			/// points to, so it is built only once.
			/// </summary>
			static Delegate cb_valueFromObject_Ljava_lang_Object_F;
			static Delegate GetValueFromObject_Ljava_lang_Object_FHandler ()
			{
				if (cb_valueFromObject_Ljava_lang_Object_F == null)
					cb_valueFromObject_Ljava_lang_Object_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float, IntPtr>) n_ValueFromObject_Ljava_lang_Object_F);
				return cb_valueFromObject_Ljava_lang_Object_F;
			}

			/// <summary>
			/// Runs when Java calls valueFromObject. Neither incoming reference is taken over
			/// (DoNotTransfer). The managed result is turned into a local JNI handle that Java owns
			/// after return.
			/// </summary>
			static IntPtr n_ValueFromObject_Ljava_lang_Object_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
			{
				global::Com.Airbnb.Lottie.Model.Animatable.AnimatableGradientColorValue.ValueFactory __this = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.Model.Animatable.AnimatableGradientColorValue.ValueFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ValueFromObject (p0, p1));
				return __ret;
			}

			static IntPtr id_valueFromObject_Ljava_lang_Object_F;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.airbnb.lottie.model.animatable']/class[@name='AnimatableGradientColorValue.ValueFactory']/method[@name='valueFromObject' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='float']]"
			[Register ("valueFromObject", "(Ljava/lang/Object;F)Lcom/airbnb/lottie/model/content/GradientColor;", "GetValueFromObject_Ljava_lang_Object_FHandler")]
			public virtual unsafe global::Com.Airbnb.Lottie.Model.Content.GradientColor ValueFromObject (global::Java.Lang.Object p0, float p1)
			{
				// Caches the instance method ID for valueFromObject on the first call.
				if (id_valueFromObject_Ljava_lang_Object_F == IntPtr.Zero)
					id_valueFromObject_Ljava_lang_Object_F = JNIEnv.GetMethodID (class_ref, "valueFromObject", "(Ljava/lang/Object;F)Lcom/airbnb/lottie/model/content/GradientColor;");
				JValue *__args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				global::Com.Airbnb.Lottie.Model.Content.GradientColor __ret;
				// If GetType equals ThresholdType, the Java method is called virtually. A managed
				// subclass instead calls Java's own implementation non-virtually, which keeps a
				// base call from reentering the managed override. That branch fetches its method
				// ID each time.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.Model.Content.GradientColor>(JNIEnv.CallObjectMethod  (Handle, id_valueFromObject_Ljava_lang_Object_F, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.Model.Content.GradientColor>(JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "valueFromObject", "(Ljava/lang/Object;F)Lcom/airbnb/lottie/model/content/GradientColor;"), __args), JniHandleOwnership.TransferLocalRef);
				// The float argument needs no keep-alive because JValue holds it by value.
				GC.KeepAlive (p0);
				return __ret;
			}

		}
	}
}
