/*
 * Describes one signal row of the imported sheet. The signal type is derived from its device's
 * part number together with the signal ordinal, so a device must be given.
 */
using System.Collections.Generic;
using FENTATIA.Model.Excel.Devices;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Excel.Object
{
    public class ExcelSignal
    {
        public enum KindOfSignal { In, Out, Dia, Unknown }

        public KindOfSignal Direction { get; set; } = KindOfSignal.Unknown;

        public string ExcelRow { get; set; }
        public int Ordinal { get; set; }
        public string Name { get; set; }
        public ObjectTypes.ObjEnum ObjEnum { get; set; }
        public IList<string> Errors;

        public ExcelSignal(IList<string> row, int rowIndex,ExcelDevice dev)
        {
            // Row label such as S7 for sheet row 7.
            ExcelRow = "S" + rowIndex;
            Errors = new List<string>();
            Setup(row, this, dev);
        }

        public static void Setup(IList<string> row, ExcelSignal s, ExcelDevice d)
        {
            // Column index 6 must read exactly In, Out or Dia, case-sensitive; anything else,
            // including an empty cell, gives Unknown.
            switch (row[6])
            {
                case "In"  :
                    s.Direction = KindOfSignal.In;
                    break;
                case "Out" :
                    s.Direction = KindOfSignal.Out;
                    break;
                case "Dia" :
                    s.Direction = KindOfSignal.Dia;
                    break;
                default:
                    s.Direction = KindOfSignal.Unknown;
                    break;
            }

            // Text that is not an integer leaves the ordinal at 0.
            int.TryParse(row[7],out int ordinal);
            s.Ordinal = ordinal;
            s.ObjEnum = Device.GetObjEnumFromExcelPartNumber(d.PartNumber, s.Ordinal);
            // An empty name cell falls back to the default name of the signal type.
            s.Name = string.IsNullOrEmpty(row[8]) ? ObjectTypeManager.Instance.GetDefaultNameFromObjEnum((int)s.ObjEnum) : row[8];
        }
    }
}
