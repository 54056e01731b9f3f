/*
 * Links one group to one bay, and its identity is the (IdGroup, IdBay) pair. Equals, == and
 * GetHashCode all use both ids, so the same bay may belong to several groups, but each pairing is
 * kept only once in a HashSet. It has no constructor because all of its fields are ints.
 */
using System.Diagnostics;

namespace FENTATIA.ObjectModel.Management.CpyDataManager
{
    [DebuggerDisplay("ConfigurationIndex {ConfigurationIndex}")]
    public class GroupCompositionObject
    {
        public int IdGroup { get; set; }
        public int IdBay { get; set; }
        public int ConfigurationIndex { get; set; }
        protected bool Equals(GroupCompositionObject other)
        {
            return IdGroup == other.IdGroup && IdBay == other.IdBay;
        }

        public override int GetHashCode()
        {
            // An int's hash code is its own value. So (IdGroup 2, IdBay 3) and (3, 2) both hash to
            // 5, and Equals still tells them apart.
            return IdGroup.GetHashCode() +  IdBay.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            var objectToCompare = obj as GroupCompositionObject;
            if (ReferenceEquals(null, objectToCompare)) return false;
            return IdGroup == objectToCompare.IdGroup && IdBay == objectToCompare.IdBay;
        }

        public static bool operator ==(GroupCompositionObject a, GroupCompositionObject b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;

            return a.IdGroup == b.IdGroup && a.IdBay == b.IdBay;
        }

        public static bool operator !=(GroupCompositionObject obj1, GroupCompositionObject obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
