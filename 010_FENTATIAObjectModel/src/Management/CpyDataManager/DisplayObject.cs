/*
 * Carries the fields of one display record. Most descriptive fields, IdTotem included, are
 * strings, and the constructor sets all eight of them to empty so none starts null. Identity rests
 * on IdDisplay alone: Equals(object), GetHashCode and == ignore every other field. So two displays
 * that share an IdDisplay but differ in group, network or type are treated as one, for example
 * inside a HashSet. The debugger view shows ConfigurationIndex and Name.
 */
using System.Diagnostics;

namespace FENTATIA.ObjectModel.Management.CpyDataManager
{
    [DebuggerDisplay("ConfigurationIndex {ConfigurationIndex} - Name #{Name}")]
    public class DisplayObject
    {
        public DisplayObject()
        {
            Name = string.Empty;
            SinAddress = string.Empty;
            LeftIcon = string.Empty;
            RightIcon = string.Empty;
            BrightNess = string.Empty;
            PartNumber = string.Empty;
            IdTotem = string.Empty;
            Cp2Maxnum = string.Empty;
        }

        public int IdDisplay { get; set; }
        public int IdSxWeb { get; set; }
        public int IdNetwork { get; set; }
        public string Name { get; set; }
        public string SinAddress { get; set; }
        public string LeftIcon { get; set; }
        public string RightIcon { get; set; }
        public int DisplayType { get; set; }
        public string BrightNess { get; set; }
        public string PartNumber { get; set; }
        public string IdTotem { get; set; }
        public int Type { get; set; }
        public string Cp2Maxnum { get; set; }
        public int IdGroup { get; set; }
        public int ConfigurationIndex { get; set; }
        protected bool Equals(DisplayObject other)
        {
            return IdDisplay == other.IdDisplay;
        }

        public override int GetHashCode()
        {
            return IdDisplay.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Null and objects of any other type both give false. Because it uses an as-cast, a
            // subclass instance still compares by IdDisplay.
            if (ReferenceEquals(null, obj)) return false;
            var objectToCompare = obj as DisplayObject;
            if (ReferenceEquals(null, objectToCompare)) return false;
            return IdDisplay == objectToCompare.IdDisplay;
        }

        public static bool operator ==(DisplayObject a, DisplayObject b)
        {
            // Two nulls are equal here, a single null is not, and otherwise only IdDisplay
            // decides.
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;

            return a.IdDisplay == b.IdDisplay;
        }

        public static bool operator !=(DisplayObject obj1, DisplayObject obj2)
        {
            // Built on == so that the two operators can never disagree.
            return !(obj1 == obj2);
        }
    }
}
