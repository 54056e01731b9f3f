/*
 * Reads attributes from enum members by reflection. Description lookups are kept in a thread-safe
 * static cache keyed by the boxed value, while GetAttribute reads the attribute again on every
 * call.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;   // For DescriptionAttribute
using System.Linq;

namespace FENTATIA.Extensions;

public static class EnumExtensions
{
	#region GetDescription
	/// <summary>
	/// https://stackoverflow.com/a/479417/8706033
	/// </summary>
	private static readonly ConcurrentDictionary<Enum, string> _DescriptionCache = new ConcurrentDictionary<Enum, string>();

	public static string GetDescription(this Enum value)
	{
		// The factory runs at most once per stored value, and a null result, meaning no
		// description, is cached as well.
		return _DescriptionCache.GetOrAdd(value, (v) =>
		{
			var type = v.GetType();
			// GetName returns null for a value with no named member, such as an undefined cast or
			// a flag combination, so the description is null.
			var name = Enum.GetName(type, v);
			if (name != null)
			{
				var fieldInfo = type.GetField(name);
				if (fieldInfo != null)
				{
					var attr = Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute)) as DescriptionAttribute;
					if (attr != null)
					{
						return attr.Description;
					}
				}
			}
			return null;
		});
	}
	#endregion GetDescription

	#region GetAttribute
	/// <summary>
	/// https://stackoverflow.com/a/2267765/8706033
	/// </summary>
	/// <typeparam name="TAttribute"></typeparam>
	/// <param name="value"></param>
	/// <returns></returns>
	public static TAttribute GetAttribute<TAttribute>(this Enum value)
		where TAttribute : Attribute
	{
		var type = value.GetType();
		var name = Enum.GetName(type, value);
		// SingleOrDefault throws when a member carries more than one TAttribute and returns null
		// when it carries none.
		return type.GetField(name)
			   .GetCustomAttributes(false)
			   .OfType<TAttribute>()
			  .SingleOrDefault();
	}
	#endregion GetAttribute
}
