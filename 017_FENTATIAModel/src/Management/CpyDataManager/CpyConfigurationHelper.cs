/*
 * Flattens the CPy configuration into named tables, packs those tables into one compressed text
 * string, and talks to the CPy SOAP service to read its info or push a configuration. Each
 * Generate method builds one table, mostly by sending a token through CpyDataManager and reading
 * the typed response. GetAndMergeAllTables combines those tables, and GenerateConfigurationString
 * serialises the result into L/T/H/R lines. SendConfigurationToCpyWithReplica must first get a
 * handle from requestReplica and then pass that handle to sendConfiguration. Both SOAP methods
 * share one static stopwatch and install CpyCertificateBehavior so the client uses
 * ValidateCpyCertificate to check the server certificate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using NLog;
using FENTATIA.Model.Configurations.Helpers;
using FENTATIA.Model.CpyWebApiService;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.CpyDataManager.Tokens.Response;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.ObjectModel.Management.CpyDataManager;

namespace FENTATIA.Model.Management.CpyDataManager
{
    /// <summary>CPy configuration helper class.</summary>
    public static class CpyConfigurationHelper
    {
        #region Constant definition

        /// <summary>The CPy local host ip</summary>
        public const string CpyLocalHostIp = "127.0.0.1";

        #endregion
        #region private constant members
        /// <summary>The maximum number of tries when connect to CPy</summary>
        private const int MAXTRIES = 1;

        #endregion

        #region private static readonly NLOG Members

        /// <summary>The stopwatch used to time the CPy requests</summary>
        private static Stopwatch _watch = new Stopwatch();

        /// <summary>The CPSXWEB NLog</summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion

        /// <summary>Generate the SXWEB list table based on the current configuration.</summary>
        /// <param name="currentConfigurationIndex">[optional] Index of the current configuration.</param>
        /// <returns>The sxweb list table.</returns>
        public static Dictionary<string, List<TableRowData>> GenerateSxwebListTable(int? currentConfigurationIndex)
        {
            // The result maps a table name to a list of columns. Each TableRowData is one column,
            // holding a header and its values, and row N is made of the Nth value of every column.
            Dictionary<string, List<TableRowData>> sxwebListTable = new Dictionary<string, List<TableRowData>>();

            // With no subprojects the dictionary stays empty, so no CPSxweb table reaches
            // GenerateConfigurationString. This table is built from local settings, not from a
            // CpyDataManager token.
            if (ConfigurationSettingsModel.Instance.SubProjectSettings.Any())
            {
                sxwebListTable.Add("CPSxweb", new List<TableRowData>());

                // The loop below writes to columns by position (0 = idsxweb ... 6 = guid). A
                // column added or moved here means changing every index in the loop to match.
                sxwebListTable["CPSxweb"].Add(new TableRowData() { TableHeader = "idsxweb", TableValue = new List<string>() });
                sxwebListTable["CPSxweb"].Add(new TableRowData() { TableHeader = "mac", TableValue = new List<string>() });
                sxwebListTable["CPSxweb"].Add(new TableRowData() { TableHeader = "name", TableValue = new List<string>() });
                sxwebListTable["CPSxweb"].Add(new TableRowData() { TableHeader = "ipaddress", TableValue = new List<string>() });
                sxwebListTable["CPSxweb"].Add(new TableRowData() { TableHeader = "port", TableValue = new List<string>() });
                sxwebListTable["CPSxweb"].Add(new TableRowData() { TableHeader = "domainname", TableValue = new List<string>() });
                sxwebListTable["CPSxweb"].Add(new TableRowData() { TableHeader = "guid", TableValue = new List<string>() });

                foreach (var subProject in ConfigurationSettingsModel.Instance.SubProjectSettings)
                {
                    // The LAN address is the default for both the ipaddress and the domainname
                    // decision below.
                    string ipAddress = subProject.LanIpAddress.Value;
                    string domainName = "";

                    // In Sbp2Web24 controller mode every subproject is written with the loopback
                    // address, whatever its LAN address is.
                    if (ConfigurationSettingsModel.Instance.MasterProjectSettings.IsSbp2Web24Controller.Value)
                    {
                        ipAddress = CpyLocalHostIp;
                    }

                    if (!IPAddress.TryParse(ipAddress, out var _))
                    {
                        domainName = ipAddress;
                    }

                    // Each subproject adds exactly one value to each of the seven columns, which
                    // keeps them the same length. GenerateConfigurationString relies on that
                    // length for its row count. Numbers use the invariant culture, so the text
                    // does not change with the machine locale.
                    sxwebListTable["CPSxweb"][0].TableValue.Add(subProject.Sh2WebId.Value.ToString(CultureInfo.InvariantCulture));
                    sxwebListTable["CPSxweb"][1].TableValue.Add(subProject.MacAddress.Value);
                    sxwebListTable["CPSxweb"][2].TableValue.Add(subProject.CurrentProjectName.Value.ToBase64String());
                    sxwebListTable["CPSxweb"][3].TableValue.Add(ipAddress);
                    // The port column is always the fixed value "443" and never comes from the
                    // subproject settings.
                    sxwebListTable["CPSxweb"][4].TableValue.Add(443.ToString(CultureInfo.InvariantCulture));
                    sxwebListTable["CPSxweb"][5].TableValue.Add(domainName);
                    sxwebListTable["CPSxweb"][6].TableValue.Add(subProject.Guid.Value);
                }
            }

            return sxwebListTable;
        }

        /// <summary>Generate the sensor table based on the current configuration.</summary>
        /// <param name="currentConfigurationIndex">[optional] Index of the current configuration.</param>
        /// <returns>The sensor table.</returns>
        public static Dictionary<string, List<TableRowData>> GenerateSensorTable(int? currentConfigurationIndex)
        {
            Dictionary<string, List<TableRowData>> sensorTable = new Dictionary<string, List<TableRowData>>();

            // The `as` cast gives null if ProcessToken returns null or a different response type.
            // In both cases the method returns an empty dictionary and no CPSensors table is
            // emitted.
            var sensorsListTokenResponse = CpyDataManager.Instance.ProcessToken(TokenFactory.GetSensorsListTokenRequest(currentConfigurationIndex)) as GetSensorsListTokenResponse;

            if (sensorsListTokenResponse != null)
            {
                // An empty sensor list also produces no table key, rather than a table with
                // headers and no rows.
                if (sensorsListTokenResponse.SensorList.Any())
                {
                    sensorTable.Add("CPSensors", new List<TableRowData>());

                    // The column order (0 = idsensor ... 8 = partnum) is the order of the header
                    // line, and the loop below fills the columns by these indexes.
                    sensorTable["CPSensors"].Add(new TableRowData() { TableHeader = "idsensor", TableValue = new List<string>() });
                    sensorTable["CPSensors"].Add(new TableRowData() { TableHeader = "idsxweb", TableValue = new List<string>() });
                    sensorTable["CPSensors"].Add(new TableRowData() { TableHeader = "idnetwork", TableValue = new List<string>() });
                    sensorTable["CPSensors"].Add(new TableRowData() { TableHeader = "name", TableValue = new List<string>() });
                    sensorTable["CPSensors"].Add(new TableRowData() { TableHeader = "lanenum", TableValue = new List<string>() });
                    sensorTable["CPSensors"].Add(new TableRowData() { TableHeader = "linenum", TableValue = new List<string>() });
                    sensorTable["CPSensors"].Add(new TableRowData() { TableHeader = "positionnum", TableValue = new List<string>() });
                    sensorTable["CPSensors"].Add(new TableRowData() { TableHeader = "sinaddr", TableValue = new List<string>() });
                    sensorTable["CPSensors"].Add(new TableRowData() { TableHeader = "partnum", TableValue = new List<string>() });

                    foreach (SensorObject sensor in sensorsListTokenResponse.SensorList)
                    {
                        // Each sensor adds one value to all nine columns. Numeric ids and
                        // positions are written with the invariant culture.
                        sensorTable["CPSensors"][0].TableValue.Add(sensor.IdSensor.ToString(CultureInfo.InvariantCulture));
                        sensorTable["CPSensors"][1].TableValue.Add(sensor.IdSxWeb.ToString(CultureInfo.InvariantCulture));
                        sensorTable["CPSensors"][2].TableValue.Add(sensor.IdNetwork.ToString(CultureInfo.InvariantCulture));
                        sensorTable["CPSensors"][3].TableValue.Add(sensor.Name.ToBase64String());
                        sensorTable["CPSensors"][4].TableValue.Add(sensor.LaneNumber.ToString(CultureInfo.InvariantCulture));
                        sensorTable["CPSensors"][5].TableValue.Add(sensor.LineNumber.ToString(CultureInfo.InvariantCulture));
                        sensorTable["CPSensors"][6].TableValue.Add(sensor.PositionNumber.ToString(CultureInfo.InvariantCulture));
                        // SinAddress and PartNumber are already strings and are added unchanged.
                        // Only the name goes through ToBase64String.
                        sensorTable["CPSensors"][7].TableValue.Add(sensor.SinAddress);
                        sensorTable["CPSensors"][8].TableValue.Add(sensor.PartNumber);
                    }
                }
            }

            return sensorTable;
        }

        /// <summary>Generate the display table based on the current configuration.</summary>
        /// <param name="currentConfigurationIndex">[optional] Index of the current configuration.</param>
        /// <returns>The display table.</returns>
        public static Dictionary<string, List<TableRowData>> GenerateDisplayTable(int? currentConfigurationIndex)
        {
            Dictionary<string, List<TableRowData>> displayTable = new Dictionary<string, List<TableRowData>>();

            // This uses the same token, cast and empty-result pattern as the sensor table. A null
            // or wrongly typed response leaves the dictionary empty.
            var getDisplaysListTokenResponse = CpyDataManager.Instance.ProcessToken(TokenFactory.GetDisplaysListTokenRequest(currentConfigurationIndex)) as GetDisplaysListTokenResponse;

            if (getDisplaysListTokenResponse != null)
            {
                if (getDisplaysListTokenResponse.DisplaysList.Any())
                {
                    displayTable.Add("CPDisplays", new List<TableRowData>());

                    // Fourteen columns, indexes 0 to 13, which the foreach below fills by
                    // position.
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "iddisplay", TableValue = new List<string>() });
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "idsxweb", TableValue = new List<string>() });
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "idnetwork", TableValue = new List<string>() });
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "name", TableValue = new List<string>() });
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "sinaddr", TableValue = new List<string>() });
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "lefticon", TableValue = new List<string>() });
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "righticon", TableValue = new List<string>() });
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "displayhwtype", TableValue = new List<string>() });
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "brightness", TableValue = new List<string>() });
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "partnum", TableValue = new List<string>() });
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "idtotem", TableValue = new List<string>() });
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "type", TableValue = new List<string>() });
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "cp2maxnum", TableValue = new List<string>() });
                    displayTable["CPDisplays"].Add(new TableRowData() { TableHeader = "idgroup", TableValue = new List<string>() });

                    foreach (DisplayObject display in getDisplaysListTokenResponse.DisplaysList)
                    {
                        displayTable["CPDisplays"][0].TableValue.Add(display.IdDisplay.ToString(CultureInfo.InvariantCulture));
                        displayTable["CPDisplays"][1].TableValue.Add(display.IdSxWeb.ToString(CultureInfo.InvariantCulture));
                        displayTable["CPDisplays"][2].TableValue.Add(display.IdNetwork.ToString(CultureInfo.InvariantCulture));
                        // Name is the only display field passed through ToBase64String.
                        // SinAddress, icons, brightness and part number are added as the response
                        // holds them.
                        displayTable["CPDisplays"][3].TableValue.Add(display.Name.ToBase64String());
                        displayTable["CPDisplays"][4].TableValue.Add(display.SinAddress);
                        displayTable["CPDisplays"][5].TableValue.Add(display.LeftIcon);
                        displayTable["CPDisplays"][6].TableValue.Add(display.RightIcon);
                        // DisplayType and Type are separate fields that go into separate columns,
                        // displayhwtype (7) and type (11).
                        displayTable["CPDisplays"][7].TableValue.Add(display.DisplayType.ToString(CultureInfo.InvariantCulture));
                        displayTable["CPDisplays"][8].TableValue.Add(display.BrightNess);
                        displayTable["CPDisplays"][9].TableValue.Add(display.PartNumber);
                        displayTable["CPDisplays"][10].TableValue.Add(display.IdTotem.ToString(CultureInfo.InvariantCulture));
                        displayTable["CPDisplays"][11].TableValue.Add(display.Type.ToString(CultureInfo.InvariantCulture));
                        displayTable["CPDisplays"][12].TableValue.Add(display.Cp2Maxnum.ToString(CultureInfo.InvariantCulture));
                        displayTable["CPDisplays"][13].TableValue.Add(display.IdGroup.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }

            return displayTable;
        }

        /// <summary>Generate the functions table based on the current configuration.</summary>
        /// <param name="currentConfigurationIndex">[optional] Index of the current configuration.</param>
        /// <returns>The functions table.</returns>
        public static Dictionary<string, List<TableRowData>> GenerateFunctionsTable(int? currentConfigurationIndex)
        {
            Dictionary<string, List<TableRowData>> functionsTable = new Dictionary<string, List<TableRowData>>();

            // The functions list follows the same pattern: a null response or an empty list means
            // no CPFunctions key in the result.
            var getFunctionsListTokenResponse = CpyDataManager.Instance.ProcessToken(TokenFactory.GetFunctionsListTokenRequest(currentConfigurationIndex)) as GetFunctionsListTokenResponse;

            if (getFunctionsListTokenResponse != null)
            {
                if (getFunctionsListTokenResponse.FunctionsList.Any())
                {
                    functionsTable.Add("CPFunctions", new List<TableRowData>());

                    // Seven columns, indexes 0 to 6. The idsxweb and idgroup columns carry each
                    // function's links to a controller and a group.
                    functionsTable["CPFunctions"].Add(new TableRowData() { TableHeader = "idfunction", TableValue = new List<string>() });
                    functionsTable["CPFunctions"].Add(new TableRowData() { TableHeader = "idsxweb", TableValue = new List<string>() });
                    functionsTable["CPFunctions"].Add(new TableRowData() { TableHeader = "idgroup", TableValue = new List<string>() });
                    functionsTable["CPFunctions"].Add(new TableRowData() { TableHeader = "name", TableValue = new List<string>() });
                    functionsTable["CPFunctions"].Add(new TableRowData() { TableHeader = "cmdtype", TableValue = new List<string>() });
                    functionsTable["CPFunctions"].Add(new TableRowData() { TableHeader = "cmdvalue", TableValue = new List<string>() });
                    functionsTable["CPFunctions"].Add(new TableRowData() { TableHeader = "partnum", TableValue = new List<string>() });

                    foreach (FunctionObject function in getFunctionsListTokenResponse.FunctionsList)
                    {
                        functionsTable["CPFunctions"][0].TableValue.Add(function.IdFunction.ToString(CultureInfo.InvariantCulture));
                        functionsTable["CPFunctions"][1].TableValue.Add(function.IdSxWeb.ToString(CultureInfo.InvariantCulture));
                        functionsTable["CPFunctions"][2].TableValue.Add(function.IdGroup.ToString(CultureInfo.InvariantCulture));
                        functionsTable["CPFunctions"][3].TableValue.Add(function.Name.ToBase64String());
                        // CommandType is added as a string as it stands, while CommandValue is
                        // formatted with the invariant culture.
                        functionsTable["CPFunctions"][4].TableValue.Add(function.CommandType);
                        functionsTable["CPFunctions"][5].TableValue.Add(function.CommandValue.ToString(CultureInfo.InvariantCulture));
                        functionsTable["CPFunctions"][6].TableValue.Add(function.PartNumber);
                    }
                }
            }

            return functionsTable;
        }

        /// <summary>Generate the groups table based on the current configuration.</summary>
        /// <param name="currentConfigurationIndex">[optional] Index of the current configuration.</param>
        /// <returns>The groups table.</returns>
        public static Dictionary<string, List<TableRowData>> GenerateGroupsTable(int? currentConfigurationIndex)
        {
            Dictionary<string, List<TableRowData>> groupsTable = new Dictionary<string, List<TableRowData>>();

            // The groups token takes the same optional configuration index as the other list
            // requests.
            var getGroupsListTokenResponse = CpyDataManager.Instance.ProcessToken(TokenFactory.GetGroupsListTokenRequest(currentConfigurationIndex)) as GetGroupsListTokenResponse;

            if (getGroupsListTokenResponse != null)
            {
                if (getGroupsListTokenResponse.GroupsList.Any())
                {
                    groupsTable.Add("CPGroups", new List<TableRowData>());

                    // Five columns, indexes 0 to 4. idparent and idzonecounter carry each group's
                    // reference to its parent group and to a zone counter.
                    groupsTable["CPGroups"].Add(new TableRowData() { TableHeader = "idgroup", TableValue = new List<string>() });
                    groupsTable["CPGroups"].Add(new TableRowData() { TableHeader = "name", TableValue = new List<string>() });
                    groupsTable["CPGroups"].Add(new TableRowData() { TableHeader = "idparent", TableValue = new List<string>() });
                    groupsTable["CPGroups"].Add(new TableRowData() { TableHeader = "idzonecounter", TableValue = new List<string>() });
                    groupsTable["CPGroups"].Add(new TableRowData() { TableHeader = "type", TableValue = new List<string>() });

                    // Rows are emitted in ascending ConfigurationIndex order, not response order.
                    // OrderBy is stable, so groups with the same index keep their response order,
                    // and the sort runs when the foreach below enumerates it.
                    var sortedGroups = getGroupsListTokenResponse.GroupsList.OrderBy(p => { return p.ConfigurationIndex; });

                    foreach (GroupObject group in sortedGroups)
                    {
                        groupsTable["CPGroups"][0].TableValue.Add(group.IdGroup.ToString(CultureInfo.InvariantCulture));
                        groupsTable["CPGroups"][1].TableValue.Add(group.Name.ToBase64String());
                        // IdParent and IdZoneCounter are written as invariant-culture numbers,
                        // like the group id.
                        groupsTable["CPGroups"][2].TableValue.Add(group.IdParent.ToString(CultureInfo.InvariantCulture));
                        groupsTable["CPGroups"][3].TableValue.Add(group.IdZoneCounter.ToString(CultureInfo.InvariantCulture));
                        groupsTable["CPGroups"][4].TableValue.Add(group.Type.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }

            return groupsTable;
        }

        /// <summary>Generate the bays table based on the current configuration.</summary>
        /// <param name="currentConfigurationIndex">[optional] Index of the current configuration.</param>
        /// <returns>The bays table.</returns>
        public static Dictionary<string, List<TableRowData>> GenerateBaysTable(int? currentConfigurationIndex)
        {
            Dictionary<string, List<TableRowData>> baysTable = new Dictionary<string, List<TableRowData>>();

            // Bays follow the same token pattern, and the key is added only when the bay list has
            // entries.
            var getBaysListTokenResponse = CpyDataManager.Instance.ProcessToken(TokenFactory.GetBaysListTokenRequest(currentConfigurationIndex)) as GetBaysListTokenResponse;

            if (getBaysListTokenResponse != null)
            {
                if (getBaysListTokenResponse.BaysList.Any())
                {
                    // The table name is written out exactly as this key is spelled, including the
                    // lower-case "b", because GenerateConfigurationString copies keys into its T
                    // lines.
                    baysTable.Add("CPbays", new List<TableRowData>());

                    baysTable["CPbays"].Add(new TableRowData() { TableHeader = "idbay", TableValue = new List<string>() });
                    baysTable["CPbays"].Add(new TableRowData() { TableHeader = "idsensor", TableValue = new List<string>() });
                    baysTable["CPbays"].Add(new TableRowData() { TableHeader = "name", TableValue = new List<string>() });
                    baysTable["CPbays"].Add(new TableRowData() { TableHeader = "idindicator", TableValue = new List<string>() });

                    foreach (BayObject bay in getBaysListTokenResponse.BaysList)
                    {
                        // Each bay row links the bay to a sensor (column 1) and an indicator
                        // (column 3), with its name in column 2.
                        baysTable["CPbays"][0].TableValue.Add(bay.IdBay.ToString(CultureInfo.InvariantCulture));
                        baysTable["CPbays"][1].TableValue.Add(bay.IdSensor.ToString(CultureInfo.InvariantCulture));
                        baysTable["CPbays"][2].TableValue.Add(bay.Name.ToBase64String());
                        baysTable["CPbays"][3].TableValue.Add(bay.IdIndicator.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }

            return baysTable;
        }

        /// <summary>Generate the group compositions table based on the current configuration.</summary>
        /// <param name="currentConfigurationIndex">[optional] Index of the current configuration.</param>
        /// <returns>The group compositions table.</returns>
        public static Dictionary<string, List<TableRowData>> GenerateGroupCompositionsTable(int? currentConfigurationIndex)
        {
            Dictionary<string, List<TableRowData>> groupCompositionsTable = new Dictionary<string, List<TableRowData>>();

            // Group compositions use the same pattern. Each entry links one group id to one bay
            // id.
            var getGroupCompositionsListTokenResponse = CpyDataManager.Instance.ProcessToken(TokenFactory.GetGroupCompositionsListTokenRequest(currentConfigurationIndex)) as GetGroupCompositionsListTokenResponse;

            if (getGroupCompositionsListTokenResponse != null)
            {
                if (getGroupCompositionsListTokenResponse.GroupCompositionsList.Any())
                {
                    groupCompositionsTable.Add("CPGroupsComposition", new List<TableRowData>());

                    // Only two columns: idgroup at index 0 and idbay at index 1.
                    groupCompositionsTable["CPGroupsComposition"].Add(new TableRowData() { TableHeader = "idgroup", TableValue = new List<string>() });
                    groupCompositionsTable["CPGroupsComposition"].Add(new TableRowData() { TableHeader = "idbay", TableValue = new List<string>() });

                    foreach (GroupCompositionObject groupComposition in getGroupCompositionsListTokenResponse.GroupCompositionsList)
                    {
                        // A group linked to several bays appears once per bay, each as its own
                        // row.
                        groupCompositionsTable["CPGroupsComposition"][0].TableValue.Add(groupComposition.IdGroup.ToString(CultureInfo.InvariantCulture));
                        groupCompositionsTable["CPGroupsComposition"][1].TableValue.Add(groupComposition.IdBay.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }

            return groupCompositionsTable;
        }

        /// <summary>Generate the known errors table based on the current configuration.</summary>
        /// <param name="currentConfigurationIndex">[optional] Index of the current configuration.</param>
        /// <returns>The known errors table.</returns>
        public static Dictionary<string, List<TableRowData>> GenerateKnownErrorsTable(int? currentConfigurationIndex)
        {
            Dictionary<string, List<TableRowData>> knownErrorsTable = new Dictionary<string, List<TableRowData>>();

            // The known-errors request takes no configuration index, so the same list is requested
            // whatever index the caller passes.
            var getKnownErrorsListTokenResponse = CpyDataManager.Instance.ProcessToken(TokenFactory.GetKnownErrorsListTokenRequest()) as GetKnownErrorsListTokenResponse;

            if (getKnownErrorsListTokenResponse != null)
            {
                if (getKnownErrorsListTokenResponse.KnownErrorsList.Any())
                {
                    knownErrorsTable.Add("CPKnownError", new List<TableRowData>());

                    // The headers after iderror are language codes, and each of those columns
                    // holds that language's text for the error.
                    knownErrorsTable["CPKnownError"].Add(new TableRowData() { TableHeader = "iderror", TableValue = new List<string>() });
                    knownErrorsTable["CPKnownError"].Add(new TableRowData() { TableHeader = "it", TableValue = new List<string>() });
                    knownErrorsTable["CPKnownError"].Add(new TableRowData() { TableHeader = "en", TableValue = new List<string>() });
                    knownErrorsTable["CPKnownError"].Add(new TableRowData() { TableHeader = "de", TableValue = new List<string>() });
                    knownErrorsTable["CPKnownError"].Add(new TableRowData() { TableHeader = "es", TableValue = new List<string>() });
                    knownErrorsTable["CPKnownError"].Add(new TableRowData() { TableHeader = "fr", TableValue = new List<string>() });
                    knownErrorsTable["CPKnownError"].Add(new TableRowData() { TableHeader = "zh_cn", TableValue = new List<string>() });
                    knownErrorsTable["CPKnownError"].Add(new TableRowData() { TableHeader = "zh_hk", TableValue = new List<string>() });

                    foreach (KnownErrorObject knownError in getKnownErrorsListTokenResponse.KnownErrorsList)
                    {
                        knownErrorsTable["CPKnownError"][0].TableValue.Add(knownError.IdError.ToString(CultureInfo.InvariantCulture));
                        // Every language text goes through ToBase64String, matching how names are
                        // written in the other tables.
                        knownErrorsTable["CPKnownError"][1].TableValue.Add(knownError.It.ToBase64String());
                        knownErrorsTable["CPKnownError"][2].TableValue.Add(knownError.En.ToBase64String());
                        knownErrorsTable["CPKnownError"][3].TableValue.Add(knownError.De.ToBase64String());
                        knownErrorsTable["CPKnownError"][4].TableValue.Add(knownError.Es.ToBase64String());
                        knownErrorsTable["CPKnownError"][5].TableValue.Add(knownError.Fr.ToBase64String());
                        knownErrorsTable["CPKnownError"][6].TableValue.Add(knownError.ZhCn.ToBase64String());
                        knownErrorsTable["CPKnownError"][7].TableValue.Add(knownError.ZhHk.ToBase64String());
                    }
                }
            }

            return knownErrorsTable;
        }

        /// <summary>Generate the totems table based on the current configuration.</summary>
        /// <param name="currentConfigurationIndex">[optional] Index of the current configuration.</param>
        /// <returns>The totems table.</returns>
        public static Dictionary<string, List<TableRowData>> GenerateTotemsTable(int? currentConfigurationIndex)
        {
            Dictionary<string, List<TableRowData>> totemsTable = new Dictionary<string, List<TableRowData>>();

            // Totems follow the same pattern, and the key is added only when the totem list has
            // entries.
            var getTotemsListTokenResponse = CpyDataManager.Instance.ProcessToken(TokenFactory.GetTotemsListTokenRequest(currentConfigurationIndex)) as GetTotemsListTokenResponse;

            if (getTotemsListTokenResponse != null)
            {
                if (getTotemsListTokenResponse.TotemsList.Any())
                {
                    totemsTable.Add("CPTotems", new List<TableRowData>());

                    totemsTable["CPTotems"].Add(new TableRowData() { TableHeader = "idtotem", TableValue = new List<string>() });
                    // The "Layout" header has a capital letter, and it is emitted exactly as
                    // written.
                    totemsTable["CPTotems"].Add(new TableRowData() { TableHeader = "Layout", TableValue = new List<string>() });
                    totemsTable["CPTotems"].Add(new TableRowData() { TableHeader = "name", TableValue = new List<string>() });

                    foreach (TotemObject totem in getTotemsListTokenResponse.TotemsList)
                    {
                        totemsTable["CPTotems"][0].TableValue.Add(totem.IdTotem.ToString(CultureInfo.InvariantCulture));
                        // Layout is formatted with the invariant culture, like the numeric ids.
                        totemsTable["CPTotems"][1].TableValue.Add(totem.Layout.ToString(CultureInfo.InvariantCulture));
                        totemsTable["CPTotems"][2].TableValue.Add(totem.Name.ToBase64String());
                    }
                }
            }

            return totemsTable;
        }

        /// <summary>Generate the zone counter table based on the current configuration.</summary>
        /// <param name="currentConfigurationIndex">[optional] Index of the current configuration.</param>
        /// <returns>The zone counter table.</returns>
        public static Dictionary<string, List<TableRowData>> GenerateZoneCounterTable(int? currentConfigurationIndex)
        {
            Dictionary<string, List<TableRowData>> zoneCounterTable = new Dictionary<string, List<TableRowData>>();

            // Zone counters use the same token pattern as the other configuration lists.
            var getZoneCountersListTokenResponse = CpyDataManager.Instance.ProcessToken(TokenFactory.GetZoneCountersListTokenRequest(currentConfigurationIndex)) as GetZoneCountersListTokenResponse;

            if (getZoneCountersListTokenResponse != null)
            {
                if (getZoneCountersListTokenResponse.ZoneCountersList.Any())
                {
                    zoneCounterTable.Add("CPZoneCounters", new List<TableRowData>());

                    // Five columns, indexes 0 to 4. The loop writes them by position, so the
                    // header order and the loop indexes must stay in step.
                    zoneCounterTable["CPZoneCounters"].Add(new TableRowData() { TableHeader = "idzonecounter", TableValue = new List<string>() });
                    zoneCounterTable["CPZoneCounters"].Add(new TableRowData() { TableHeader = "name", TableValue = new List<string>() });
                    zoneCounterTable["CPZoneCounters"].Add(new TableRowData() { TableHeader = "partnum", TableValue = new List<string>() });
                    zoneCounterTable["CPZoneCounters"].Add(new TableRowData() { TableHeader = "idsxweb", TableValue = new List<string>() });
                    zoneCounterTable["CPZoneCounters"].Add(new TableRowData() { TableHeader = "totalspaces", TableValue = new List<string>() });

                    foreach (ZoneCounterObject zoneCouner in getZoneCountersListTokenResponse.ZoneCountersList)
                    {
                        zoneCounterTable["CPZoneCounters"][0].TableValue.Add(zoneCouner.IdZoneCounter.ToString(CultureInfo.InvariantCulture));
                        zoneCounterTable["CPZoneCounters"][1].TableValue.Add(zoneCouner.Name.ToBase64String());
                        zoneCounterTable["CPZoneCounters"][2].TableValue.Add(zoneCouner.PartNumber);
                        zoneCounterTable["CPZoneCounters"][3].TableValue.Add(zoneCouner.IdSxWeb.ToString(CultureInfo.InvariantCulture));
                        // TotalSpaces is written as an invariant-culture number in the last
                        // column.
                        zoneCounterTable["CPZoneCounters"][4].TableValue.Add(zoneCouner.TotalSpaces.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }

            return zoneCounterTable;
        }

        /// <summary>Gets and merge all tables.</summary>
        /// <param name="currentConfigurationIndex">Index of the current configuration.</param>
        /// <returns>The and merge all tables.</returns>
        public static Dictionary<string, List<TableRowData>> GetAndMergeAllTables(int? currentConfigurationIndex)
        {
            // The merged dictionary holds every non-empty table from the ten generators, and each
            // generator sends its own token request in turn.
            Dictionary<string, List<TableRowData>> allTables = new Dictionary<string, List<TableRowData>>();

            // Each generator returns zero or one table, so each merge loop adds at most one key.
            var sxwebListTable = GenerateSxwebListTable(currentConfigurationIndex);
            foreach (var table in sxwebListTable)
            {
                // Dictionary.Add throws on a duplicate key. Merging works only because every
                // generator uses a different table name.
                allTables.Add(table.Key, table.Value);
            }

            // Sensors are requested right after the locally built sxweb table, and the remaining
            // tables follow in the order written here.
            var sensorTable = GenerateSensorTable(currentConfigurationIndex);
            foreach (var table in sensorTable)
            {
                allTables.Add(table.Key, table.Value);
            }

            var displaysTable = GenerateDisplayTable(currentConfigurationIndex);
            foreach (var table in displaysTable)
            {
                allTables.Add(table.Key, table.Value);
            }

            var functionsTable = GenerateFunctionsTable(currentConfigurationIndex);
            foreach (var table in functionsTable)
            {
                allTables.Add(table.Key, table.Value);
            }

            var groupsTable = GenerateGroupsTable(currentConfigurationIndex);
            foreach (var table in groupsTable)
            {
                allTables.Add(table.Key, table.Value);
            }

            var baysTable = GenerateBaysTable(currentConfigurationIndex);
            foreach (var table in baysTable)
            {
                allTables.Add(table.Key, table.Value);
            }

            var groupCompositionsTable = GenerateGroupCompositionsTable(currentConfigurationIndex);
            foreach (var table in groupCompositionsTable)
            {
                allTables.Add(table.Key, table.Value);
            }

            // The configuration index is passed here too, but the known-errors request does not
            // use it.
            var knownErrorsTable = GenerateKnownErrorsTable(currentConfigurationIndex);
            foreach (var table in knownErrorsTable)
            {
                allTables.Add(table.Key, table.Value);
            }

            var totemsTable = GenerateTotemsTable(currentConfigurationIndex);
            foreach (var table in totemsTable)
            {
                allTables.Add(table.Key, table.Value);
            }

            var zoneCounterTable = GenerateZoneCounterTable(currentConfigurationIndex);
            foreach (var table in zoneCounterTable)
            {
                allTables.Add(table.Key, table.Value);
            }

            // The result may be empty if there are no subprojects and every token response is null
            // or empty.
            return allTables;
        }

        /// <summary>Gets the current guid of the cpy - Check also if cpy seams online.</summary>
        /// <returns>The cpy current guid.</returns>
        public static string GetCpyCurrentGuid()
        {

            string cpyMasterAddress = string.Format("https://{0}/CP3Service/private/service.php", ConfigurationSettingsModel.Instance.MasterProjectSettings.WanIpAddress.Value);
            // The client reads its binding from the endpoint configuration named "SxWebCpySOAP",
            // and the next line replaces its address.
            serviceClient cpyService = new serviceClient("SxWebCpySOAP");

            // The address must be set before the first call, because it overrides whatever address
            // that configuration holds.
            cpyService.Endpoint.Address = new EndpointAddress(cpyMasterAddress);
            // .NET's WCF client does not consult ServicePointManager: the check is handed to it.
            cpyService.Endpoint.EndpointBehaviors.Add(new CpyCertificateBehavior());

            // The returned text stays empty unless requestCpyInfo runs and fills it.
            string response = string.Empty;
            int cpyRet = 0;
            int tries = 0;
            long requestHandler = 0;
            string dummyResponse;

            // With MAXTRIES at 1, each of these loops makes a single attempt whatever cpyRet
            // holds.
            do
            {
                try
                {
                    _watch.Restart();

                    // requestReplica returns a status code, 0 on success, and outputs a request
                    // handle that appears in the timing messages.
                    cpyRet = cpyService.requestReplica("sxwebtool", out dummyResponse, out requestHandler);

                    _watch.Stop();
                    // Debug.WriteLine is compiled only into debug builds, so the stopwatch timings
                    // are never seen in release builds.
                    Debug.WriteLine("Request replica (" + requestHandler + ") took :" + _watch.Elapsed.ToString());
                }
                catch (Exception)
                {
                }
                tries++;
            } while ((cpyRet) != 0 && tries < MAXTRIES);

            // The info request is sent only when cpyRet is 0 after the replica loop.
            if (cpyRet == 0)
            {
                cpyRet = 1;
                tries = 0;
                do
                {
                    try
                    {
                        _watch.Restart();

                        // The info text arrives through the second out parameter. Its return value
                        // is not kept.
                        cpyService.requestCpyInfo("sxwebtool", out dummyResponse, out response);

                        _watch.Stop();
                        Debug.WriteLine("Request info (" + requestHandler + ") took :" + _watch.Elapsed.ToString());
                    }
                    catch (Exception)
                    {
                    }
                    tries++;
                } while ((cpyRet) != 0 && tries < MAXTRIES);
            }

            // The caller gets the raw info text from requestCpyInfo, or an empty string.
            return response;
        }

        /// <summary>Sends the configuration to the CPy after requesting a replica</summary>
        /// <returns>The CPy result code, 0 on success</returns>
        public static int SendConfigurationToCpyWithReplica(string configurationString)
        {

            // The address is built the same way as in GetCpyCurrentGuid, from the master project's
            // WAN address.
            string cpyMasterAddress = string.Format("https://{0}/CP3Service/private/service.php", ConfigurationSettingsModel.Instance.MasterProjectSettings.WanIpAddress.Value);
            serviceClient cpyService = new serviceClient("SxWebCpySOAP");

            cpyService.Endpoint.Address = new EndpointAddress(cpyMasterAddress);
            // .NET's WCF client does not consult ServicePointManager: the check is handed to it.
            cpyService.Endpoint.EndpointBehaviors.Add(new CpyCertificateBehavior());
            // The ten-minute send timeout is set on the binding before any call, so it applies to
            // the replica request as well as the configuration upload.
            cpyService.Endpoint.Binding.SendTimeout = new TimeSpan(0, 10, 0);

            int cpyRet = 0;
            int tries = 0;
            long requestHandler = 0;
            string dummyResponse;

            do
            {
                try
                {
                    _watch.Restart();

                    // The handle returned here is what sendConfiguration uses below, so the
                    // replica request must come first.
                    cpyRet = cpyService.requestReplica("sxwebtool", out dummyResponse, out requestHandler);

                    _watch.Stop();
                    Debug.WriteLine("Request replica (" + requestHandler + ") took :" + _watch.Elapsed.ToString());
                }
                catch (Exception)
                {
                    // An exception counts as a failure code of 1. That ends the attempt and skips
                    // the upload, and 1 is returned.
                    cpyRet = 1;
                }
                tries++;
            } while ((cpyRet) != 0 && tries < MAXTRIES);

            // The configuration is uploaded only when the replica request returned 0.
            if (cpyRet == 0)
            {

                // cpyRet is preset to 1, so if sendConfiguration throws, the method still returns
                // 1 rather than the 0 left over from the replica step.
                cpyRet = 1;
                tries = 0;
                do
                {
                    try
                    {
                        _watch.Restart();

                        // The requestHandler from requestReplica ties this upload to that replica.
                        // configurationString is normally the compressed text from
                        // GenerateConfigurationString.
                        cpyRet = cpyService.sendConfiguration(requestHandler, "sxwebtool", configurationString, out dummyResponse);

                        _watch.Stop();
                        Debug.WriteLine("Send Configuration (" + requestHandler + ") took :" + _watch.Elapsed.ToString());
                    }
                    catch (Exception)
                    {
                    }
                    tries++;
                } while ((cpyRet) != 0 && tries < MAXTRIES);
            }
            // The result is 0 only if both requests returned 0. Otherwise it is the failing call's
            // code, or 1 after an exception.
            return cpyRet;
        }

        /// <summary>Generate the configuration string using all the available table from the selected configuration</summary>
        /// <returns>The configuration string</returns>
        public static string GenerateConfigurationString(bool resetCpyDatabase)
        {
            // By default the index is null, and every table request is made without an index.
            int? currentConfigurationIndex = null;

            if (ConfigurationSettingsModel.Instance.MasterProjectSettings.IsSbp2Web24Controller.Value)
            {
                // We are working on the cpLocalHost not on a real Cpy. At this moment we need to update just the current configuration.
                currentConfigurationIndex = ConfigurationSettingsModel.Instance.CurrentSubProjectSettings.Index.Value;
            }

            // This call sends one token request for each table through CpyDataManager, so it is
            // the slow step of building the string.
            var allTables = GetAndMergeAllTables(currentConfigurationIndex);

            StringBuilder sb = new StringBuilder();

            // The first line starts as "L|". The count, master guid and reset flag are inserted
            // after those two characters once all tables are written.
            sb.AppendLine("L|");

            // linesCount counts the T, H and R lines of all tables but not the L line. rowsCount
            // is worked out again for each table.
            int linesCount = 0;
            int rowsCount = 0;
            foreach (var table in allTables)
            {
                // Each table begins with a T line carrying its dictionary key as the table name.
                sb.AppendLine(String.Format("T|{0}", table.Key));
                linesCount++;
                // The H line is started without a line break, and each header is appended after a
                // "|" separator.
                sb.Append("H");
                linesCount++;
                foreach (var item in table.Value)
                {
                    sb.Append("|" + item.TableHeader);
                    // All columns in a table have the same length, so the count of the last column
                    // seen is the table's row count.
                    rowsCount = item.TableValue.Count();
                }

                for (int rows = 0; rows < rowsCount; rows++)
                {
                    // Each row first ends the line before it, whether that is the H line or the
                    // previous R line, and then starts a new line with "R".
                    sb.AppendLine();
                    sb.Append("R");
                    linesCount++;
                    foreach (var item in table.Value)
                    {
                        // This guard skips any column shorter than the row index, so that row gets
                        // fewer fields instead of throwing.
                        if (rows < item.TableValue.Count())
                        {
                            sb.Append("|" + item.TableValue.ElementAt(rows));
                        }
                    }
                }

                // This ends the last R line, or the H line when the table has no rows, so the next
                // T line starts on a new line.
                sb.AppendLine();
            }

            // Index 2 falls just after "L|" and before its line break. For example, tables with 3
            // rows and 1 row give (1+1+3)+(1+1+1) = 8, so a reset produces "L|8|<master guid>|1".
            sb.Insert(2, (linesCount.ToString() + "|" + ConfigurationSettingsModel.Instance.MasterProjectSettings.Guid.Value + "|" + (resetCpyDatabase ? 1 : 0)).ToString());

            var configurationString = sb.ToString();

            // The caller receives the compressed form from ConfigurationFileHelper.CompressString,
            // never the plain text built above.
            var compressedConfigurationString = ConfigurationFileHelper.CompressString(configurationString);

            return compressedConfigurationString;
        }

        /// <summary>Accepts valid certificates, and the device certificate of the configured CPy host only.</summary>
        private static bool ValidateCpyCertificate(System.Net.Http.HttpRequestMessage request, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // A certificate with no policy errors is accepted for any host.
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }

            return request != null && string.Equals(request.RequestUri.Authority, ConfigurationSettingsModel.Instance.MasterProjectSettings.WanIpAddress.Value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Hands <see cref="ValidateCpyCertificate"/> to the HTTP handler of the WCF client.</summary>
        private sealed class CpyCertificateBehavior : System.ServiceModel.Description.IEndpointBehavior
        {
            /// <summary>
            /// WCF calls this while it builds the channel. The Func added here lets the HTTP
            /// transport change the HttpClientHandler it creates.
            /// </summary>
            public void AddBindingParameters(System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
            {
                // The lambda sets the validation callback on the handler it is given and returns
                // that same handler, so the transport's other handler settings are kept.
                bindingParameters.Add(new Func<System.Net.Http.HttpClientHandler, System.Net.Http.HttpMessageHandler>(handler =>
                {
                    handler.ServerCertificateCustomValidationCallback = ValidateCpyCertificate;
                    return handler;
                }));
            }

            /// <summary>
            /// Nothing else is needed on the client runtime, because the certificate check is
            /// installed entirely through the binding parameters.
            /// </summary>
            public void ApplyClientBehavior(System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.ClientRuntime clientRuntime) { }

            public void ApplyDispatchBehavior(System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.EndpointDispatcher endpointDispatcher) { }

            public void Validate(System.ServiceModel.Description.ServiceEndpoint endpoint) { }
        }

    }
}
