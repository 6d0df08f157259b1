// Example for the Com.Airbnb.Lottie binding: builds Lottie JSON, makes each public call and prints
// what comes back.
using System;
using System.Linq;
using Android.Runtime;
using Com.Airbnb.Lottie;
using Com.Airbnb.Lottie.Model.Animatable;
using Com.Airbnb.Lottie.Model.Content;
using Com.Airbnb.Lottie.Utils;
using Org.Json;

// JNI class names use slashes, not dots; the nested ValueFactory classes below are appended after
// a '$', the JNI form for a nested class.
const string Pkg = "com/airbnb/lottie/model/animatable/";
var composition = new LottieComposition (2f); // dp scale 2

var constant = AnimatableFloatValue.Factory.NewInstance (new JSONObject ("{\"k\": 5}"), composition);
PrintValue ("AnimatableFloatValue {\"k\": 5}, dp scale 2", constant);
// Here the k value is a keyframe array, and a third argument, false, is passed.
var frames = AnimatableFloatValue.Factory.NewInstance (new JSONObject ("{\"k\": [{\"s\": [10]}, {\"s\": [20]}]}"), composition, false);
PrintValue ("AnimatableFloatValue keyframes [10] [20], not dp", frames);
var floats = NewJava<AnimatableFloatValue.ValueFactory> (Pkg + "AnimatableFloatValue$ValueFactory");
// ValueFromObject gets the array and a scale of 3; its result is unwrapped with FloatValue for
// printing.
Console.WriteLine ($"AnimatableFloatValue.ValueFactory [1.5] x 3: {floats.ValueFromObject (new JSONArray ("[1.5]"), 3f).FloatValue ()}");

var gradient = AnimatableGradientColorValue.Factory.NewInstance (new JSONObject ("{\"k\": [0, 1, 0, 0, 1, 0, 0, 1]}"), composition);
Console.WriteLine ($"AnimatableGradientColorValue red->blue: HasAnimation={gradient.HasAnimation} InitialValue={Gradient ((GradientColor) gradient.InitialValue)}");
var gradients = NewJava<AnimatableGradientColorValue.ValueFactory> (Pkg + "AnimatableGradientColorValue$ValueFactory");
// Here ValueFromObject hands back a GradientColor directly, so no cast is needed as for
// InitialValue above.
Console.WriteLine ($"AnimatableGradientColorValue.ValueFactory [0.5, 0, 1, 0]: {Gradient (gradients.ValueFromObject (new JSONArray ("[0.5, 0, 1, 0]"), 1f))}");

var p = JsonUtils.PointFromJsonArray (new JSONArray ("[3, 4]"), 2f);
Console.WriteLine ($"JsonUtils.PointFromJsonArray [3, 4] x 2: ({p.X}, {p.Y})");
var q = JsonUtils.PointFromJsonObject (new JSONObject ("{\"x\": 3, \"y\": [4]}"), 0.5f);
Console.WriteLine ($"JsonUtils.PointFromJsonObject {{\"x\": 3, \"y\": [4]}} x 0.5: ({q.X}, {q.Y})");
Console.WriteLine ($"JsonUtils.ValueFromObject Float 7.5: {JsonUtils.ValueFromObject (new Java.Lang.Float (7.5f))}");
Console.WriteLine ($"JsonUtils.ValueFromObject [8, 9]: {JsonUtils.ValueFromObject (new JSONArray ("[8, 9]"))}");

// Expects InitialValue to be a Java Float; the cast to Java.Lang.Float otherwise throws.
static void PrintValue (string what, BaseAnimatableValue value) =>
	Console.WriteLine ($"{what}: HasAnimation={value.HasAnimation} InitialValue={((Java.Lang.Float) value.InitialValue).FloatValue ()}");

// Zip pairs positions and colors by index, stopping at the shorter array; X8 prints the int's raw
// bits, so -16776961 shows as FF0000FF.
static string Gradient (GradientColor g) =>
	string.Join (", ", g.GetPositions ().Zip (g.GetColors (), (pos, color) => $"{pos} #{color:X8}"));

// The binding exposes no constructor for a ValueFactory, so one is made through JNI.
static T NewJava<T> (string className) where T : Java.Lang.Object
{
	IntPtr c = JNIEnv.FindClass (className);
	// The constructor is looked up as <init> with signature ()V, the no-argument one; NewObject
	// returns a local reference that TransferLocalRef hands over to the new wrapper.
	return Java.Lang.Object.GetObject<T> (JNIEnv.NewObject (c, JNIEnv.GetMethodID (c, "<init>", "()V")), JniHandleOwnership.TransferLocalRef);
}
