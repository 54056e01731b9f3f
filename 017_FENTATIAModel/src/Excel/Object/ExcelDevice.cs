/*
 * Builds one device from a device row of the imported sheet and holds the signal rows that follow
 * it. ExcelManager routes those signal rows here through AddSignal.
 */
using System.Collections.Generic;
using FENTATIA.Model.Excel.Devices;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Excel.Object
{
    public class ExcelDevice
    {
        public string ExcelRow { get; set; }
        public string PartNumber { get; set; }
        public ObjectTypes.ObjEnum ObjEnum { get; set; }
        public string Sin { get; set; }
        public byte? SinLow { get; set; }
        public byte? SinMed { get; set; }
        public byte? SinHigh { get; set; }
        public string Name { get; set; }
        public string LocationPath { get; set; }
        public ExcelLocation Location { get; set; }
        public readonly IList<ExcelSignal> Signals;
        public readonly IList<string> Errors;

        public ExcelDevice(IList<string> row, int rowIndex)
        {
            // Row label such as D7 for sheet row 7.
            ExcelRow = "D" + rowIndex;
            Errors = new List<string>();
            Signals = new List<ExcelSignal>();
            Setup(row, this);
            AddSignal(row, rowIndex, this);
        }

        public static void Setup(IList<string> row, ExcelDevice dev)
        {
            // Hyphens become underscores before the type lookup, e.g. AB-12 becomes AB_12.
            dev.PartNumber = row[0].Replace("-", "_");
            // Each part is left-padded with zeros, e.g. cells 1, 2 and 30 give 001.002.030.
            dev.Sin = row[1].PadLeft(3, '0') + "." + row[2].PadLeft(3, '0') + "." + row[3].PadLeft(3, '0');
            dev.ObjEnum = Device.GetObjEnumFromExcelPartNumber(dev.PartNumber);
            // An empty name cell falls back to the default name of the device type.
            dev.Name = string.IsNullOrEmpty(row[4]) ? ObjectTypeManager.Instance.GetDefaultNameFromObjEnum((int)dev.ObjEnum) : row[4];
            dev.LocationPath = row[5];
        }

        public static void AddSignal(IList<string> row, int rowIndex, ExcelDevice dev)
        {
            // Does nothing when dev is null.
            dev?.Signals.Add(new ExcelSignal(row, rowIndex, dev));
        }
    }
}
