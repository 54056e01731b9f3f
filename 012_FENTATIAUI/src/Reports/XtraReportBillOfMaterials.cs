/*
 * Builds the bill-of-materials rows from the installation singleton and hands them to
 * ReportSetupHeader, which lays out three columns named after BillOfMaterialsEntry's properties.
 * GetRows is static, so the rows can be built without creating a report.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.XtraReports.UI;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Reports
{
    /// <summary>
    /// The parts to order for the project: one row per module part number with its count, and the
    /// modem when the project uses one (as the modules list names it).
    /// </summary>
    public class XtraReportBillOfMaterials : XtraReport
    {
        public XtraReportBillOfMaterials()
        {
            // Rows are read once, when the report is constructed.
            new ReportSetupHeader().SetupListReport(this, Keys.Report.BillOfMaterials.Title, GetRows(),
                nameof(BillOfMaterialsEntry.Family), nameof(BillOfMaterialsEntry.PartNumber), nameof(BillOfMaterialsEntry.Quantity));
        }

        public static List<BillOfMaterialsEntry> GetRows()
        {
            var installation = Installation.GetInstance();
            // Groups by displayed part number, so three modules sharing one part number give a
            // single row with quantity "3"; the family comes from the group's first module.
            var rows = installation.AllModules
                .GroupBy(m => m.PartNumberDisplay)
                .OrderBy(g => g.Key)
                .Select(g => new BillOfMaterialsEntry(g.First().Family.Localize(), g.Key, g.Count().ToString(CultureInfo.InvariantCulture)))
                .ToList();

            var modemType = installation.Document.ModemType;
            // The modem row needs both a reason to use the modem and one of the two listed modem
            // types; its quantity is always "1".
            if ((installation.IsSmsAlreadyAdded ||
                 installation.Document.ModemActivationType == "AlwaysActive" ||
                 installation.Document.ModemActivationType == "Eth0Backup") &&
                (modemType == "SH2UMMF124" || modemType == "USB"))
            {
                rows.Add(new BillOfMaterialsEntry(UILabels.Modem.Localize(), modemType, "1"));
            }

            return rows;
        }
    }
}
