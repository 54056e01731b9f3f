using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Extensions
{
    /// <summary>
    /// Compares the lists of a driver element with the ones an editor panel builds, so the element
    /// is marked changed only when its content really differs.
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>
        /// True when both hold equal items in the same order, or both are null.
        /// </summary>
        public static bool IsEqualTo<T>(this IList<T> list, IList<T> other)
        {
            if (list == null || other == null)
            {
                return list == null && other == null;
            }

            return list.SequenceEqual(other);
        }

        /// <summary>
        /// Trend variables compare by their own IsEqualTo.
        /// </summary>
        public static bool IsEqualTo(this IList<DriverTrendVariables> list, IList<DriverTrendVariables> other)
        {
            if (list == null || other == null)
            {
                return list == null && other == null;
            }

            return list.Count == other.Count && list.Zip(other, (a, b) => a.IsEqualTo(b)).All(equal => equal);
        }
    }
}
