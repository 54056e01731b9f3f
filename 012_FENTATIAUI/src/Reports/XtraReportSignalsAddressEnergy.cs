/*
 * Groups every module of the installation by its localized address text, sorts the groups by that
 * text and the modules in each group by displayed part number, and emits one row per module
 * followed by one total row per group. The constructor passes those rows, the title key and five
 * column names to ReportSetupHeader.SetupListReport.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.XtraReports.UI;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Reports
{
    /// <summary>
    /// The subnets' energy usage: per subnet, the bus current each module draws, then the subnet's
    /// total.
    /// </summary>
    public class XtraReportSignalsAddressEnergy : XtraReport
    {
        public XtraReportSignalsAddressEnergy()
        {
            // nameof ties each column name to a SubnetEnergyEntry property, so renaming a property
            // keeps the column name in step with it.
            new ReportSetupHeader().SetupListReport(this, Keys.Report.SubnetsEnergyUsage.Title, GetRows(),
                nameof(SubnetEnergyEntry.Subnet), nameof(SubnetEnergyEntry.PartNumber), nameof(SubnetEnergyEntry.ModName),
                nameof(SubnetEnergyEntry.Sin), nameof(SubnetEnergyEntry.Consumption));
        }

        /// <summary>
        /// Modules with no bus load draw nothing from their subnet.
        /// </summary>
        public static List<SubnetEnergyEntry> GetRows()
        {
            var rows = new List<SubnetEnergyEntry>();
            foreach (var subnet in Installation.GetInstance().AllModules
                         .GroupBy(m => m.AddressAsLocalizedText())
                         .OrderBy(g => g.Key))
            {
                double total = 0;
                foreach (var module in subnet.OrderBy(m => m.PartNumberDisplay))
                {
                    // A module whose BusLoad is null counts as 0, so it still gets its own row and
                    // adds nothing to the total.
                    var consumption = module.BusLoad?.BusCurrentConsumption ?? 0;
                    total += consumption;
                    rows.Add(new SubnetEnergyEntry(subnet.Key, module.PartNumberDisplay, module.Name, module.FormattedSin,
                        consumption.ToString(CultureInfo.InvariantCulture)));
                }
                // The total row repeats the subnet key and leaves the module cells empty. Modules
                // drawing 10 and 15 give rows of 10 and 15, then a total of 25. The invariant
                // culture writes any fractional value with a point, whatever the user's locale.
                rows.Add(new SubnetEnergyEntry(subnet.Key, string.Empty, string.Empty, string.Empty, total.ToString(CultureInfo.InvariantCulture)));
            }
            return rows;
        }
    }
}
