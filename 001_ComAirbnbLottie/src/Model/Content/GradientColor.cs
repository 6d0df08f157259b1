using System;
using Android.Runtime;

namespace Com.Airbnb.Lottie.Model.Content {

	/// <summary>
	/// Binds the Java class of the same name: a gradient's stop positions and ARGB colours.
	/// </summary>
	[global::Android.Runtime.Register ("com/airbnb/lottie/model/content/GradientColor", DoNotGenerateAcw=true)]
	public sealed class GradientColor : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/airbnb/lottie/model/content/GradientColor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GradientColor); }
		}

		internal GradientColor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getColors;
		[Register ("getColors", "()[I", "")]
		public unsafe int[] GetColors ()
		{
			if (id_getColors == IntPtr.Zero)
				id_getColors = JNIEnv.GetMethodID (class_ref, "getColors", "()[I");
			// The Java array is copied into a new managed array and its local reference released.
			return (int[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getColors), JniHandleOwnership.TransferLocalRef, typeof (int));
		}

		static IntPtr id_getPositions;
		[Register ("getPositions", "()[F", "")]
		public unsafe float[] GetPositions ()
		{
			if (id_getPositions == IntPtr.Zero)
				id_getPositions = JNIEnv.GetMethodID (class_ref, "getPositions", "()[F");
			return (float[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getPositions), JniHandleOwnership.TransferLocalRef, typeof (float));
		}
	}
}
