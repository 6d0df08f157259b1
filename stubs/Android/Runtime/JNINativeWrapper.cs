// Stand-in for Mono.Android's Android.Runtime.JNINativeWrapper. On a device it wraps a callback that
// Java calls so managed exceptions cross JNI safely; no Java code calls back here, so it is returned as is.
using System;

namespace Android.Runtime
{
	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}
}
