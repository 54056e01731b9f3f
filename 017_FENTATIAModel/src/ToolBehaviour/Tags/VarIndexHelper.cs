using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Model.ToolBehaviour.Tags
{
    /// <summary>
    /// The index tags a signal may carry: two-digit numbers, as the catalogue writes them ("01",
    /// "02", ...) and as ctrlvar indexes are padded. The upper bound 99 is chosen (two digits);
    /// no file gives one.
    /// </summary>
    public static class VarIndexHelper
    {
        public static IList<string> GetVarIndexList()
        {
            return Enumerable.Range(1, 99).Select(i => i.ToString("00")).ToList();
        }
    }
}
