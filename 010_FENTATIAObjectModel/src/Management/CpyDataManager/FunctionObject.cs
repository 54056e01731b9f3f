/*
 * Holds one function record, identified by IdFunction and PartNumber together. For example,
 * IdFunction 5 with PartNumber "A" and IdFunction 5 with "B" are distinct, so a HashSet keeps
 * both. Equals, == and GetHashCode all use that same pair. Name, CommandType and CommandValue play
 * no part in identity.
 */
using System.Diagnostics;

namespace FENTATIA.ObjectModel.Management.CpyDataManager
{
    [DebuggerDisplay("ConfigurationIndex {ConfigurationIndex} - Name #{Name}")]
    public class FunctionObject
    {
        public FunctionObject()
        {
            Name = string.Empty;
            CommandType = string.Empty;
            PartNumber = string.Empty;
        }

        public int IdFunction { get; set; }
        public int IdSxWeb { get; set; }
        public int IdGroup { get; set; }
        public string Name { get; set; }
        public string CommandType { get; set; }
        public int CommandValue { get; set; }
        public string PartNumber { get; set; }
        public int ConfigurationIndex { get; set; }
        protected bool Equals(FunctionObject other)
        {
            return IdFunction == other.IdFunction && PartNumber == other.PartNumber;
        }

        public override int GetHashCode()
        {
            // Sums the two hash codes. Equal objects share both IdFunction and PartNumber content,
            // so their sums match. Unequal pairs may still produce the same sum, which only costs
            // a HashSet an extra Equals call.
            return IdFunction.GetHashCode() +  PartNumber.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            var objectToCompare = obj as FunctionObject;
            if (ReferenceEquals(null, objectToCompare)) return false;
            // String == compares by content, so two part numbers built separately from the same
            // characters still match.
            return IdFunction == objectToCompare.IdFunction && PartNumber == objectToCompare.PartNumber;
        }

        public static bool operator ==(FunctionObject a, FunctionObject b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;

            return a.IdFunction == b.IdFunction && a.PartNumber == b.PartNumber;
        }

        public static bool operator !=(FunctionObject obj1, FunctionObject obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
