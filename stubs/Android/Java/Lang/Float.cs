// Stand-in for Mono.Android's Java.Lang.Float: a boxed Java float.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Float", DoNotGenerateAcw = true)]
	public sealed class Float : Object
	{
		internal Float (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public Float (float value) : base (JavaVM.Ref (value), JniHandleOwnership.TransferLocalRef) {}

		public float FloatValue () => (float) JavaVM.Peer (Handle);
	}
}
