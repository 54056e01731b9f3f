/*
 * Holds one module's seven text fields as a plain record: the constructor copies each argument
 * into a matching property, and every property stays settable afterward.
 */
using DevExpress.Xpf.Printing;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;

namespace FENTATIA.UI.Reports

{
    public class Modules
    {

        /// <summary>
        /// The name argument is stored in ModName, and no argument is checked, so null or empty
        /// strings are kept as given.
        /// </summary>
        public Modules(string index, string family, string partNumber, string name, string sin, string subnet, string location)
        {
            Index = index;
            Family = family;
            PartNumber = partNumber;
            ModName = name;
            Sin = sin;
            Subnet = subnet;
            Location = location;
        }
        public string Index { get; set; }
        public string Family { get; set; }
        public string PartNumber { get; set; }
        public string ModName { get; set; }
        public string Sin { get; set; }
        public string Subnet { get; set; }
        public string Location { get; set; }
        
    }

}
