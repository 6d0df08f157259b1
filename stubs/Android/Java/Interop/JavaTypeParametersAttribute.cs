// Stand-in for Java.Interop.JavaTypeParametersAttribute: names the Java generic type parameters of a
// bound type.
using System;

namespace Java.Interop
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute (string [] typeParameters) { TypeParameters = typeParameters; }

		public string [] TypeParameters { get; }
	}
}
