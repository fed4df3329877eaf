// A small replacement for Boo's runtime, which no registry serves: only what the scripts,
// compiled from UnityScript, call.
using System.Collections;

namespace Boo.Lang
{
	public class Hash : Hashtable
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			return Equals(lhs, rhs);
		}

		public static object GetSlice(object target, int index)
		{
			return ((IList)target)[index];
		}
	}
}
