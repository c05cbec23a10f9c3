// Stand-in of the Boo language runtime's RuntimeServices (no registry serves Boo.Lang): the array joining
// that the converted scripts call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// One array of the element type holding the items of each array in turn.
		public static Array AddArrays(Type elementType, params Array[] arrays)
		{
			int length = 0;
			foreach (var a in arrays)
				length += a.Length;
			var result = Array.CreateInstance(elementType, length);
			int at = 0;
			foreach (var a in arrays)
			{
				Array.Copy(a, 0, result, at, a.Length);
				at += a.Length;
			}
			return result;
		}
	}
}
