/*
 * Holds one zone counter record, with identity given by IdZoneCounter alone. Two counters with the
 * same id but a different Name, PartNumber, IdSxWeb or TotalSpaces are treated as equal, so a
 * HashSet keeps only the first one added. The constructor sets both string fields to empty.
 */
using System.Diagnostics;

namespace FENTATIA.ObjectModel.Management.CpyDataManager
{
    [DebuggerDisplay("ConfigurationIndex {ConfigurationIndex} - Name #{Name}")]
    public class ZoneCounterObject
    {
        public ZoneCounterObject()
        {
            Name = string.Empty;
            PartNumber = string.Empty;
        }

        public int IdZoneCounter { get; set; }
        public string Name { get; set; }
        public string PartNumber { get; set; }
        public int IdSxWeb { get; set; }
        public int TotalSpaces { get; set; }
        public int ConfigurationIndex { get; set; }
        protected bool Equals(ZoneCounterObject other)
        {
            return IdZoneCounter == other.IdZoneCounter;
        }

        public override int GetHashCode()
        {
            // The hash is the id value itself, which keeps it consistent with Equals using that
            // same id.
            return IdZoneCounter.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            var objectToCompare = obj as ZoneCounterObject;
            if (ReferenceEquals(null, objectToCompare)) return false;
            return IdZoneCounter == objectToCompare.IdZoneCounter;
        }

        public static bool operator ==(ZoneCounterObject a, ZoneCounterObject b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;

            return a.IdZoneCounter == b.IdZoneCounter;
        }

        public static bool operator !=(ZoneCounterObject obj1, ZoneCounterObject obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
