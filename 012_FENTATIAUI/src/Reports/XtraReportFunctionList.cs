using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Reports
{
    /// <summary>
    /// The project's functions in detail: one row per signal linked to a function's item, and one
    /// row with no signal for a function that has none linked.
    /// </summary>
    public class XtraReportFunctionList : XtraReport
    {
        public XtraReportFunctionList()
        {
            new ReportSetupHeader().SetupListReport(this, Keys.Report.FunctionsDetails.Title, GetRows(),
                nameof(FunctionUsage.FunctionName), nameof(FunctionUsage.FunctionType), nameof(FunctionUsage.FunctionLocation),
                nameof(FunctionUsage.FunctionItem), nameof(FunctionUsage.SignalName), nameof(FunctionUsage.SignalType));
        }

        /// <summary>
        /// Functions are read in name order. Each consumed signal of a FunctionItemSignal adds a
        /// row. A signal id that no installed ISignal matches still gives a row, with an empty
        /// signal name and type.
        /// </summary>
        public static List<FunctionUsage> GetRows()
        {
            var installation = Installation.GetInstance();
            var rows = new List<FunctionUsage>();
            foreach (var function in installation.AllFunctions.OrderBy(f => f.Name))
            {
                var location = function.CurrentLocation?.Name;
                // The row count before the function's items is used to tell afterward whether this
                // function added any rows.
                var count = rows.Count;
                // Items that are not FunctionItemSignal are skipped, so a function with only such
                // items gets just the placeholder row.
                foreach (var item in function.FunctionItems.Values.OfType<FunctionItemSignal>())
                {
                    foreach (var consumed in item.ConsumedSignals())
                    {
                        var signal = installation.GetInstalled(consumed.SignalId) as ISignal;
                        rows.Add(new FunctionUsage(function.Name, function.PartNumberDisplay, location, item.Name,
                            signal?.Name, signal?.CurrentWorkMode.Localize()));
                    }
                }
                // With no rows added, the function still shows once, with empty item and signal
                // columns.
                if (rows.Count == count)
                {
                    rows.Add(new FunctionUsage(function.Name, function.PartNumberDisplay, location, null, null, null));
                }
            }
            return rows;
        }
    }
}
