/*
 * Describes one totem by IdTotem, layout number, name and configuration index. Equals, == and the
 * hash compare IdTotem only, so totems with equal ids are equal whatever their name or layout.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.Management.CpyDataManager
{
    [System.Diagnostics.DebuggerDisplay("ConfigurationIndex {ConfigurationIndex} - Name #{Name}")]
    public class TotemObject
    {
        public TotemObject()
        {
            // Name starts empty rather than null.
            Name = string.Empty;
        }

        #region properties

        public int IdTotem { get; set; }

        public int Layout { get; set; }

        public string Name { get; set; }

        public int ConfigurationIndex { get; set; }

        #endregion


        #region NON-VIRTUAL methods

        protected bool Equals(TotemObject other) => IdTotem == other.IdTotem;
        /// <summary>
        /// IdTotem is mutable and is the hash, so change it only while the object is not in a
        /// hashed collection.
        /// </summary>
        public override int GetHashCode() => IdTotem.GetHashCode();

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var o = obj as TotemObject;

            if (o == null) return false;
            return (IdTotem == o.IdTotem);
        }

        public static bool operator ==(TotemObject a, TotemObject b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;

            return (a.IdTotem == b.IdTotem);
        }

        public static bool operator !=(TotemObject obj1, TotemObject obj2)
        {
            return !(obj1 == obj2);
        }


        #endregion
    }
}
