/*
 * Lists the project's BACnet objects. GetRows compiles the BACnet map, asks the manager for the
 * object list and makes one row per object. Each row takes its owner's part number and location,
 * and takes SIN and subnet only when the owner is a module. The constructor calls GetRows, so
 * creating the report always runs a compile first.
 */
using System.Collections.Generic;
using System.Globalization;
using DevExpress.XtraReports.UI;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet;
using FENTATIA.Model.Management.Bacnet.Tokens.Response;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Reports
{
    /// <summary>
    /// The BACnet objects of the project after a compile of the BACnet map: one row per object,
    /// with the module or function that owns it.
    /// </summary>
    public class XtraBacnetObjectsReport : XtraReport
    {
        public XtraBacnetObjectsReport()
        {
            // The column names are the BacnetEntry property names, given in the order they appear
            // in the report.
            new ReportSetupHeader().SetupListReport(this, Keys.Report.BacnetObjects.Title, GetRows(),
                nameof(BacnetEntry.Index), nameof(BacnetEntry.PartNumber), nameof(BacnetEntry.BacName), nameof(BacnetEntry.Sin),
                nameof(BacnetEntry.Subnet), nameof(BacnetEntry.Location), nameof(BacnetEntry.ObjectType),
                nameof(BacnetEntry.InstanceNumber), nameof(BacnetEntry.ObjectIdentifier), nameof(BacnetEntry.Visibility));
        }

        /// <summary>
        /// SIN and subnet are a module's only; a function owner leaves them empty.
        /// </summary>
        public static List<BacnetEntry> GetRows()
        {
            var installation = Installation.GetInstance();
            var manager = BacnetManager.Instance;
            // The compile runs before the query, so the list matches the current project rather
            // than an earlier compile.
            manager.ProcessCompile();
            // A response of any other type ends as an empty report rather than an error.
            var response = manager.ProcessToken(FENTATIA.Model.Management.Bacnet.TokenFactory.GetBacnetObjectList()) as GetBacnetObjectListResponse;
            var rows = new List<BacnetEntry>();
            if (response == null)
            {
                return rows;
            }

            foreach (var bacnetObject in response.BacnetObjectList)
            {
                // An object with no OwnerId, or whose owner is not an ISignalProvider, gets empty
                // owner cells. A non-module owner gets empty SIN and subnet.
                var owner = bacnetObject.OwnerId.HasValue ? installation.GetInstalled(bacnetObject.OwnerId.Value) as ISignalProvider : null;
                var module = owner as IModule;
                // The index counts from 1 in list order: the first object is "1", the next "2".
                rows.Add(new BacnetEntry(
                    (rows.Count + 1).ToString(CultureInfo.InvariantCulture),
                    owner?.PartNumberDisplay,
                    bacnetObject.Name,
                    module?.FormattedSin ?? string.Empty,
                    module?.AddressAsLocalizedText() ?? string.Empty,
                    owner?.CurrentLocation?.Name,
                    bacnetObject.ObjectTypeString,
                    bacnetObject.InstanceNumber?.ToString(CultureInfo.InvariantCulture),
                    bacnetObject.Identifier?.ToString(CultureInfo.InvariantCulture),
                    bacnetObject.IsPublished.ToString()));
            }
            return rows;
        }
    }
}
