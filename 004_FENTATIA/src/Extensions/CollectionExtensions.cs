/*
 * Brings a collection in place to the contents of another, removing the items the new one lacks
 * before adding the ones it brings, and returns whether either step changed anything.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Extensions;

public static class CollectionExtensions
{
	/// <summary>
	/// https://stackoverflow.com/a/1422436/8706033
	/// withOut Clear()
	/// </summary>
	/// <param name="collection"></param>
	/// <param name="newCollection"></param>
	public static bool UpdateCollection<T>(this ICollection<T> collection, ICollection<T> newCollection)
	{
		bool hasChanged = false;
		// ToList takes a snapshot of the lazy Except before Remove changes the source. Example:
		// {1,2} updated to {2,3} removes 1, adds 3 and returns true.
		foreach (var itemToRemove in collection.Except(newCollection).ToList())
		{
			hasChanged = true;
			collection.Remove(itemToRemove);
		}

		foreach (var itemToAdd in newCollection.Except(collection).ToList())
		{
			hasChanged = true;
			collection.Add(itemToAdd);
		}

		return hasChanged;
	}
}
