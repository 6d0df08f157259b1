// Stand-in for Mono.Android's Android.Runtime.JValue: one JNI argument, a primitive or an object handle.
using System;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue
	{
		[FieldOffset (0)] internal bool z;
		[FieldOffset (0)] internal float f;
		[FieldOffset (0)] internal IntPtr l;

		public JValue (bool value) : this () { z = value; }
		public JValue (float value) : this () { f = value; }
		public JValue (Java.Lang.Object value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
	}
}
