/*
 * Checks the C# binding of a Lottie JSON parser: float and gradient-colour animatable values,
 * their value factories, and the JsonUtils point and number readers. Each test parses an inline
 * JSONObject or JSONArray against one composition whose scale is 2, so values read as dp come back
 * doubled. The value factories have no managed constructor and are created through JNI. The last
 * tests check that a missing key, an incomplete colour stop and a non-number each surface as
 * ArgumentException.
 */
using System;
using Android.Runtime;
using Com.Airbnb.Lottie;
using Com.Airbnb.Lottie.Model.Animatable;
using Com.Airbnb.Lottie.Model.Content;
using Com.Airbnb.Lottie.Utils;
using Org.Json;
using Xunit;

namespace Torvivex.Tests.Lottie
{
	public class LottieBindingTests
	{
		const string Pkg = "com/airbnb/lottie/model/animatable/";
		/// <summary>
		/// Shared by all tests. Its 2f is the dp scale, so {"k": 5} read as dp yields 10.
		/// </summary>
		readonly LottieComposition composition = new LottieComposition (2f);

		/// <summary>
		/// InitialValue comes back as a plain Java object, so it is cast to the boxed
		/// java.lang.Float before unwrapping.
		/// </summary>
		static float Float (Java.Lang.Object value) => ((Java.Lang.Float) value).FloatValue ();

		// The binding has no constructor for a ValueFactory, so one is made through JNI.
		static T NewJava<T> (string className) where T : Java.Lang.Object
		{
			IntPtr c = JNIEnv.FindClass (className);
			// Class names use JNI form, with slashes for packages and '$' for a nested class.
			// "<init>" with "()V" is the no-argument constructor, and TransferLocalRef hands the
			// new local reference to the managed wrapper.
			return Java.Lang.Object.GetObject<T> (JNIEnv.NewObject (c, JNIEnv.GetMethodID (c, "<init>", "()V")), JniHandleOwnership.TransferLocalRef);
		}

		[Fact]
		public void FloatValueFromConstantAndKeyframes ()
		{
			var constant = AnimatableFloatValue.Factory.NewInstance (new JSONObject ("{\"k\": 5}"), composition);
			// With isDp false the keyframes keep their raw values, so the first frame's "s" gives
			// 10 unscaled.
			var frames = AnimatableFloatValue.Factory.NewInstance (new JSONObject ("{\"k\": [{\"s\": [10]}, {\"s\": [20]}]}"), composition, false);
			var factory = NewJava<AnimatableFloatValue.ValueFactory> (Pkg + "AnimatableFloatValue$ValueFactory");

			Assert.False (constant.HasAnimation);
			Assert.Equal (10f, Float (constant.InitialValue));
			Assert.True (frames.HasAnimation);
			Assert.Equal (10f, Float (frames.InitialValue));
			// The factory multiplies the first array element by the given scale: 1.5 × 3 = 4.5.
			Assert.Equal (4.5f, factory.ValueFromObject (new JSONArray ("[1.5]"), 3f).FloatValue ());
		}

		[Fact]
		public void GradientColorValueFromColorArray ()
		{
			// Each stop is four numbers: position, then red, green and blue from 0 to 1. This
			// array is therefore two stops, red at position 0 and blue at position 1.
			var value = AnimatableGradientColorValue.Factory.NewInstance (new JSONObject ("{\"k\": [0, 1, 0, 0, 1, 0, 0, 1]}"), composition);
			var gradient = (GradientColor) value.InitialValue;
			var factory = NewJava<AnimatableGradientColorValue.ValueFactory> (Pkg + "AnimatableGradientColorValue$ValueFactory");

			Assert.Equal (new [] { 0f, 1f }, gradient.GetPositions ());
			Assert.Equal (new [] { unchecked ((int) 0xFFFF0000), unchecked ((int) 0xFF0000FF) }, gradient.GetColors ());
			// The factory reads one stop from four numbers: position 0.5 with green only, which is
			// ARGB 0xFF00FF00.
			Assert.Equal (new [] { unchecked ((int) 0xFF00FF00) }, factory.ValueFromObject (new JSONArray ("[0.5, 0, 1, 0]"), 1f).GetColors ());
		}

		[Fact]
		public void JsonUtilsReadsPointsAndValues ()
		{
			var p = JsonUtils.PointFromJsonArray (new JSONArray ("[3, 4]"), 2f);
			var q = JsonUtils.PointFromJsonObject (new JSONObject ("{\"x\": 3, \"y\": 4}"), 0.5f);

			Assert.Equal ((6f, 8f), (p.X, p.Y));
			Assert.Equal ((1.5f, 2f), (q.X, q.Y));
			// A plain number is returned as is. For an array only the first element, 8, is used.
			Assert.Equal (7.5f, JsonUtils.ValueFromObject (new Java.Lang.Float (7.5f)));
			Assert.Equal (8f, JsonUtils.ValueFromObject (new JSONArray ("[8, 9]")));
		}

		[Theory]
		[InlineData (true, 10f)]
		[InlineData (false, 5f)]
		public void DpScaleAppliesOnlyToDpValues (bool isDp, float expected)
		{
			// A single keyframe of 5 read as dp gives 5 × 2 = 10; otherwise it stays 5.
			var value = AnimatableFloatValue.Factory.NewInstance (new JSONObject ("{\"k\": [{\"s\": 5}]}"), composition, isDp);

			Assert.Equal (expected, Float (value.InitialValue));
		}

		[Fact]
		public void ColourChannelsAreRoundedAndClamped ()
		{
			// This is one stop at position 0. Red 0.5 × 255 = 127.5 rounds to 128 (0x80), green 2
			// clamps to 255, blue -1 clamps to 0, and alpha is full.
			var value = AnimatableGradientColorValue.Factory.NewInstance (new JSONObject ("{\"k\": [0, 0.5, 2, -1]}"), composition);

			Assert.Equal (new [] { unchecked ((int) 0xFF80FF00) }, ((GradientColor) value.InitialValue).GetColors ());
		}

		[Fact]
		public void MissingValueIsRejected ()
		{
			var e = Assert.Throws<ArgumentException> (() => AnimatableFloatValue.Factory.NewInstance (new JSONObject ("{\"a\": 5}"), composition));
			Assert.Equal ("No value for k", e.Message);
			// A point object lacking "y" fails the same way as a value object lacking "k".
			Assert.Throws<ArgumentException> (() => JsonUtils.PointFromJsonObject (new JSONObject ("{\"x\": 3}"), 1f));
		}

		/// <summary>
		/// Three numbers are fewer than one four-number stop, so the array is rejected rather than
		/// read as a partial colour.
		/// </summary>
		[Fact]
		public void GradientWithIncompleteStopIsRejected () =>
			Assert.Throws<ArgumentException> (() => AnimatableGradientColorValue.Factory.NewInstance (new JSONObject ("{\"k\": [0, 1, 0]}"), composition));

		/// <summary>
		/// A string element cannot be read as a number.
		/// </summary>
		[Fact]
		public void NonNumberValueIsRejected () =>
			Assert.Throws<ArgumentException> (() => JsonUtils.ValueFromObject (new JSONArray ("[\"a\"]")));
	}
}
