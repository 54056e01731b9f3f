using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Locations
{
    /// <summary>
    /// The revision of a location; locations have no firmware, so it only carries the common
    /// revision number and source.
    /// </summary>
    public class LocationRevision : ElementRevision
    {
    }
}
