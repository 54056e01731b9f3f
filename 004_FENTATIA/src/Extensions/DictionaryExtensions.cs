/*
 * Syncs a dictionary's key/value pairs with another's. A changed value counts as a removed pair
 * plus an added one, and removal comes first, so Add never meets the old key.
 */
using System.Collections.Generic;

namespace FENTATIA.Extensions;

public static class DictionaryExtensions
{
    public static void UpdateDictionary<TKey, Tvalue>(this IDictionary<TKey, Tvalue> dictionary, IDictionary<TKey, Tvalue> newDictionary)
    {
        // withOut Clear()
        dictionary.UpdateCollection(newDictionary);
    }
}
