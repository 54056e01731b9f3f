/*
 * Identifies an element by an integer id plus a secondary string, with value equality: two
 * instances built from the same parts compare and hash as equal. Equals, == and GetHashCode all
 * match the string part case-insensitively under the invariant culture, so the type can serve as a
 * dictionary or set key.
 */
using System;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management
{
    public class ElementQualifier
    {
        /// <summary>
        /// Stores an empty string rather than null as the secondary part, so this qualifier equals
        /// one built with the same id and an empty string.
        /// </summary>
        public ElementQualifier(int uniqueId)
        {
            PrimaryUId = uniqueId;
            SecondaryUid = string.Empty;
        }

        public ElementQualifier(int uniqueId, string secondaryId)
        {
            PrimaryUId = uniqueId;
            SecondaryUid = secondaryId;
        }

        public int PrimaryUId { get; private set; }
        public string SecondaryUid { get; private set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            ElementQualifier eQ = obj as ElementQualifier;
            // Casting to object keeps this test from calling the overloaded == operator.
            if (eQ == (object)null)
            {
                return false;
            }

            // Example: 5 with "abc" equals 5 with "ABC", while 5 with "abc" and 6 with "abc"
            // differ.
            return (this.PrimaryUId == eQ.PrimaryUId) && (String.Compare(this.SecondaryUid, eQ.SecondaryUid, StringComparison.InvariantCultureIgnoreCase) == 0);
        }

        public override int GetHashCode()
        {
            // Hashes the string with the same comparer Equals uses, so qualifiers that differ only
            // in letter case get the same hash.
            return this.PrimaryUId.GetHashCode() * 0x8 + StringComparer.InvariantCultureIgnoreCase.GetHashCode(this.SecondaryUid);
        }

        public static bool operator ==(ElementQualifier a, ElementQualifier b)
        {
            // Catches the same instance and the case where both sides are null before any member
            // is read.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // The object casts again avoid calling this operator recursively.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return (a.PrimaryUId == b.PrimaryUId)
                && (String.Compare(a.SecondaryUid, b.SecondaryUid, StringComparison.InvariantCultureIgnoreCase) == 0);
        }

        public static bool operator !=(ElementQualifier obj1, ElementQualifier obj2)
        {
            return !(obj1 == obj2);
        }

        public override string ToString()
        {
            // Gives e.g. 5|abc; a qualifier made with the one-argument constructor yields 5|.
            return string.Format("{0}|{1}", PrimaryUId, SecondaryUid);
        }

    }
}
