using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.XtraReports.UI;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Helpers;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Reports
{
    /// <summary>
    /// The Simple Dupline modules of the project, one row each in part-number order.
    /// </summary>
    public class XtraReportSimpleDupModuleList : XtraReport
    {
        public XtraReportSimpleDupModuleList()
        {
            new ReportSetupHeader().SetupListReport(this, Keys.Report.DuplineModules.Title, GetRows(),
                nameof(Modules.Index), nameof(Modules.Family), nameof(Modules.PartNumber), nameof(Modules.ModName),
                nameof(Modules.Sin), nameof(Modules.Subnet), nameof(Modules.Location));
        }

        /// <summary>
        /// Rows are numbered from 1; a module whose SIN is not shown gets an empty SIN, as in the
        /// modules list.
        /// </summary>
        public static List<Modules> GetRows()
        {
            var rowCounter = 1;
            return Installation.GetInstance().AllModules
                .Where(m => m.NetFamily == NetworkFamilies.SimpleDupline)
                .OrderBy(m => m.PartNumberDisplay)
                .Select(m => new Modules(
                    (rowCounter++).ToString(CultureInfo.InvariantCulture),
                    m.Family.Localize(),
                    m.PartNumberDisplay,
                    m.Name,
                    SubnetStatusHelper.GetInstance().IsSinVisible(m) ? m.FormattedSin : string.Empty,
                    m.AddressAsLocalizedText(),
                    m.CurrentLocation?.Name))
                .ToList();
        }
    }
}
