/*
 * Node in a tree of named locations, with children in Leafs and a link back to its parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FENTATIA.Model.Excel.Object
{
    public class ExcelLocation
    {
        public ExcelLocation()
        {
            Leafs = new List<ExcelLocation>();
        }

        public ExcelLocation ParentLocation { get; set; }
        public int? Id { get; set; }
        public string LocationPath { get; set; }
        public string Name { get; set; }

        public Uri UriPath
        {
            get
            {
                ExcelLocation p = this;
                StringBuilder sb = new StringBuilder();
                Uri baseUri = new Uri("cfg://locs");
                while (p != null)
                {
                    sb.Insert(0, p.Name);
                    sb.Insert(0, '/');
                    p = p.ParentLocation;
                }

                string path = sb.Remove(0, 1).ToString();

                return new Uri(baseUri, path);
            }
        }

        public IList<ExcelLocation> Leafs { get; private set; }

        /// <summary>
        /// Returns the first child whose name matches exactly, case-sensitive, or null if none
        /// does.
        /// </summary>
        internal ExcelLocation GetLeafWithName(string leafName) => Leafs?.FirstOrDefault(l => l.Name.Equals(leafName));
    }
}
