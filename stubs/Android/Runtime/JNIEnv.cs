// Stand-in for Mono.Android's Android.Runtime.JNIEnv: the JNI calls the bindings make, answered by
// the Java VM stand-in (JavaVM). Virtual and nonvirtual calls are the same here.
using System;

namespace Android.Runtime
{
	public static unsafe class JNIEnv
	{
		public static IntPtr FindClass (string classname) => JavaVM.FindClass (classname);

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = JavaVM.FindClass (classname);
			return cachedJniClassHandle;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => JavaVM.MethodID (kls, name, signature);

		public static IntPtr GetStaticMethodID (IntPtr jclass, string name, string sig) => JavaVM.MethodID (jclass, name, sig);

		public static IntPtr NewObject (IntPtr jclass, IntPtr jmethod) => NewObject (jclass, jmethod, null);

		/// <summary>
		/// This stub ignores jclass: the result is whatever the registered constructor body
		/// returns, called with a null self. Real JNI allocates an instance of jclass and runs the
		/// constructor on it.
		/// </summary>
		public static IntPtr NewObject (IntPtr jclass, IntPtr jmethod, JValue* parms) => JavaVM.Ref (JavaVM.Invoke (IntPtr.Zero, jmethod, parms));

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => JavaVM.Ref (JavaVM.Invoke (IntPtr.Zero, jmethod, parms));

		public static float CallStaticFloatMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => (float) JavaVM.Invoke (IntPtr.Zero, jmethod, parms);

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms = null) => JavaVM.Ref (JavaVM.Invoke (jobject, jmethod, parms));

		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms = null) => CallObjectMethod (jobject, jmethod, parms);

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => (bool) JavaVM.Invoke (jobject, jmethod, null);

		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => CallBooleanMethod (jobject, jmethod);

		public static IntPtr ToLocalJniHandle (Java.Lang.Object value) => value == null ? IntPtr.Zero : JavaVM.Ref (JavaVM.Peer (value.Handle));

		/// <summary>Copies a Java array into a new managed array.</summary>
		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) =>
			array_ptr == IntPtr.Zero ? null : (Array) ((Array) JavaVM.Peer (array_ptr)).Clone ();
	}
}
