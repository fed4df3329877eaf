// A small replacement for UnityScript's library, which no registry serves: only what the scripts
// call.
using System;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array array)
		{
			return array.Length;
		}
	}
}
