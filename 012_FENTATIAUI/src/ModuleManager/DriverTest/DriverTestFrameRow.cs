/*
 * Plain data holder for one row: an integer id, parent id and type, a display name, and the
 * calculation frames belonging to that row.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.UI.ModuleManager.DriverTest
{
    public class DriverTestFrameRow
    {
        public int RowId { get; set; }
        public int RowParentId { get; set; }
        public int RowType { get; set; }
        public string Name { get; set; }

        public IList<CalculationFrame> Frames { get; set; }
    }
}
