/*
 * Checks the Excel module import: the template the manager saves, and a filled sheet read back
 * into devices with their signals. FileImport loads a workbook, BuildDevices turns its rows into
 * devices, and GetDevices returns the result. A progress event is published for every row read.
 * The filled sheet is written with MiniExcel from dictionaries keyed by column letter, and each
 * test works in its own temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ExcelLibrary;
using FENTATIA.Events;
using FENTATIA.Model.Excel;
using FENTATIA.Model.Excel.Events;
using FENTATIA.Model.Excel.Object;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using MiniExcelLibs;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The module import sheet: the template the program writes out, and a filled sheet read back
    /// into modules and their signals, with a progress step a row.
    /// </summary>
    [Collection("EventService")]
    public class ExcelImportTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own folder, which
        /// Dispose deletes recursively.
        /// </summary>
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ExcelImport" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// Builds one sheet row: column A is left blank and the nine values fill B to J, so 'B' + 0
        /// is B and 'B' + 8 is J. Fewer than nine values would throw.
        /// </summary>
        private static Dictionary<string, object> Row(params string[] columnsBtoJ)
        {
            var row = new Dictionary<string, object> { ["A"] = "" };
            for (int i = 0; i < 9; i++)
                row[((char)('B' + i)).ToString()] = columnsBtoJ[i];
            return row;
        }

        [Fact]
        public void TemplateHasTheHeaderRowAndAFilledSheetGivesModulesWithTheirSignals()
        {
            string template = Path.Combine(_dir, "template.xlsx");
            ExcelManager.Instance.SaveTemplateFile(template);
            var workbook = new Workbook(new WorkbookOptions { LoadSheets = true });
            workbook.Open(template);
            var header = workbook.Sheets.First();
            // Cells are read as row, column, so the header cells checked are B1 and J1.
            Assert.Equal(("Part number", "Signal name"), (header.Cell(1, 2).Value, header.Cell(1, 10).Value));
            // Importing the template alone gives no devices, because it has only the header row.
            ExcelManager.Instance.FileImport(template);
            ExcelManager.Instance.BuildDevices();
            Assert.Empty(ExcelManager.Instance.GetDevices());

            string filled = Path.Combine(_dir, "filled.xlsx");
            // The second row has only signal columns filled, so its signal joins the module above.
            // The blank third row ends reading, so the module after the gap is never built.
            MiniExcel.SaveAs(filled, new[]
            {
                Row("SH2RE16A4", "1", "23", "4", "Relays", "Home/Hall", "Out", "1", "Lamp"),
                Row("", "", "", "", "", "", "Dia", "5", "State"),
                Row("", "", "", "", "", "", "", "", ""),
                Row("SH2RE16A4", "9", "9", "9", "After the gap", "", "Out", "2", "Fan"),
            });
            ExcelManager.Instance.FileImport(filled);
            var progress = new List<(int, int)>();
            var events = FactoryEventService.GetEventService();
            // The subscription is made before BuildDevices so that no progress event is missed.
            int subscription = events.Subscribe(ea => progress.Add((((ExcelProgressEvent)ea.Event).Actual, ((ExcelProgressEvent)ea.Event).Max)), ExcelProgressEvent.Name);
            ExcelManager.Instance.BuildDevices();
            // The import screen's progress bar: one step a row read (events arrive on the service's own thread).
            Assert.True(SpinWait.SpinUntil(() => progress.Count == 2, 5000));
            events.UnSubscribe(subscription);
            Assert.Equal(new[] { (1, 2), (2, 2) }, progress);

            var device = ExcelManager.Instance.GetDevices().Single();
            // The three-part number is built from columns C to E, each padded to three digits and
            // joined by dots: 1, 23 and 4 give "001.023.004".
            Assert.Equal(("SH2RE16A4", "001.023.004", "Relays", "Home/Hall", "D2"), (device.PartNumber, device.Sin, device.Name, device.LocationPath, device.ExcelRow));
            Assert.Equal(new[] { (ExcelSignal.KindOfSignal.Out, ObjectTypes.ObjEnum.SH2RE16A4DigOutReleOut1, "Lamp"), (ExcelSignal.KindOfSignal.Dia, ObjectTypes.ObjEnum.SH2RE16A4Status, "State") },
                device.Signals.Select(s => (s.Direction, s.ObjEnum, s.Name)));
        }
    }
}
