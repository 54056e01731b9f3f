/*
 * Holds one bay record, and its identity is IdBay alone. Equals, GetHashCode and == all compare
 * only that number, so two instances with the same IdBay but a different Name or IdSensor count as
 * one bay, and a HashSet keeps only the one added first. The constructor starts both string fields
 * as empty rather than null.
 */
using System.Diagnostics;

namespace FENTATIA.ObjectModel.Management.CpyDataManager
{
    [DebuggerDisplay("ConfigurationIndex {ConfigurationIndex} - Name #{Name}")]
    public class BayObject
    {
        public BayObject()
        {
            Name = string.Empty;
            IdIndicator = string.Empty;
        }

        public int IdBay { get; set; }
        public int IdSensor { get; set; }
        public string Name { get; set; }
        public string IdIndicator { get; set; }
        public int ConfigurationIndex { get; set; }
        protected bool Equals(BayObject other)
        {
            return IdBay == other.IdBay;
        }

        public override int GetHashCode()
        {
            return IdBay.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            var objectToCompare = obj as BayObject;
            if (ReferenceEquals(null, objectToCompare)) return false;
            return IdBay == objectToCompare.IdBay;
        }

        public static bool operator ==(BayObject a, BayObject b)
        {
            // Checking references first makes two nulls compare equal, and a lone null then gives
            // false without being dereferenced.
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;

            return a.IdBay == b.IdBay;
        }

        public static bool operator !=(BayObject obj1, BayObject obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
