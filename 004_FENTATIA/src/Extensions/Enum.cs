/*
 * Lists every value declared by enum T, cast lazily, and throws in GetValues if T is not an enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Extensions;

public static class Enum<T> where T : struct, IConvertible
{
	public static IEnumerable<T> EnumToList()
	{
		return Enum.GetValues(typeof(T)).Cast<T>();
	}
}
