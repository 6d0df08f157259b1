// Stand-in for Mono.Android's Android.Graphics.PointF: a Java point of two floats (read only here).
using System;
using Android.Runtime;

namespace Android.Graphics
{
	public class PointF : Java.Lang.Object
	{
		protected PointF (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public float X => ((System.Drawing.PointF) JavaVM.Peer (Handle)).X;

		public float Y => ((System.Drawing.PointF) JavaVM.Peer (Handle)).Y;
	}
}
