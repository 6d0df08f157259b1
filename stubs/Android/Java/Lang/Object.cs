// Stand-in for Mono.Android's Java.Lang.Object: a managed wrapper around a handle to a Java object.
using System;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
	public class Object
	{
		public Object (IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }

		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;

		protected virtual Type ThresholdType => typeof (Object);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer) { Handle = value; }

		/// <summary>Wraps a Java object in the bound type of its Java class, or in T.</summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : Object =>
			handle == IntPtr.Zero ? null : (T) Activator.CreateInstance (JavaVM.ManagedType (handle, typeof (T)),
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, transfer }, null);

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : Object => GetObject<T> (handle, transfer);
	}
}
