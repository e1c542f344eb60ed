// Stands in for the Boo runtime (Boo.Lang.dll) and UnityScript.Lang.dll, left over from the
// UnityScript-to-C# conversion: only the members the converted scripts call.

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>String concatenation; null becomes "".</summary>
		public static string op_Addition(string lhs, object rhs)
		{
			return (lhs ?? string.Empty) + ToText(rhs);
		}

		/// <summary>String concatenation; null becomes "".</summary>
		public static string op_Addition(string lhs, string rhs)
		{
			return (lhs ?? string.Empty) + (rhs ?? string.Empty);
		}

		/// <summary>String concatenation; null becomes "".</summary>
		public static string op_Addition(object lhs, string rhs)
		{
			return ToText(lhs) + (rhs ?? string.Empty);
		}

		private static string ToText(object o)
		{
			return o == null ? string.Empty : o.ToString();
		}
	}
}

namespace UnityScript.Lang
{
	// Scripts say `using UnityScript.Lang;` without using any member. An empty namespace
	// declaration does not make the namespace exist for `using`, so it needs one type.
	internal static class Namespace
	{
	}
}
