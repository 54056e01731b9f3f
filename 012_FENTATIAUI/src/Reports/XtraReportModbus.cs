/*
 * Builds the Modbus TCP/IP slave map report. All input registers come first, then all holding
 * registers, each in the order the manager returns them. Registers with no mapped content, or
 * whose content is not published, are left out. The constructor calls GetRows, so the rows are
 * read when the report is created.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.XtraReports.UI;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.Modbus.Slave;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Reports
{
    /// <summary>
    /// The Modbus TCP/IP map the controller publishes as a slave: its input registers, then its
    /// holding registers, each in address order.
    /// </summary>
    public class XtraReportModbus : XtraReport
    {
        public XtraReportModbus()
        {
            new ReportSetupHeader().SetupListReport(this, Keys.Report.ModbusTcpIpMaps.Title, GetRows(),
                nameof(ModbusMapEntry.ObjectType), nameof(ModbusMapEntry.FunctionName), nameof(ModbusMapEntry.RegisterType),
                nameof(ModbusMapEntry.Id), nameof(ModbusMapEntry.Address), nameof(ModbusMapEntry.AddressHex),
                nameof(ModbusMapEntry.DataType), nameof(ModbusMapEntry.Multiplier), nameof(ModbusMapEntry.SystemName),
                nameof(ModbusMapEntry.MeasureUnit));
        }

        /// <summary>
        /// Only published registers are listed; the function name is the mapped element's.
        /// </summary>
        public static List<ModbusMapEntry> GetRows()
        {
            var installation = Installation.GetInstance();
            var manager = ModbusSlaveManager.Instance;
            // Concat keeps the two groups apart, so no holding register ever comes before an input
            // register.
            return manager.GetInputRegister().Concat(manager.GetHoldingRegister())
                .Where(r => r.MappedContent != null && r.MappedContent.IsPublished)
                .Select(r =>
                {
                    // Content that is not ContentData leaves object type, multiplier and unit
                    // empty, while the other columns are still filled from the mapped content.
                    var content = r.MappedContent as ContentData;
                    // The same installation id gives the function name column and is also passed
                    // as the last value of the entry.
                    var elementId = r.MappedContent.GetMappedInstallationUid();
                    return new ModbusMapEntry(
                        content?.ObjectType,
                        installation.GetInstalled(elementId)?.Name,
                        r.Register.ToString(),
                        r.MappedContent.UId.ToString(CultureInfo.InvariantCulture),
                        r.Address.ToString(CultureInfo.InvariantCulture),
                        r.GetRegistryWordAddressAsHex(),
                        r.MappedContent.DataType,
                        content?.Multiplier,
                        r.MappedContent.SystemName,
                        content?.MeasureUnit,
                        elementId);
                })
                .ToList();
        }
    }
}
