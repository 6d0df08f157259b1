// Stand-in for Mono.Android's Org.Json.JSONArray: a Java JSON array, built from JSON text.
using System;
using System.Text.Json.Nodes;
using Android.Runtime;

namespace Org.Json
{
	public class JSONArray : Java.Lang.Object
	{
		protected JSONArray (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public JSONArray (string json) : base (JavaVM.Ref (JsonNode.Parse (json).AsArray ()), JniHandleOwnership.TransferLocalRef) {}
	}
}
