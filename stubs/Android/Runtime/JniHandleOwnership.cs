// Stand-in for Mono.Android's Android.Runtime.JniHandleOwnership: who owns a JNI reference handed to a
// wrapper. The Java VM stand-in never frees references, so the value is only passed along.
namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
	}
}
