using System;
using Android.Runtime;

namespace Com.Airbnb.Lottie {

	/// <summary>
	/// Binds the Java class of the same name; p0 of the constructor is the composition's dp scale.
	/// </summary>
	[global::Android.Runtime.Register ("com/airbnb/lottie/LottieComposition", DoNotGenerateAcw=true)]
	public sealed class LottieComposition : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/airbnb/lottie/LottieComposition", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LottieComposition); }
		}

		internal LottieComposition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_F;
		[Register (".ctor", "(F)V", "")]
		public unsafe LottieComposition (float p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (id_ctor_F == IntPtr.Zero)
				id_ctor_F = JNIEnv.GetMethodID (class_ref, "<init>", "(F)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The new Java object comes back as a local reference that this wrapper takes over.
			SetHandle (JNIEnv.NewObject (class_ref, id_ctor_F, __args), JniHandleOwnership.TransferLocalRef);
		}
	}
}
