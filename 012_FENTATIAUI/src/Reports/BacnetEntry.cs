/*
 * Holds one report entry as ten strings, set by the constructor and freely rewritable afterwards,
 * with no parsing or validation.
 */
using System;

namespace FENTATIA.UI.Reports
{
    public class BacnetEntry
    {
        /// <summary>
        /// Arguments map to properties in order, except that name fills BacName and isVisible fills
        /// Visibility.
        /// </summary>
        public BacnetEntry(string index, string partNumber, string name, string sin, 
            string subnet, string location, string objectType, string instanceNumber, 
            string objectIdentifier, string isVisible)
        {
            Index = index;
            PartNumber = partNumber;
            BacName = name;
            Sin = sin;
            Subnet = subnet;
            Location = location;
            ObjectType = objectType;
            InstanceNumber = instanceNumber;
            ObjectIdentifier = objectIdentifier;
            Visibility = isVisible;
        }

        /// <summary>
        /// Numeric-looking values stay strings, so ordinal sorting puts "10" before "9".
        /// </summary>
        public string Index { get; set; }
        public string PartNumber { get; set; }
        public string BacName { get; set; }
        public string Sin { get; set; }
        public string Subnet { get; set; }
        public string Location { get; set; }
        public string ObjectType { get; set; }
        public string InstanceNumber { get; set; }
        public string ObjectIdentifier { get; set; }
        public string Visibility { get; set; }
    }
}
