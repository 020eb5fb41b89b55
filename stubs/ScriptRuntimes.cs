// Stand-in for the Boo and UnityScript runtime libraries (Boo.Lang, Boo.Lang.Runtime, UnityScript.Lang)
// that the engine ships: only the helpers the scripts call.
using System;
using System.Collections;
using System.Globalization;

namespace Boo.Lang
{
	public class Hash : Hashtable { }

	public static class Builtins
	{
		public static void print(object message) { UnityEngine.Debug.Log(message); }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// This uses object.Equals, so boxed numbers of different types, such as 1 and 1.0, are
		/// unequal here, whereas Boo's runtime compares numbers by value.
		/// </summary>
		public static bool EqualityOperator(object lhs, object rhs) { return Equals(lhs, rhs); }
	}
}

namespace UnityScript.Lang
{
	/// <summary>UnityScript's growable array.</summary>
	public class Array : ArrayList
	{
		public Array() { }
		public Array(ICollection items) : base(items) { }

		public int Push(object value) { Add(value); return Count; }

		public System.Array ToBuiltin(Type type) { return ToArray(type); }

		public static explicit operator Array(System.Array items) { return new Array(items); }
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection) { return ((IEnumerable)collection).GetEnumerator(); }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }
		public static int parseInt(float value) { return (int)value; }
		public static float parseFloat(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
	}
}
