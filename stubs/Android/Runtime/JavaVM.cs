// Stand-in for the device's Java VM behind JNI: Java objects live here and managed code sees only
// handles; a method ID stands for the Java method registered under its class, name and signature.
// Java-side objects are plain .NET objects: java.lang.Float is a boxed float, org.json objects are
// System.Text.Json nodes, android.graphics.PointF is a System.Drawing.PointF, a Java array is an
// array. Java libraries (see Libraries) register their classes when a class is first missing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Android.Runtime
{
	public static class JavaVM
	{
		/// <summary>A Java method or constructor: this (null when static) and its arguments.</summary>
		public delegate object Method (object self, object[] args);

		/// <summary>The app's Java libraries; each registers its classes in a module initializer.</summary>
		static readonly string[] Libraries = { "LottieJava" };

		static readonly List<object> objects = new () { null };
		static readonly List<(string Signature, Method Body)> methods = new () { default };
		static readonly Dictionary<string, IntPtr> classes = new ();
		static readonly Dictionary<Type, string> class_of = new () { [typeof (float)] = "java/lang/Float" };
		static readonly Dictionary<string, Type> managed_types = new ();

		public static void RegisterClass (string name, Type peerType, params (string Name, string Signature, Method Body)[] members)
		{
			var table = new Dictionary<string, IntPtr> ();
			foreach (var m in members) {
				methods.Add ((m.Signature, m.Body));
				table [m.Name + m.Signature] = methods.Count - 1;
			}
			classes [name] = Ref (table);
			if (peerType != null)
				class_of [peerType] = name;
		}

		internal static IntPtr Ref (object o)
		{
			if (o == null)
				return IntPtr.Zero;
			objects.Add (o);
			return objects.Count - 1;
		}

		internal static object Peer (IntPtr handle) => objects [(int) handle];

		internal static IntPtr FindClass (string name)
		{
			if (!classes.ContainsKey (name))
				foreach (var lib in Libraries)
					RuntimeHelpers.RunModuleConstructor (Assembly.Load (lib).ManifestModule.ModuleHandle);
			return classes.TryGetValue (name, out var c) ? c : throw new TypeLoadException ("NoClassDefFoundError: " + name);
		}

		internal static IntPtr MethodID (IntPtr jclass, string name, string sig) =>
			((Dictionary<string, IntPtr>) Peer (jclass)).TryGetValue (name + sig, out var id) ? id : throw new MissingMethodException ("NoSuchMethodError: " + name + sig);

		internal static unsafe object Invoke (IntPtr self, IntPtr id, JValue* args)
		{
			var (sig, body) = methods [(int) id];
			var values = new List<object> ();
			for (int i = 1; sig [i] != ')'; i++) {
				JValue a = args [values.Count];
				values.Add (sig [i] == 'F' ? a.f : sig [i] == 'Z' ? a.z : Peer (a.l));
				while (sig [i] == '[')
					i++;
				if (sig [i] == 'L')
					i = sig.IndexOf (';', i);
			}
			return body (self == IntPtr.Zero ? null : Peer (self), values.ToArray ());
		}

		/// <summary>The bound managed type for the Java object's class, when it fits the asked-for type.</summary>
		internal static Type ManagedType (IntPtr handle, Type asked)
		{
			if (!class_of.TryGetValue (Peer (handle).GetType (), out var name))
				return asked;
			if (!managed_types.TryGetValue (name, out var type))
				managed_types [name] = type = AppDomain.CurrentDomain.GetAssemblies ()
					.Where (a => a.GetName ().Name == "Mono.Android" || a.GetReferencedAssemblies ().Any (r => r.Name == "Mono.Android"))
					.SelectMany (Types)
					.FirstOrDefault (t => !t.IsAbstract && t.GetCustomAttribute<RegisterAttribute> ()?.Name == name);
			return type != null && asked.IsAssignableFrom (type) ? type : asked;
		}

		/// <summary>An assembly's types; in a test host some app assemblies may miss a dependency.</summary>
		static IEnumerable<Type> Types (Assembly a)
		{
			try {
				return a.GetTypes ();
			} catch (ReflectionTypeLoadException e) {
				return e.Types.Where (t => t != null);
			}
		}
	}
}
