/*
 * Holds one group record, with identity given by IdGroup alone in Equals, == and GetHashCode.
 * IdParent and IdZoneCounter are kept as strings and start empty, not null. They are never
 * compared with the int ids used elsewhere in this code, so any matching between them is left to
 * callers.
 */
using System.Diagnostics;

namespace FENTATIA.ObjectModel.Management.CpyDataManager
{
    [DebuggerDisplay("ConfigurationIndex {ConfigurationIndex} - Name #{Name}")]
    public class GroupObject
    {
        public GroupObject()
        {
            Name = string.Empty;
            IdParent = string.Empty;
            IdZoneCounter = string.Empty;
        }

        public int IdGroup { get; set; }
        public string Name { get; set; }
        public string IdParent { get; set; }
        public string IdZoneCounter { get; set; }
        public int Type { get; set; }
        public int ConfigurationIndex { get; set; }
        protected bool Equals(GroupObject other)
        {
            return IdGroup == other.IdGroup;
        }

        public override int GetHashCode()
        {
            return IdGroup.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            var objectToCompare = obj as GroupObject;
            if (ReferenceEquals(null, objectToCompare)) return false;
            return IdGroup == objectToCompare.IdGroup;
        }

        public static bool operator ==(GroupObject a, GroupObject b)
        {
            if (ReferenceEquals(a, b)) return true;
            // Any null operand short-circuits here, so no member access is made on a missing side.
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;

            return a.IdGroup == b.IdGroup;
        }

        public static bool operator !=(GroupObject obj1, GroupObject obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
