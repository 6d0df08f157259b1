// Stand-in for Mono.Android's Org.Json.JSONObject: a Java JSON object, built from JSON text.
using System;
using System.Text.Json.Nodes;
using Android.Runtime;

namespace Org.Json
{
	public class JSONObject : Java.Lang.Object
	{
		protected JSONObject (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public JSONObject (string json) : base (JavaVM.Ref (JsonNode.Parse (json).AsObject ()), JniHandleOwnership.TransferLocalRef) {}
	}
}
