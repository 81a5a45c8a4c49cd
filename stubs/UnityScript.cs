// Stands in for UnityScript's runtime library: the builtins that the C# port of the scripts calls.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value); }
	}
}
