// Stand-in for Unity's UnityScript runtime (Boo.Lang, UnityScript.Lang): the members that the
// scripts compiled from UnityScript call.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType) { return Convert.ChangeType(value, toType); }
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj) { return ((IEnumerable)obj).GetEnumerator(); }

		// Writes a changed element back into its collection; an element that is an object was changed in place.
		public static void Update(IEnumerator e, object newValue) { }
	}
}
