// Stand-in for the UnityScript runtime: Boo.Lang.Runtime.RuntimeServices, the helper that converted
// UnityScript code calls for "+" between a string and any value.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string izquierda, object derecha)
		{
			return izquierda + derecha;
		}
	}
}
