using System.Collections.Generic;

namespace FENTATIA.Model.Extensions
{
    /// <summary>
    /// This class extends C# standard classes (ex.Collection, String, Enum) with additional methods
    /// </summary>
    public static class StandardExtesions
    {
        /// <summary>
        /// Add range of objects to a Collection, the orignal add method has only one parameter.
        /// </summary>
        /// <typeparam name="T">Colleciton type, ex. int, double, ElementGroup..</typeparam>
        /// <param name="collection">The original collection</param>
        /// <param name="enumerable">Additional enumerable</param>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> enumerable)
        {
            // Items are added one at a time in enumeration order, so an exception partway leaves
            // the earlier items in the collection; duplicates follow the collection's own Add
            // rules.
            foreach (var item in enumerable)
                collection.Add(item);
        }
    }
}
