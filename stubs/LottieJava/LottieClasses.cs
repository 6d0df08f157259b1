// Stand-in for the Java Lottie library (com.airbnb.lottie) that the binding calls through JNI: the
// classes and methods the binding looks up, registered with the Java VM stand-in by class, name and
// JNI signature. Written from the binding's calls, not from Lottie's source.
//
// JSON it reads: an animatable value is {"k": v}, where v is the value itself or a keyframe array
// [{"s": v}, ...] (HasAnimation, InitialValue = the first keyframe's value). A float value is a
// number or an array whose first element is one; a gradient is a flat array of stops
// [position, r, g, b, ...] with r, g, b from 0 to 1; a point is [x, y] or {"x": .., "y": ..}.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using Android.Runtime;

namespace LottieJava
{
	sealed record Composition (float DpScale);

	sealed record AnimatableValue (object InitialValue, List<object> Keyframes);

	sealed record GradientColor (float[] Positions, int[] Colors);

	static class LottieClasses
	{
		const string Pkg = "com/airbnb/lottie/model/animatable/";
		const string Json = "Lorg/json/JSONObject;Lcom/airbnb/lottie/LottieComposition;";

		[ModuleInitializer]
		internal static void Register ()
		{
			JavaVM.RegisterClass ("com/airbnb/lottie/LottieComposition", null,
				("<init>", "(F)V", (_, a) => new Composition ((float) a [0])));
			JavaVM.RegisterClass ("com/airbnb/lottie/model/content/GradientColor", typeof (GradientColor),
				("getColors", "()[I", (self, _) => ((GradientColor) self).Colors),
				("getPositions", "()[F", (self, _) => ((GradientColor) self).Positions));
			JavaVM.RegisterClass (Pkg + "BaseAnimatableValue", null,
				("hasAnimation", "()Z", (self, _) => ((AnimatableValue) self).Keyframes.Count > 0),
				("getInitialValue", "()Ljava/lang/Object;", (self, _) => ((AnimatableValue) self).InitialValue));
			JavaVM.RegisterClass (Pkg + "AnimatableFloatValue$Factory", null,
				("newInstance", "(" + Json + ")L" + Pkg + "AnimatableFloatValue;", (_, a) => Parse (a [0], Scale (a [1], true), FloatValue)),
				("newInstance", "(" + Json + "Z)L" + Pkg + "AnimatableFloatValue;", (_, a) => Parse (a [0], Scale (a [1], (bool) a [2]), FloatValue)));
			JavaVM.RegisterClass (Pkg + "AnimatableFloatValue$ValueFactory", null,
				("<init>", "()V", (_, _) => new object ()),
				("valueFromObject", "(Ljava/lang/Object;F)Ljava/lang/Float;", (_, a) => FloatValue (a [0], (float) a [1])));
			JavaVM.RegisterClass (Pkg + "AnimatableGradientColorValue$Factory", null,
				("newInstance", "(" + Json + ")L" + Pkg + "AnimatableGradientColorValue;", (_, a) => Parse (a [0], 1f, Gradient)));
			JavaVM.RegisterClass (Pkg + "AnimatableGradientColorValue$ValueFactory", null,
				("<init>", "()V", (_, _) => new object ()),
				("valueFromObject", "(Ljava/lang/Object;F)Lcom/airbnb/lottie/model/content/GradientColor;", (_, a) => Gradient (a [0], (float) a [1])));
			JavaVM.RegisterClass ("com/airbnb/lottie/utils/JsonUtils", null,
				("pointFromJsonArray", "(Lorg/json/JSONArray;F)Landroid/graphics/PointF;", (_, a) => Point (((JsonArray) a [0]) [0], ((JsonArray) a [0]) [1], (float) a [1])),
				("pointFromJsonObject", "(Lorg/json/JSONObject;F)Landroid/graphics/PointF;", (_, a) => Point (Get (a [0], "x"), Get (a [0], "y"), (float) a [1])),
				("valueFromObject", "(Ljava/lang/Object;)F", (_, a) => Value (a [0])));
		}

		/// <summary>The composition's dp scale when the value is in dp, else 1.</summary>
		static float Scale (object composition, bool isDp) => isDp ? ((Composition) composition).DpScale : 1f;

		static AnimatableValue Parse (object json, float scale, Func<object, float, object> value)
		{
			JsonNode k = Get (json, "k");
			if (k is JsonArray frames && frames.FirstOrDefault () is JsonObject) {
				var values = frames.Select (f => value (Get (f, "s"), scale)).ToList ();
				return new AnimatableValue (values [0], values);
			}
			return new AnimatableValue (value (k, scale), new List<object> ());
		}

		static object FloatValue (object o, float scale) => Value (o) * scale;

		static GradientColor Gradient (object o, float scale)
		{
			var stops = ((JsonArray) o).Select (Value).ToArray ();
			if (stops.Length == 0 || stops.Length % 4 != 0)
				throw new ArgumentException ("gradient needs stops of 4 numbers (position, r, g, b), got " + stops.Length + " numbers");
			int n = stops.Length / 4;
			var positions = new float [n];
			var colors = new int [n];
			for (int i = 0; i < n; i++) {
				positions [i] = stops [4 * i];
				colors [i] = unchecked ((int) 0xFF000000) | Channel (stops [4 * i + 1]) << 16 | Channel (stops [4 * i + 2]) << 8 | Channel (stops [4 * i + 3]);
			}
			return new GradientColor (positions, colors);
		}

		static int Channel (float c) => (int) (Math.Clamp (c, 0f, 1f) * 255f + 0.5f);

		static PointF Point (object x, object y, float scale) => new PointF (Value (x) * scale, Value (y) * scale);

		static JsonNode Get (object json, string name) =>
			((JsonObject) json) [name] ?? throw new ArgumentException ("No value for " + name);

		/// <summary>A number, or the first element of an array.</summary>
		static float Value (object o) => o switch {
			float f => f,
			JsonArray a when a.Count > 0 => Value (a [0]),
			JsonValue v when v.GetValueKind () == JsonValueKind.Number => v.GetValue<float> (),
			_ => throw new ArgumentException ("not a number: " + (o is JsonNode n ? n.ToJsonString () : o)),
		};
	}
}
