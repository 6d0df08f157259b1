/*
 * Managed wrappers for a generic Java class and its nested Result class; no Java method is bound,
 * so they only hold a handle. Each resolves its Java class on first use of class_ref and returns
 * it as ThresholdClass, and instances arise only from an existing Java reference through the
 * protected constructor.
 */
using System;
using Android.Runtime;

namespace Com.Airbnb.Lottie.Model.Animatable
{
	[global::Android.Runtime.Register ("com/airbnb/lottie/model/animatable/AnimatableValueParser", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public class AnimatableValueParser : global::Java.Lang.Object
	{
		// new marks this as hiding an inherited member of the same name; the outer class and
		// Result each keep their own cached handle.
		internal  new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/airbnb/lottie/model/animatable/AnimatableValueParser", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AnimatableValueParser); }
		}

		protected AnimatableValueParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("com/airbnb/lottie/model/animatable/AnimatableValueParser$Result", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public class Result : global::Java.Lang.Object
		{
			internal  new static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// '$' is the JNI form for the nested Java class.
					return JNIEnv.FindClass ("com/airbnb/lottie/model/animatable/AnimatableValueParser$Result", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (AnimatableValueParser.Result); }
			}

			protected Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
