/*
 * Holds one table row: a header string and its list of cell values.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.CpyDataManager
{
    public class TableRowData
    {
        public string TableHeader { get; set; }

        public List<string> TableValue { get; set; }
    }
}
