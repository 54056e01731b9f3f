/*
 * Loads Modbus instrument drivers written as XML, turns each driver configuration into an
 * Instrument with its connection settings, groups and variables, and answers token requests about
 * the loaded set. Every request enters through OnProcessToken, which picks one handler by token
 * type. Imports first validate the XML against a schema read from another assembly, then
 * deserialize it with ReadDriver, build instruments in CreateInstrumentListFromDriver and merge
 * them through AddModuleListFromDriver, which keeps one version per driver id. All handlers share
 * the two HashSet fields, and OnReset empties both. Custom driver XML is also saved to, and
 * deleted from, a Drivers folder beside the running process.
 */
namespace FENTATIA.Model.Management.Import.ModBus.Instruments
{
    #region

    using Configurations;
    using Connection;
    using Drivers;
    using Events;
    using Extensions;
    using Management.Common.Events.Import.Devices.ModBus;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Tokens.Request;
    using Tokens.Response;
    using FENTATIA.DataAccess;
    using FENTATIA.Events;
    using FENTATIA.Extensions;
    using FENTATIA.Remote;
    using FENTATIA.Model.Management.Import.ModBus.Instruments.V5.Drivers;
    using ConnectionEnum = FENTATIA.Model.ModbusDrivers.ConnectionEnum;
    using def_configuration = Drivers.def_configuration;
    using def_gruppo = Drivers.def_gruppo;

    #endregion

    /// <summary>
    /// Class DriverDctManager
    /// </summary>
    /// <seealso cref="Manager" />
    public class DriverDctManager : Manager
    {
        #region Fields

        /// <summary>
        /// The instrument list
        /// </summary>
        private readonly HashSet<Instrument> _instrumentList;

        /// <summary>
        /// The imported driver list
        /// </summary>
        private readonly HashSet<string> _importedDriverList;

        #endregion

        #region Read-only fields

        /// <summary>
        /// The name directory custom drivers
        /// </summary>
        private const string _nameDirectoryCustomDrivers = "Drivers";

        #endregion

        #region Instances

        /// <summary>
        /// Gets or sets the instance.
        /// </summary>
        public static DriverDctManager Instance { get; private set; }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the configuration model.
        /// </summary>
        private static ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;

        /// <summary>
        /// Gets the event service.
        /// </summary>
        private static IEventService EventSrv => FactoryEventService.GetEventService();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="DriverDctManager"/> class.
        /// </summary>
        static DriverDctManager()
        {
            // The type initializer runs once, so this creates the shared instance that callers
            // reach through Instance. The constructor stays public, so further instances can still
            // be made, each with its own empty sets.
            if (Instance == null)
            {
                Instance = new DriverDctManager();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverDctManager" /> class.
        /// </summary>
        public DriverDctManager()
        {
            // Both sets start empty and are filled only by the import handlers, so every query
            // finds nothing until an import request has been processed.
            this._instrumentList = new HashSet<Instrument>();
            this._importedDriverList = new HashSet<string>();
            // The folder is created up front so that later custom driver writes and folder
            // listings find it. Directory.CreateDirectory also creates any missing parent folders.
            string appDataFolder = GetDriversPath();
            if (!Directory.Exists(appDataFolder))
            {
                Directory.CreateDirectory(appDataFolder);
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Method that handles the processing for the object .
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns>Response token for resource .</returns>
        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            // Each branch tests the concrete request type and then casts to it. The first match
            // wins, and a token of any other type gets a null response rather than an error
            // response.
            if (token is ImportDefaultInstrumentsRequest)
            {
                return this.OnProcessImportDefaultInstrumentsRequest((ImportDefaultInstrumentsRequest)token);
            }

            if (token is ImportCustomInstrumentsRequest)
            {
                return this.OnProcessImportCustomInstrumentsRequest((ImportCustomInstrumentsRequest)token);
            }

            if (token is GetInstrumentsRequest)
            {
                return this.OnProcessGetInstrumentsRequest((GetInstrumentsRequest)token);
            }

            if (token is GetTcpIpInstrumentsRequest)
            {
                return this.OnProcessGetTcpIpInstrumentsRequest((GetTcpIpInstrumentsRequest)token);
            }

            if (token is GetSerialInstrumentsRequest)
            {
                return this.OnProcessGetSerialInstrumentsRequest((GetSerialInstrumentsRequest)token);
            }

            if (token is IsInstrumentRequest)
            {
                return this.OnProcessIsInstrumentRequest((IsInstrumentRequest)token);
            }

            if (token is IsTcpInstrumentRequest)
            {
                return this.OnProcessIsTcpInstrumentRequest((IsTcpInstrumentRequest)token);
            }

            if (token is IsRtuInstrumentRequest)
            {
                return this.OnProcessIsRtuInstrumentRequest((IsRtuInstrumentRequest)token);
            }

            if (token is GetInstrumentRequest)
            {
                return this.OnProcessGetInstrumentRequest((GetInstrumentRequest)token);
            }

            if (token is GetVariablesRequest)
            {
                return this.OnProcessGetVariablesRequest((GetVariablesRequest)token);
            }

            if (token is GetUsedCustomDriversRequest)
            {
                return this.OnProcessGetUsedDriversRequest((GetUsedCustomDriversRequest)token);
            }

            if (token is DeleteInstrumentRequest)
            {
                return this.OnProcessDeleteInstrumentRequest((DeleteInstrumentRequest)token);
            }

            return null;
        }

        /// <summary>
        /// Called when [process get variables request].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>TokenResponse.</returns>
        private TokenResponse OnProcessGetVariablesRequest(GetVariablesRequest request)
        {
            // A null request gives a null response. A request with a missing field gets a response
            // whose variable list is null, and each guard below is one such missing-field case.
            if (request == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(request.IdDriver))
            {
                return new GetVariablesResponse(request, null);
            }

            if (!request.IdConfiguration.HasValue)
            {
                return new GetVariablesResponse(request, null);
            }

            if (string.IsNullOrEmpty(request.DriverVersion))
            {
                return new GetVariablesResponse(request, null);
            }

            // Instruments are matched on driver id and configuration id, and DriverVersion only
            // has to be present. SingleOrDefault throws if two loaded instruments match.
            // AddModuleListFromDriver keeps only one version per driver id, so a clash can only
            // come from repeated configuration ids inside one driver.
            Instrument instrument = this._instrumentList.SingleOrDefault(i => i.IdDriver.Equals(request.IdDriver) && i.IdConfiguration == request.IdConfiguration);
            if (instrument == null)
            {
                return new GetVariablesResponse(request, null);
            }

            // Group ids come from idDrvGroup in the driver XML. An unknown group id gets the same
            // null-list response as an unknown instrument.
            Group group = instrument.ListGroups.SingleOrDefault(g => g.Id == request.IdGroup);
            if (group == null)
            {
                return new GetVariablesResponse(request, null);
            }

            return new GetVariablesResponse(request, group.ListVariables);
        }

        /// <summary>
        /// Called when [process get Rtu instruments request].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>TokenResponse.</returns>
        private TokenResponse OnProcessIsRtuInstrumentRequest(IsRtuInstrumentRequest request)
        {
            if (request == null)
            {
                return null;
            }

            // A part number takes priority: when it is given, the instrument is found by Name and
            // the driver fields are ignored. Otherwise IdDriver, IdConfiguration and DriverVersion
            // must all be set before any lookup happens.
            Instrument instrumentRequest = null;
            if (string.IsNullOrEmpty(request.PartNumber))
            {
                if (!string.IsNullOrEmpty(request.IdDriver))
                {
                    if (request.IdConfiguration.HasValue && !string.IsNullOrEmpty(request.DriverVersion))
                    {
                        instrumentRequest = this._instrumentList.SingleOrDefault(i => i.IdDriver.Equals(request.IdDriver) && i.IdConfiguration == request.IdConfiguration);
                    }
                }
            }
            else
            {
                // SingleOrDefault throws when two loaded instruments share this Name.
                instrumentRequest = this._instrumentList.SingleOrDefault(i => i.Name.Equals(request.PartNumber));
            }

            if (instrumentRequest != null)
            {
                // The result is true only when the instrument exists and is serial. An unknown
                // instrument and a TCP one both give false, so this response cannot tell them
                // apart.
                return new IsRtuInstrumentResponse(request, instrumentRequest.ConnectionType == GeneralEnum.ConnectionType.Rtu);
            }

            return new IsRtuInstrumentResponse(request, false);
        }

        /// <summary>
        /// Called when [process get Tcp instruments request].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>TokenResponse.</returns>
        private TokenResponse OnProcessIsTcpInstrumentRequest(IsTcpInstrumentRequest request)
        {
            if (request == null)
            {
                return null;
            }

            // Same lookup rules as the serial check: part number first, otherwise all three driver
            // fields are required.
            Instrument instrumentRequest = null;
            if (string.IsNullOrEmpty(request.PartNumber))
            {
                if (!string.IsNullOrEmpty(request.IdDriver))
                {
                    if (request.IdConfiguration.HasValue && !string.IsNullOrEmpty(request.DriverVersion))
                    {
                        instrumentRequest = this._instrumentList.SingleOrDefault(i => i.IdDriver.Equals(request.IdDriver) && i.IdConfiguration == request.IdConfiguration);
                    }
                }
            }
            else
            {
                instrumentRequest = this._instrumentList.SingleOrDefault(i => i.Name.Equals(request.PartNumber));
            }

            if (instrumentRequest != null)
            {
                // The result is true only for a found TCP/IP instrument. Not found and serial both
                // give false.
                return new IsTcpInstrumentResponse(request, instrumentRequest.ConnectionType == GeneralEnum.ConnectionType.TcpIp);
            }

            return new IsTcpInstrumentResponse(request, false);
        }

        /// <summary>
        /// Called when [process get instrument].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>TokenResponse.</returns>
        private TokenResponse OnProcessGetInstrumentRequest(GetInstrumentRequest request)
        {
            if (request == null)
            {
                return null;
            }

            // Same lookup rules as the Is...Instrument handlers. When nothing matches, the
            // response carries a null instrument rather than an error.
            Instrument instrumentRequest = null;
            if (string.IsNullOrEmpty(request.PartNumber))
            {
                if (!string.IsNullOrEmpty(request.IdDriver))
                {
                    if (request.IdConfiguration.HasValue && !string.IsNullOrEmpty(request.DriverVersion))
                    {
                        instrumentRequest = this._instrumentList.SingleOrDefault(i => i.IdDriver.Equals(request.IdDriver) && i.IdConfiguration == request.IdConfiguration);
                    }
                }
            }
            else
            {
                instrumentRequest = this._instrumentList.SingleOrDefault(i => i.Name.Equals(request.PartNumber));
            }

            return new GetInstrumentResponse(request, instrumentRequest);
        }

        /// <summary>
        /// Called when [process is instrument].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>TokenResponse.</returns>
        private TokenResponse OnProcessIsInstrumentRequest(IsInstrumentRequest request)
        {
            if (request == null)
            {
                return null;
            }

            // Uses Any instead of SingleOrDefault, so duplicate matches count as present here,
            // while the other lookups would throw on them.
            bool hasValue = false;
            if (string.IsNullOrEmpty(request.PartNumber))
            {
                if (!string.IsNullOrEmpty(request.IdDriver))
                {
                    if (request.IdConfiguration.HasValue && !string.IsNullOrEmpty(request.DriverVersion))
                    {
                        hasValue = this._instrumentList.Any(i => i.IdDriver.Equals(request.IdDriver) && i.IdConfiguration == request.IdConfiguration);
                    }
                }
            }
            else
            {
                hasValue = this._instrumentList.Any(i => i.Name.Equals(request.PartNumber));
            }

            return new IsInstrumentResponse(request, hasValue);
        }

        /// <summary>
        /// Called when [process get serial instruments request].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>TokenResponse.</returns>
        private TokenResponse OnProcessGetSerialInstrumentsRequest(TokenRequest request)
        {
            if (request == null)
            {
                return null;
            }

            // Serial instruments are those whose driver protocol value mapped to Rtu in
            // CreateInstrumentListFromDriver. The filter builds a new list on every call.
            List<Instrument> instruments = this._instrumentList.Where(i => i.ConnectionType == GeneralEnum.ConnectionType.Rtu).ToList();

            return new GetSerialInstrumentsResponse(request, instruments);
        }

        /// <summary>
        /// Called when [process get Tcp ip instruments request].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>TokenResponse.</returns>
        private TokenResponse OnProcessGetTcpIpInstrumentsRequest(TokenRequest request)
        {
            if (request == null)
            {
                return null;
            }

            // TCP/IP instruments are those whose driver protocol value was 35 when they were
            // built.
            List<Instrument> instruments = this._instrumentList.Where(i => i.ConnectionType == GeneralEnum.ConnectionType.TcpIp).ToList();

            return new GetTcpIpInstrumentsResponse(request, instruments);
        }

        /// <summary>
        /// Called when [process get instruments request].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>TokenResponse.</returns>
        private TokenResponse OnProcessGetInstrumentsRequest(TokenRequest request)
        {
            if (request == null)
            {
                return null;
            }

            // The list is a new List holding the set's elements, so the caller can add or remove
            // entries without touching the manager's set. The Instrument objects themselves are
            // the same ones.
            List<Instrument> instruments = new List<Instrument>(this._instrumentList);

            return new GetInstrumentsResponse(request, instruments);
        }

        /// <summary>
        /// Called when [process import XML String drivers request].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>TokenResponse.</returns>
        private TokenResponse OnProcessImportDefaultInstrumentsRequest(TokenRequest request)
        {
            if (request == null)
            {
                return null;
            }

            // Errors are keyed by resource name so the response shows which embedded drivers
            // failed and why. Loading moves on to the next driver after each failure.
            Dictionary<string, string> dicErrors = new Dictionary<string, string>();
            List<string> xmlListDrivers = GetXmlListDefaultDrivers();
            foreach (string resourceName in xmlListDrivers)
            {
                // Names come from GetXmlListDefaultDrivers, so each one is an embedded resource
                // name of this assembly.
                string driverContent = XmlDefaultDriverContent(resourceName);

                string exceptionString;
                string errorString;
                // Schema validation runs before deserialization, so ReadDriver only sees XML that
                // passed driver_schema.xsd. The log gets the technical exception text and the
                // response gets the localized message.
                if (!IsValid(driverContent, out exceptionString, out errorString))
                {
                    dicErrors.Add(resourceName, errorString);
                    _logger.AddWarn(resourceName + ": " + exceptionString, "Model", "DriverDctManager");
                    continue; //manda un errore
                }

                // Duplicates are found by exact text equality with the XML kept on any loaded
                // instrument. The same driver with different whitespace passes this check and is
                // then handled by the version rule in AddModuleListFromDriver.
                if (_instrumentList.Any(i => i.Driver.Equals(driverContent)))
                {
                    errorString = string.Format(FENTATIA.Model.Common.LogsLabels.DriverDctManagerDriverAlreadyExist.Localize(), resourceName);
                    dicErrors.Add(resourceName, errorString);
                    _logger.AddWarn(errorString, "Model", "DriverDctManager");
                    continue;
                }

                def_driver driverSchema = ReadDriver(driverContent);

                // A null list means an exception was thrown while building instruments, for
                // example from a non-numeric baud rate, and the whole driver is skipped.
                IList<Instrument> instrumentListFromDriver = CreateInstrumentListFromDriver(driverSchema, driverContent);

                if (instrumentListFromDriver == null)
                {
                    errorString = string.Format(FENTATIA.Model.Common.LogsLabels.DriverDctManagerNotParsed.Localize(), resourceName);
                    dicErrors.Add(resourceName, errorString);
                    _logger.AddWarn(errorString, "Model", "DriverDctManager");
                    continue;
                }

                // The default import passes no error dictionary, so a version conflict is only
                // logged, never reported in the response. The returned flag is not used here.
                AddModuleListFromDriver(driverSchema, instrumentListFromDriver);

            }

            return new ImportDefaultInstrumentsResponse(request, dicErrors);
        }

        /// <summary>
        /// Called when [process import XML drivers request].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>TokenResponse.</returns>
        private TokenResponse OnProcessImportCustomInstrumentsRequest(ImportCustomInstrumentsRequest request)
        {
            if (request == null)
            {
                return null;
            }

            // Each key is the resource name or, for version conflicts, the driver name. The paired
            // error type tells the caller which kind of failure occurred.
            Dictionary<string, ImportErrorValue> dicErrors = new Dictionary<string, ImportErrorValue>();
            List<string> importCustomInstrumentsPath = new List<string>();
            // A file-system load not started by the user reads the list from the Drivers folder
            // and ignores the request's own list. Every other combination of flags takes the list
            // from the request.
            List<string> xmlListDrivers = request.IsFromFileSystem && !request.IsFromUser ? GetXmlListCustomDrivers() : request.XmlListDrivers;
            foreach (string resourceName in xmlListDrivers)
            {
                string driverContent = string.Empty;
                // The flags decide what each entry is. File-system requests treat it as a file
                // path, and a request with neither flag treats it as the XML text itself. A user
                // request not from the file system leaves the content empty, so validation rejects
                // it.
                if (request.IsFromFileSystem && !request.IsFromUser)
                {
                    driverContent = XmlCustomDriverContent(resourceName);
                }
                else if (request.IsFromFileSystem && request.IsFromUser)
                {
                    driverContent = XmlCustomDriverContent(resourceName);
                }
                else if (!request.IsFromFileSystem && !request.IsFromUser)
                {
                    driverContent = resourceName;
                }

                string exceptionString;
                string errorString;
                if (!IsValid(driverContent, out exceptionString, out errorString))
                {
                    // INVALID_XML covers both text that cannot be parsed and XML that breaks the
                    // schema.
                    dicErrors.Add(resourceName, new ImportErrorValue { Text = errorString, Type = ImportErrorType.INVALID_XML });
                    _logger.AddWarn(resourceName + ": " + exceptionString, "Model", "DriverDctManager");
                    continue; //manda un errore
                }

                // An exact copy of an already loaded driver is reported as ALREADY_EXISTS and only
                // traced, not logged as a warning as in the default import.
                if (this._instrumentList.Any(i => i.Driver.Equals(driverContent)))
                {
                    errorString = string.Format(FENTATIA.Model.Common.LogsLabels.DriverDctManagerDriverAlreadyExist.Localize(), resourceName);
                    _logger.AddTrace(errorString, "Model", "DriverDctManager");
                    dicErrors.Add(resourceName, new ImportErrorValue { Text = errorString, Type = ImportErrorType.ALREADY_EXISTS });
                    continue;
                }

                def_driver driverSchema = ReadDriver(driverContent);

                IList<Instrument> instrumentListFromDriver = CreateInstrumentListFromDriver(driverSchema, driverContent);

                if (instrumentListFromDriver == null)
                {
                    errorString = string.Format(FENTATIA.Model.Common.LogsLabels.DriverDctManagerNotParsed.Localize(), resourceName);
                    dicErrors.Add(resourceName, new ImportErrorValue { Text = errorString, Type = ImportErrorType.MODULE_NOT_FOUND });
                    _logger.AddWarn(errorString, "Model", "DriverDctManager");
                    continue;
                }

                // On a version conflict AddModuleListFromDriver writes its own OLD_VERSION entry,
                // keyed by driver name. No other error is added here, and the driver is neither
                // recorded nor saved.
                if (!AddModuleListFromDriver(driverSchema, instrumentListFromDriver, dicErrors))
                {
                    continue;
                }

                // Only drivers that were actually merged are remembered for
                // GetUsedCustomDriversRequest. The set holds the full XML text, so identical texts
                // are stored once.
                this._importedDriverList.Add(driverContent);

                if (request.IsFromFileSystem && request.IsFromUser)
                {
                    // Only a file import started by the user announces the new instruments through
                    // the event service.
                    EventSrv.Publish(DevicesImportModBusEventFactory.GetImportCustomDriver(instrumentListFromDriver));
                }

                // Drivers that did not come from the folder scan are written into the folder, so
                // the next folder-scan import loads them again. The file name is the driver name
                // passed through ToBase64String plus .xml, and File.CreateText replaces any
                // existing file with that name.
                if (!request.IsFromFileSystem || request.IsFromUser)
                {
                    string path = Path.Combine(GetDriversPath(), driverSchema.general.name.ToBase64String() + ".xml");
                    using (TextWriter writer = File.CreateText(path))
                    {
                        writer.Write(driverContent);
                    }

                    // Only content imports, where both flags are false, return the saved paths.
                    // For user file imports the path list stays empty.
                    if (!request.IsFromFileSystem && !request.IsFromUser)
                    {
                        importCustomInstrumentsPath.Add(path);
                    }
                }
            }

            return new ImportCustomInstrumentsResponse(request, dicErrors, importCustomInstrumentsPath);
        }

        /// <summary>
        /// Called when [process delete instrument request].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>TokenResponse.</returns>
        private TokenResponse OnProcessDeleteInstrumentRequest(DeleteInstrumentRequest request)
        {
            // Success becomes true only when at least one loaded instrument had the driver id. A
            // driver id with no loaded instruments still has its files deleted but reports false.
            ReturnValue returnValue = new ReturnValue();
            // Instruments are removed from memory before any file is touched, so a file error
            // leaves the driver unloaded while its XML stays on disk. The catch then resets
            // Success and carries the exception message.
            if (this.RemoveModuleFromDriver(request.IdDriver.ToStringInvariantCulture()).Any())
            {
                returnValue.Success = true;
            }

            try
            {
                this.DeleteXmlCustomDriver(request.IdDriver.ToStringInvariantCulture());
            }
            catch (Exception ex)
            {
                returnValue.Success = false;
                returnValue.ErrMsg = ex.Message;
            }

            return new DeleteInstrumentResponse(request, returnValue);
        }

        /// <summary>
        /// Removes the module from driver.
        /// </summary>
        /// <param name="idDriver">The identifier driver.</param>
        private IEnumerable<Instrument> RemoveModuleFromDriver(string idDriver)
        {
            // Starts as an empty list, so the method returns an empty sequence rather than null
            // when nothing matches.
            IEnumerable<Instrument> instrumentsRemoved = new List<Instrument>();
            if (this._instrumentList != null)
            {
                // ToList materializes the matches before removal, because removing from the
                // HashSet while the Where query is still enumerating it would throw. The ids are
                // compared as strings with ordinal equality.
                instrumentsRemoved = this._instrumentList.Where(i => i.IdDriver == idDriver).ToList();
                if (instrumentsRemoved.Any())
                {
                    foreach (Instrument instrument in instrumentsRemoved)
                    {
                        this._instrumentList.Remove(instrument);
                    }
                }
            }

            return instrumentsRemoved;
        }

        /// <summary>
        /// Adds the module list from driver.
        /// </summary>
        /// <param name="driverSchema">The schema instruments.</param>
        /// <param name="instrumentListFromDriver">The instrument list from driver.</param>
        /// <param name="dicErrors">The dic errors.</param>
        /// <returns>bool.</returns>
        private bool AddModuleListFromDriver(def_driver driverSchema, IEnumerable<Instrument> instrumentListFromDriver, IDictionary<string, ImportErrorValue> dicErrors = null)
        {
            if (instrumentListFromDriver == null)
            {
                return false;
            }

            // Collects the loaded instruments that share the incoming driver id, across all their
            // configurations.
            List<Instrument> newInstrumentList = this._instrumentList.Where(i => i.IdDriver.Equals(driverSchema.general.driver_id.ToStringInvariantCulture())).ToList();
            List<Instrument> instrumentToRemoveList = new List<Instrument>();
            // Each match is compared by numeric version. Example: a loaded 1.2 against an incoming
            // 1.3 is marked for removal and logged. A loaded 1.3 or 2.0 against an incoming 1.3
            // rejects the whole incoming driver.
            foreach (Instrument newInstrument in newInstrumentList)
            {
                if (newInstrument.DriverVersion.ToDoubleInvariantCulture() < driverSchema.general.driver_version.ToDoubleInvariantCulture())
                {
                    instrumentToRemoveList.Add(newInstrument);
                    // The warning names the incoming version as the one now used and the replaced
                    // version after it.
                    _logger.AddWarn("It used driver " + newInstrument.DriverName + " - " + newInstrument.ConfigurationName + " v." + driverSchema.general.driver_version + " instead v." + newInstrument.DriverVersion, "Model", "DriverDctManager");
                }
                else if (newInstrument.DriverVersion.ToDoubleInvariantCulture() >= driverSchema.general.driver_version.ToDoubleInvariantCulture())
                {
                    string error = newInstrument.DriverName + " already present with v." + newInstrument.DriverVersion;
                    // An entry is added only when a dictionary was passed and the driver name is
                    // not already a key, so several conflicting configurations of one driver give
                    // a single entry.
                    if (dicErrors != null && !dicErrors.ContainsKey(newInstrument.DriverName))
                    {
                        dicErrors.Add(
                            newInstrument.DriverName ?? "",
                            new ImportErrorValue { Text = error, Type = ImportErrorType.OLD_VERSION });
                    }

                    _logger.AddWarn(error, "Model", "DriverDctManager");
                    // This return happens before any removal, so a rejected import leaves the
                    // loaded instruments unchanged. Only the first conflicting instrument is
                    // reported.
                    return false;
                }
            }

            // Old versions are dropped only after every existing instrument has passed the version
            // check, so a driver is never left half replaced.
            foreach (Instrument instrumentToRemove in instrumentToRemoveList)
            {
                this._instrumentList.Remove(instrumentToRemove);
            }

            // All configurations of the incoming driver are added together, after the older ones
            // are gone.
            this._instrumentList.AddRange(instrumentListFromDriver);

            return true;
        }

        /// <summary>
        /// Called when [process get used drivers request].
        /// </summary>
        /// <param name="request">The request.</param>
        private TokenResponse OnProcessGetUsedDriversRequest(GetUsedCustomDriversRequest request)
        {
            if (request == null)
            {
                return null;
            }

            // Keys join driver name and version, so a driver named Meter with version 1.2 gives
            // Meter-1.2. Each value wraps that driver's full XML text.
            Dictionary<string, StringBuilder> dictionaryUsedDrivers = new Dictionary<string, StringBuilder>();
            foreach (string driverContent in this._importedDriverList)
            {
                // Each stored text is deserialized again, because only the raw XML was kept at
                // import time.
                def_driver driver = ReadDriver(driverContent);
                bool hasVersion = false;
                // With no driver infos in the request, no driver counts as used and the response
                // dictionary is empty.
                if (request.ModuleDctDriverInfos != null)
                {
                    string driverId = Convert.ToString(driver.general.driver_id, CultureInfo.InvariantCulture);
                    // The version text uses the same Convert.ToString call as
                    // CreateInstrumentListFromDriver, so it has the same form as
                    // Instrument.DriverVersion. A driver counts only when both id and version
                    // match one info entry.
                    string driverVersion = Convert.ToString(driver.general.driver_version);
                    hasVersion = request.ModuleDctDriverInfos.Any(m => m.IdDriver == driverId && m.DriverVersion == driverVersion);
                }

                if (hasVersion) //true => is in DB
                {
                    string key = driver.general.name + "-" + driver.general.driver_version;
                    StringBuilder value = new StringBuilder(driverContent);
                    // A later driver with the same name and version replaces the earlier entry.
                    if (!dictionaryUsedDrivers.ContainsKey(key))
                    {
                        dictionaryUsedDrivers.Add(key, value);
                    }
                    else
                    {
                        dictionaryUsedDrivers[key] = value;
                    }
                }
            }

            return new GetUsedCustomDriversResponse(request, dictionaryUsedDrivers);
        }
        #endregion

        #region Private methods

        /// <inheritdoc />
        protected override void OnReset()
        {
            // Each instrument is reset before the set is cleared, and both sets are emptied, so
            // afterwards the manager answers as if nothing had been imported. Files in the Drivers
            // folder are kept.
            foreach (Instrument instrument in this._instrumentList)
            {
                instrument.Reset();
            }

            this._instrumentList.Clear();
            this._importedDriverList.Clear();
        }

        /// <summary>
        /// Gets the Schema in string
        /// </summary>
        /// <returns>Assembly as string </returns>
        private static string GetSchemaAsString()
        {
            // The schema is an embedded resource of UWP.DataAccess.dll, loaded from the folder of
            // the executing assembly. It is read again on every validation.
            Assembly asm = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "UWP.DataAccess.dll"));
            // SingleOrDefault allows at most one resource name containing driver_schema.xsd and
            // throws on a second one.
            string schemaName = asm.GetManifestResourceNames().SingleOrDefault(p => p.Contains("driver_schema.xsd"));

            string content = string.Empty;
            using (Stream resource = asm.GetManifestResourceStream(schemaName))
            {
                // A missing stream leaves the content empty instead of throwing here.
                if (resource != null)
                {
                    using (StreamReader reader = new StreamReader(resource))
                    {
                        content = reader.ReadToEnd();
                    }
                }
            }

            return content;
        }

        /// <summary>
        /// Validates the specified schema.
        /// </summary>
        /// <param name="driver">The driver.</param>
        /// <param name="exceptionString">The exception string.</param>
        /// <param name="errorString">The error string.</param>
        /// <returns>True if schema is valid.</returns>
        private static bool IsValid(string driver, out string exceptionString, out string errorString)
        {
            bool hasError = false;
            string tmpExceptionString = string.Empty;
            errorString = string.Empty;
            // The schema text is read and added to a new XmlSchemaSet on each call, so nothing is
            // cached between validations.
            string schema = GetSchemaAsString();
            XmlSchemaSet schemaSet = new XmlSchemaSet();
            schemaSet.Add(string.Empty, XmlReader.Create(new StringReader(schema)));
            XDocument xDoc;
            try
            {
                // A parse error ends the check at once with the full exception text, and malformed
                // XML never reaches schema validation.
                xDoc = XDocument.Parse(driver);
            }
            catch (Exception e)
            {
                exceptionString = e.ToString();
                errorString = FENTATIA.Model.Common.ModelLabels.DriverDctNotValid.Localize();
                return false;
            }

            // Validate reports each violation through the callback instead of throwing. The flag
            // records that any violation occurred, and only the last message is kept in
            // exceptionString.
            xDoc.Validate(
                schemaSet,
                (o, e) =>
                {
                    hasError = true;
                    tmpExceptionString = e.Message;
                });

            exceptionString = tmpExceptionString;
            if (hasError)
            {
                errorString = FENTATIA.Model.Common.ModelLabels.DriverDctNotValid.Localize();
            }

            return !hasError;
        }

        /// <summary>
        /// Creates the instrument list from driver.
        /// </summary>
        /// <param name="driverSchema">The schema instruments.</param>
        /// <param name="driverContent">Content of the driver.</param>
        /// <returns>List{Instrument}.</returns>
        private static IList<Instrument> CreateInstrumentListFromDriver(def_driver driverSchema, string driverContent)
        {
            // On any exception the list becomes null, so callers skip the whole driver and never
            // get a partly built list.
            IList<Instrument> list = new List<Instrument>();
            try
            {
                string driverName = driverSchema.general.name;
                string driverId = Convert.ToString(driverSchema.general.driver_id, CultureInfo.InvariantCulture);
                string version = Convert.ToString(driverSchema.general.driver_version);
                GeneralEnum.ConnectionType connectionType = GeneralEnum.ConnectionType.Rtu;
                // Protocol 0 maps to Rtu and 35 to TcpIp. Any other value keeps the Rtu default
                // set just above.
                switch (Convert.ToInt32(driverSchema.general.protocol))
                {
                    case 0:
                        connectionType = GeneralEnum.ConnectionType.Rtu;
                        break;
                    case 35:
                        connectionType = GeneralEnum.ConnectionType.TcpIp;
                        break;
                }

                // A direct numeric cast, so the XML value is stored as is, whether or not the enum
                // names it.
                GeneralEnum.SlaveAddessType slaveAddressType = (GeneralEnum.SlaveAddessType)driverSchema.general.slvaddrtype;
                // One Instrument is created per configuration. All of them share the driver's id,
                // name, version, XML text, connection type and slave address type.
                foreach (def_configuration sConfiguration in driverSchema.configurations.configuration)
                {
                    // Spaces and hyphens in names become underscores, so Power Meter-2 becomes
                    // Power_Meter_2.
                    Instrument instrument = new Instrument
                    {
                        IdConfiguration = Convert.ToInt32(sConfiguration.idDrvConfig),
                        IdDriver = driverId,
                        ConfigurationName = sConfiguration.name.Replace(' ', '_').Replace('-', '_'),
                        DriverVersion = version,
                        DriverName = driverName.Replace(' ', '_').Replace('-', '_'),
                        Driver = driverContent,
                        ConnectionType = connectionType,
                        SlaveAddressType = slaveAddressType,
                    };
                    switch (instrument.ConnectionType)
                    {
                        case GeneralEnum.ConnectionType.Rtu:
                            int? defaultBaudRate = null;
                            ConnectionEnum.ParityEnum defaultParity = ConnectionEnum.ParityEnum.N;
                            double? defaultStopBit = null;
                            int? defaultDataLength = null;
                            IList<ConnectionEnum.ParityEnum> parities = new List<ConnectionEnum.ParityEnum>();
                            // Each comPort field is a comma list in which the default entry
                            // carries an asterisk. Baud 9600,19200*,38400 gives default 19200 and
                            // choices 9600, 19200 and 38400.
                            List<string> sBaudLabels = driverSchema.comPort.baud.Split(',').ToList();
                            List<string> sParityLabels = driverSchema.comPort.parity.Split(',').ToList();
                            List<string> sStopLabels = driverSchema.comPort.stop.Split(',').ToList();
                            List<string> sDataLabels = driverSchema.comPort.data.Split(',').ToList();
                            string sDefaultBaudRate = sBaudLabels.FirstOrDefault(b => b.Contains("*"));
                            string sDefaultParity = sParityLabels.FirstOrDefault(p => p.Contains("*"));
                            string sDefaultStopBit = sStopLabels.FirstOrDefault(s => s.Contains("*"));
                            string sDefaultDataLength = sDataLabels.FirstOrDefault(d => d.Contains("*"));
                            // Asterisks are stripped from the list only when a default was found.
                            // With no marked entry the default stays null, or N for parity, and
                            // the list is kept as written.
                            if (!string.IsNullOrEmpty(sDefaultBaudRate))
                            {
                                sDefaultBaudRate = sDefaultBaudRate.Replace("*", "");
                                defaultBaudRate = Convert.ToInt32(sDefaultBaudRate);
                                sBaudLabels = sBaudLabels.Select(b => b.Replace("*", "")).ToList();
                            }

                            if (!string.IsNullOrEmpty(sDefaultParity))
                            {
                                sDefaultParity = sDefaultParity.Replace("*", "");
                                // An unknown default parity label falls back to N instead of
                                // failing the import.
                                defaultParity = Enum.TryParse(sDefaultParity, out defaultParity) ? defaultParity : ConnectionEnum.ParityEnum.N;
                                sParityLabels = sParityLabels.Select(p => p.Replace("*", "")).ToList();
                            }

                            if (!string.IsNullOrEmpty(sDefaultStopBit))
                            {
                                sDefaultStopBit = sDefaultStopBit.Replace("*", "");
                                defaultStopBit = sDefaultStopBit.ToDoubleInvariantCulture();
                                sStopLabels = sStopLabels.Select(s => s.Replace("*", "")).ToList();
                            }

                            if (!string.IsNullOrEmpty(sDefaultDataLength))
                            {
                                sDefaultDataLength = sDefaultDataLength.Replace("*", "");
                                defaultDataLength = Convert.ToInt32(sDefaultDataLength);
                                sDataLabels = sDataLabels.Select(d => d.Replace("*", "")).ToList();
                            }

                            // Every parity label, the default included, becomes an enum value.
                            // Unknown labels become N, so the list can hold N more than once.
                            foreach (string sParity in sParityLabels)
                            {
                                ConnectionEnum.ParityEnum modbusParity = Enum.TryParse(sParity, out modbusParity) ? modbusParity : ConnectionEnum.ParityEnum.N;
                                parities.Add(modbusParity);
                            }

                            // int.Parse throws on any non-numeric baud or data entry, including
                            // the empty one that a trailing comma produces. That exception reaches
                            // the outer catch and discards the whole driver.
                            SerialConnection serialConnection = new SerialConnection
                            {
                                DefaultBaudRate = defaultBaudRate,
                                BaudRates = sBaudLabels.Select(int.Parse).ToList(),
                                DefaultDataLength = defaultDataLength,
                                DataLengths = sDataLabels.Select(int.Parse).ToList(),
                                DefaultStopBit = defaultStopBit,
                                StopBits = sStopLabels.Select(s => s.ToDoubleInvariantCulture()).ToList(),
                                DefaultParity = defaultParity,
                                Parities = parities,
                                ModbusId = driverSchema.addresses != null ? Convert.ToInt32(driverSchema.addresses.add1.value) : 1, // default value
                                MaxModbusId = driverSchema.addresses != null ? Convert.ToInt32(driverSchema.addresses.add1.value_max) : 255, // max value mod bus ID, not present for most of the serial device but need for slider in device configuration
                                MinModbusId = driverSchema.addresses != null ? Convert.ToInt32(driverSchema.addresses.add1.value_min) : 1, // min value mod bus ID, not present for most of the serial device but need for slider in device configuration
                            };
                            // Serial drivers without an addresses element fall back to Modbus id 1
                            // within the range 1 to 255.
                            instrument.Connection = serialConnection;
                            break;
                        case GeneralEnum.ConnectionType.TcpIp:
                            // TCP drivers read the address limits with no null check, so a TCP
                            // driver without an addresses element ends in the outer catch and is
                            // reported as not parsed.
                            TcpIpConnection tcpIpConnection = new TcpIpConnection
                            {
                                ModbusId = Convert.ToInt32(driverSchema.addresses.add1.value),
                                MaxModbusId = Convert.ToInt32(driverSchema.addresses.add1.value_max),
                                MinModbusId = Convert.ToInt32(driverSchema.addresses.add1.value_min),
                            };
                            instrument.Connection = tcpIpConnection;
                            break;
                        default:
                            instrument.Connection = null;
                            break;
                    }

                    // Groups keep the driver's group id and its English label. A group with no
                    // English label gets an empty name.
                    foreach (def_gruppo sGroup in sConfiguration.group)
                    {
                        Group group = new Group
                        {
                            Id = Convert.ToInt32(sGroup.idDrvGroup),
                            Name = sGroup.labelDevice.Any(l => l.langid == "english")
                            ? sGroup.labelDevice.First(l => l.langid == "english").langDesc
                            : string.Empty,
                            Type = (FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType)((int)sGroup.type),
                        };

                        // SECOND, THIRD and FOURTH groups get IdPhase 1, FIFTH gets 2, SIXTH gets
                        // 3, and every other type gets 0.
                        switch (group.Type)
                        {
                            case FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.SECOND:
                                group.IdPhase = 1;
                                break;
                            case FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.THIRD:
                                group.IdPhase = 1;
                                break;
                            case FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.FOURTH:
                                group.IdPhase = 1;
                                break;
                            case FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.FIFTH:
                                group.IdPhase = 2;
                                break;
                            case FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.SIXTH:
                                group.IdPhase = 3;
                                break;
                            default:
                                group.IdPhase = 0;
                                break;
                        }

                        instrument.ListGroups.Add(group);
                        // Variables come in blocks, each tagged with a phase id text, and every
                        // variable takes its block's phase.
                        foreach (def_variables variables in sGroup.variables)
                        {
                            foreach (def_variable sVariable in variables.@var)
                            {
                                // Control and info variables, cloned variables and blocks whose
                                // phase id is not an integer are left out of the group.
                                if (sVariable.varname == def_varnameEnum.ctrlvar
                                    || sVariable.varname == def_varnameEnum.infovar
                                    || sVariable.clonedfrom != def_varnameEnum.NONE
                                    || !int.TryParse(variables.phaseid, out int currPhaseId))
                                {
                                    continue;
                                }

                                // FOURTH, FIFTH and SIXTH groups keep only variables from phase 1,
                                // 2 and 3 respectively. continue inside a C# switch moves to the
                                // next variable of the loop.
                                switch (group.Type)
                                {
                                    case FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.FOURTH:
                                        if (currPhaseId != 1)
                                        {
                                            continue;
                                        }

                                        break;
                                    case FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.FIFTH:
                                        if (currPhaseId != 2)
                                        {
                                            continue;
                                        }

                                        break;
                                    case FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.SIXTH:
                                        if (currPhaseId != 3)
                                        {
                                            continue;
                                        }

                                        break;
                                }

                                // In the five phase group types, counters, Hz, An, Hour and Hourn
                                // are shared across phases: they are kept from only one phase
                                // block and then stored with phase 0.
                                if (group.Type == FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.SECOND
                                    || group.Type == FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.THIRD
                                    || group.Type == FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.FOURTH
                                    || group.Type == FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.FIFTH
                                    || group.Type == FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.SIXTH)
                                {
                                    if (sVariable.clonedfrom != def_varnameEnum.NONE
                                        || sVariable.varname == def_varnameEnum.counter1
                                        || sVariable.varname == def_varnameEnum.counter2
                                        || sVariable.varname == def_varnameEnum.counter3
                                        || sVariable.varname == def_varnameEnum.Hz
                                        || sVariable.varname == def_varnameEnum.An
                                        || sVariable.varname == def_varnameEnum.Hour
                                        || sVariable.varname == def_varnameEnum.Hourn)
                                    {
                                        // Example: in a SECOND group a counter1 from phase 2 or 3
                                        // is skipped, while the same variable from phase 1 is kept
                                        // with phase 0 and a name with no L suffix.
                                        if (group.Type == FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.SECOND
                                            || group.Type == FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.THIRD)
                                        {
                                            if (currPhaseId == 2 || currPhaseId == 3)
                                            {
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            // These checks repeat the phase filter applied above,
                                            // so a variable that reaches this point already has
                                            // its group's phase.
                                            switch (group.Type)
                                            {
                                                case FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.FOURTH:
                                                    if (currPhaseId != 1)
                                                    {
                                                        continue;
                                                    }

                                                    break;
                                                case FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.FIFTH:
                                                    if (currPhaseId != 2)
                                                    {
                                                        continue;
                                                    }

                                                    break;
                                                case FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.SIXTH:
                                                    if (currPhaseId != 3)
                                                    {
                                                        continue;
                                                    }

                                                    break;
                                            }
                                        }

                                        // With the phase reset, GetPhaseName returns the bare
                                        // label and the variable stores PhaseId 0.
                                        currPhaseId = 0;
                                    }
                                }

                                var variableName = string.Empty;
                                // NINTH and TENTH groups name variables by their varnameCtrl text.
                                // Every other type uses the name of the varname enum member.
                                switch (group.Type)
                                {
                                    case FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.NINTH:
                                    case FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.TENTH:
                                        variableName = sVariable.varnameCtrl;
                                        break;

                                    default:
                                        variableName = sVariable.varname.ToString();
                                        break;
                                }

                                // DigitalPos must be empty or an integer, otherwise int.Parse
                                // throws and the driver is discarded. A null bitfield label is
                                // stored as an empty string.
                                Variable variable = new Variable
                                {
                                    VarName = variableName,
                                    Name = GetPhaseName(sVariable, currPhaseId),
                                    IdGroup = group.Id,
                                    MeasureUnit = sVariable.unit,
                                    PhaseId = currPhaseId,
                                    IsCounter = sVariable.varoptype == def_varoptypeEnum.Counter,
                                    DigitalPos = string.IsNullOrEmpty(sVariable.digitalPos) ? 0 : int.Parse(sVariable.digitalPos),
                                    DigitalBitfieldLabel = sVariable.digitalBitfieldLabel == null ? "" : sVariable.digitalBitfieldLabel,
                                };

                                group.ListVariables.Add(variable);
                            }
                        }
                    }

                    list.Add(instrument);
                }
            }
            catch (Exception ex)
            {
                _logger.AddError(ex.ToString(), new[] { "Model", "DriverDctManager" }, ex);
                // Logs the full exception, then discards every instrument already built for this
                // driver.
                list = null;
            }

            return list;
        }

        /// <summary>
        /// Gets the name of the phase.
        /// </summary>
        /// <param name="sVariables">The s variables.</param>
        /// <param name="phaseId">The phase identifier.</param>
        /// <returns>System.String.</returns>
        private static string GetPhaseName(def_variable sVariables, int phaseId)
        {
            // Cloned variables of these eight kinds get a fixed system name whatever their phase.
            // Any other variable falls through to its label.
            if (sVariables.clonedfrom != def_varnameEnum.NONE)
            {
                switch (sVariables.varname)
                {
                    case def_varnameEnum.Alsys:
                        return "A sys";
                    case def_varnameEnum.PFsys:
                        return "PF sys";
                    case def_varnameEnum.Vlnsys:
                        return "V L-N sys";
                    case def_varnameEnum.kVAsys:
                        return "kVA sys";
                    case def_varnameEnum.kWhac:
                        return "kWh";
                    case def_varnameEnum.kWsys:
                        return "kW sys";
                    case def_varnameEnum.kvarh:
                        return "kvarh";
                    case def_varnameEnum.kvarsys:
                        return "kvar sys";
                }
            }

            // A positive phase adds a suffix, so label kW with phase 2 gives kW L2. Phase 0 or
            // less returns the label unchanged.
            if (phaseId > 0)
            {
                return $"{sVariables.label} L{phaseId}";
            }

            return sVariables.label;
        }

        /// <summary>
        /// Gets the paths of the files in the custom drivers folder.
        /// </summary>
        /// <returns>List{System.String}.</returns>
        private static List<string> GetXmlListCustomDrivers()
        {
            // A missing folder gives an empty list. Otherwise every file directly in the folder is
            // returned, whatever its extension, and subfolders are not searched.
            string driversDir = GetDriversPath();
            if (!Directory.Exists(driversDir))
            {
                return new List<string>();
            }

            return Directory.GetFiles(driversDir).ToList();
        }

        /// <summary>
        /// Gets the drivers path.
        /// </summary>
        /// <returns>System.String.</returns>
        private static string GetDriversPath()
        {
            // The custom driver folder is named Drivers and sits under the path returned for the
            // current process.
            return Path.Combine(FENTATIA.Model.Helpers.DescriptiveInformationHelper.GetCurrentProcessPath(), _nameDirectoryCustomDrivers);
        }

        /// <summary>
        /// Gets the Driver XML content from file.
        /// </summary>
        /// <param name="pathDriver">The path of the driver xml file.</param>
        /// <returns>String.</returns>
        private static string XmlCustomDriverContent(string pathDriver)
        {
            string content = string.Empty;
            // Reads the whole file at once. A missing or locked file throws to the caller.
            using (StreamReader resource = new StreamReader(pathDriver))
            {
                content = resource.ReadToEnd();
            }

            return content;
        }

        /// <summary>
        /// Deletes the XML custom driver.
        /// </summary>
        /// <param name="idDriver">The identifier driver.</param>
        private void DeleteXmlCustomDriver(string idDriver)
        {
            // Scans every file in the Drivers folder, not only those ending in .xml.
            this.DeleteXmlDriver(idDriver, GetXmlListCustomDrivers());
        }

        /// <summary>
        /// Gets the list of embedded XML resource names of the default drivers.
        /// </summary>
        /// <returns>List of resource names of the default driver files.</returns>
        private static List<string> GetXmlListDefaultDrivers()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            // Embedded resource names are the assembly name followed by the folder path joined
            // with dots. An assembly named Model would match
            // Model.Management.Import.ModBus.Instruments.Drivers.Meter.xml.
            string folderName = $"{asm.GetName().Name}.Management.Import.ModBus.Instruments.Drivers";

            return asm.GetManifestResourceNames().Where(r => r.StartsWith(folderName) && r.EndsWith(".xml")).ToList();
        }

        /// <summary>
        /// Gets the Driver XML content from resource.
        /// </summary>
        /// <param name="resourceName">The resource name for driver xml.</param>
        /// <returns>String.</returns>
        private static string XmlDefaultDriverContent(string resourceName)
        {
            string content = string.Empty;
            // Returns an empty string when no resource has that name.
            using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (resource != null)
                {
                    using (var reader = new StreamReader(resource))
                    {
                        content = reader.ReadToEnd();
                    }
                }
            }

            return content;
        }

        /// <summary>
        /// Deletes the XML default driver.
        /// </summary>
        /// <param name="idDriver">The identifier driver.</param>
        private void DeleteXmlDefaultDriver(string idDriver)
        {
            // Passes embedded resource names to DeleteXmlDriver, which checks each one with
            // File.Exists before reading it.
            this.DeleteXmlDriver(idDriver, GetXmlListDefaultDrivers());
        }

        /// <summary>
        /// Reads the driver.
        /// </summary>
        /// <param name="driverContent">Content of the driver.</param>
        /// <returns>def_driver.</returns>
        private static def_driver ReadDriver(string driverContent)
        {
            def_driver driver;
            // The invariant culture is set only for the time of deserialization. finally restores
            // the caller's culture even when Deserialize throws on XML that does not fit
            // def_driver.
            var tmpCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                XmlSerializer serializer = new XmlSerializer(typeof(def_driver));

                using (StringReader reader = new StringReader(driverContent))
                {
                    driver = (def_driver)serializer.Deserialize(reader);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = tmpCulture;
            }

            return driver;
        }

        /// <summary>
        /// Reads the driver id declared in the driver content.
        /// </summary>
        /// <param name="driverContent">Content of the driver.</param>
        /// <returns>The driver id, or null if the content is not a readable driver.</returns>
        private static string ReadDriverId(string driverContent)
        {
            try
            {
                def_driver driver = ReadDriver(driverContent);
                return Convert.ToString(driver.general.driver_id, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes the XML driver.
        /// </summary>
        /// <param name="idDriver">The identifier driver.</param>
        /// <param name="XmlListDrivers">The XML list drivers.</param>
        private void DeleteXmlDriver(string idDriver, List<string> XmlListDrivers)
        {
            // Each candidate is read in full and deserialized to compare ids, so several files
            // declaring the same id are all deleted.
            foreach (string pathXml in XmlListDrivers)
            {
                // Skips entries that are not existing files, such as files removed after the
                // listing was taken.
                if (File.Exists(pathXml))
                {
                    // A file is deleted only when the driver id it declares equals the given id.
                    // Files that cannot be read as a driver are left in place.
                    if (string.Equals(ReadDriverId(XmlCustomDriverContent(pathXml)), idDriver, StringComparison.Ordinal))
                    {
                        File.Delete(pathXml);
                    }
                }
            }
        }
        #endregion
    }
}
