/*
 * Exposes three static methods of a Java utility class to C# by calling them through JNI. Each
 * wrapper looks up its Java method ID on first use, caches it in its own static field, packs its
 * arguments into a stack-allocated JValue array and makes a static call against the shared class
 * reference. Two wrappers turn the returned Java object into a managed PointF, and one returns a
 * float directly.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Airbnb.Lottie.Utils
{
	[Register ("com/airbnb/lottie/utils/JsonUtils", DoNotGenerateAcw = true)]
	public class JsonUtils : global::Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass receives java_class_handle by reference and fills it on the first
				// call, so later reads of class_ref reuse that cached handle.
				return JNIEnv.FindClass ("com/airbnb/lottie/utils/JsonUtils", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (JsonUtils); }
		}

		protected JsonUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_pointFromJsonArray_Lorg_json_JSONArray_F;
		[Register ("pointFromJsonArray", "(Lorg/json/JSONArray;F)Landroid/graphics/PointF;", "")]
		public static unsafe global::Android.Graphics.PointF PointFromJsonArray (global::Org.Json.JSONArray p0, float p1)
		{
			// Zero means the method ID has not been looked up yet, so the string-based lookup
			// happens on first use and is then skipped.
			if (id_pointFromJsonArray_Lorg_json_JSONArray_F == IntPtr.Zero)
				id_pointFromJsonArray_Lorg_json_JSONArray_F = JNIEnv.GetStaticMethodID (class_ref, "pointFromJsonArray", "(Lorg/json/JSONArray;F)Landroid/graphics/PointF;");
			// The argument order must match the JNI signature: the JSONArray first, then the
			// float.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// TransferLocalRef hands the returned local reference to the managed wrapper, which
			// takes ownership of it.
			var __rm = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (JNIEnv.CallStaticObjectMethod  (class_ref, id_pointFromJsonArray_Lorg_json_JSONArray_F, __args), JniHandleOwnership.TransferLocalRef);
			// Keeps p0 reachable until the native call returns, so its Java peer cannot be
			// collected while the JValue still refers to it.
			GC.KeepAlive (p0);
			return __rm;
		}

		static IntPtr id_pointFromJsonObject_Lorg_json_JSONObject_F;
		[Register ("pointFromJsonObject", "(Lorg/json/JSONObject;F)Landroid/graphics/PointF;", "")]
		public static unsafe global::Android.Graphics.PointF PointFromJsonObject (global::Org.Json.JSONObject p0, float p1)
		{
			if (id_pointFromJsonObject_Lorg_json_JSONObject_F == IntPtr.Zero)
				id_pointFromJsonObject_Lorg_json_JSONObject_F = JNIEnv.GetStaticMethodID (class_ref, "pointFromJsonObject", "(Lorg/json/JSONObject;F)Landroid/graphics/PointF;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			var __rm = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (JNIEnv.CallStaticObjectMethod  (class_ref, id_pointFromJsonObject_Lorg_json_JSONObject_F, __args), JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (p0);
			return __rm;
		}

		static IntPtr id_valueFromObject_Ljava_lang_Object_;
		[Register ("valueFromObject", "(Ljava/lang/Object;)F", "")]
		public static unsafe float ValueFromObject (global::Java.Lang.Object p0)
		{
			if (id_valueFromObject_Ljava_lang_Object_ == IntPtr.Zero)
				id_valueFromObject_Ljava_lang_Object_ = JNIEnv.GetStaticMethodID (class_ref, "valueFromObject", "(Ljava/lang/Object;)F");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The result is a primitive float, so no object conversion or handle ownership is
			// involved.
			var __rm = JNIEnv.CallStaticFloatMethod  (class_ref, id_valueFromObject_Ljava_lang_Object_, __args);
			GC.KeepAlive (p0);
			return __rm;
		}

	}
}
