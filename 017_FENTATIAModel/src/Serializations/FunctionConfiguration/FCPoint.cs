/*
 * Stores a point as one x|y string.
 */
using System.Globalization;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCPoint : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.point)]
        public string Point { get; set; }

        public FCPoint(double pointX, double pointY)
        {
            // Invariant culture keeps '.' as the decimal separator on any locale, so (1.5, 2)
            // gives "1.5|2" and never "1,5|2".
            Point = pointX.ToString(CultureInfo.InvariantCulture) + "|" + pointY.ToString(CultureInfo.InvariantCulture);
        }
    }
}
