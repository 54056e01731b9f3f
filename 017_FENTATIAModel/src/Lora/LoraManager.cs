/*
 * Imports LoRa device configurations from a zip archive and applies them to LoRa modules of the
 * installation. FileImport reads every archive entry as text and keeps the .xml ones. It passes
 * each to LoraHelper.Decrypt, validates the result against the helper's schema, deserializes the
 * valid ones into UWPA_configurationType and turns them into LoraDevice objects; invalid ones are
 * listed as skipped. The single Instance keeps the file, device and skip lists between calls, and
 * each import clears the previous one. The Process methods build on that state: the import sorts
 * devices into new and to-merge by DevEUI, and the create and replace methods copy a device's
 * settings and variables onto module options and input signals. Further methods map a variable key
 * to an object type and set a signal's label unit and resolution.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using FENTATIA.Common;
using FENTATIA.EngUnit;
using FENTATIA.Events;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules.LoRa;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Lora;
using FENTATIA.Model.Lora.Events;
using FENTATIA.Model.Lora.LoRaObjects;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpA;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using INetworkLora = FENTATIA.Model.Interfaces.INetworkLora;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.LoRaModels;


namespace FENTATIA.Model.Lora
{
    /// <summary>  
    /// Lora management use Singleton pattern to ensure consistency both in store session and real time configuration  
    /// </summary>  
    public class LoraManager : ILoraManager
    {
        /// <summary>
        /// Compared by ordinal equality with Path.GetExtension, so an entry ending in .XML is not
        /// treated as a configuration.
        /// </summary>
        private const string XMLEXT = ".xml";
        /// <summary>
        /// Decrypted configurations keyed by archive entry name without its extension; filled by
        /// SetPrivateStructure and emptied by Reset.
        /// </summary>
        private readonly Dictionary<string, XDocument> _xmlFiles;
        /// <summary>
        /// Devices built by the last FileImport, one per configuration that passed validation.
        /// </summary>
        private readonly IList<LoraDevice> _devices;
        /// <summary>
        /// Keys of _xmlFiles whose document failed schema validation in the last import;
        /// ProcessImportUcsConfiguration turns each into a skip warning.
        /// </summary>
        private readonly IList<string> _skippedFiles;

        #region SINGLETON

        // Singleton class fields    
        public static LoraManager Instance { get; }

        // Static constructor, called before the first reference to the class    
        static LoraManager()
        {
            // The static constructor runs once, before Instance is first read, so one LoraManager
            // is shared by every caller.
            if (Instance == null)
                Instance = new LoraManager();
        }

        // Default constructor    
        private LoraManager()
        {
            _xmlFiles = new Dictionary<string, XDocument>();
            _devices = new List<LoraDevice>();
            _skippedFiles = new List<string>();
        }

        /// <summary>
        /// Resets each held device before dropping it, then clears all three collections, so the
        /// next import starts from nothing; FileImport calls this first.
        /// </summary>
        public void Reset()
        {
            foreach (var device in _devices)
            {
                device.Reset();
            }

            _xmlFiles.Clear();
            _devices.Clear();
            _skippedFiles.Clear();
        }

        public void Compile()
        {
        }
        #endregion

        /// <summary>
        /// ToList returns a new list, so callers can't add or remove devices held by the manager,
        /// but the LoraDevice objects are the same instances.
        /// </summary>
        public IList<LoraDevice> GetDevices()
        {
            return _devices.ToList();
        }

        /// <summary>
        /// Steps run in order: clear state, read the archive, decrypt the XML entries, then
        /// validate, deserialize and convert each one. Each early return publishes a warning or
        /// error first (GetItemsFromFile publishes its own), and leaves the manager without
        /// devices. Exceptions from decryption, deserialization or device building are not caught
        /// here, so the lists keep whatever was added before the throw.
        /// </summary>
        public void FileImport(string fileName)
        {
            Reset();
            EvtService.Publish(new LoraLogEvent(LogEnum.Info, "Opening file"));

            #region read compress file from disk
            Dictionary<string, string> files = GetItemsFromFile(fileName);

            // Null means the path was empty or missing; GetItemsFromFile has already published the
            // error.
            if (files == null)
            {
                return;
            }

            //Check the list has some items
            if (files.Count == 0)
            {
                // Reached when the archive opened but had no entries, or reading failed before the
                // first entry was added.
                EvtService.Publish(new LoraLogEvent(LogEnum.Warning, "File is empty, import activity is terminated"));
                return;
            }
            #endregion

            #region decrypt XML files iine memory
            // Only entries with the .xml extension go on; any other entry in the archive is
            // dropped here.
            SetPrivateStructure(files);

            //Check it contains XML files
            if (_xmlFiles.Count == 0)
            {
                // Reached when the archive had entries but none of them ended in .xml.
                EvtService.Publish(new LoraLogEvent(LogEnum.Warning, "No any module found, import activity is terminated"));
                return;
            }
            #endregion

            #region manage files
            var count = 0;
            var total = _xmlFiles.Count;

            foreach (var dictionaryItem in _xmlFiles)
            {
                count++;
                // Progress counts every configuration, valid or not; e.g. with 4 XML entries the
                // events carry 1 of 4 through 4 of 4.
                EvtService.Publish(new LoraProgressEvent(count, total));

                if (IsValid(dictionaryItem))
                {

                    // Only documents that passed validation are deserialized, so the device list
                    // grows by one per valid file.
                    var configuration = ManageConfiguration(dictionaryItem.Value);
                    var device = GetLoraDevice(configuration);
                    var message = string.Format("Device --> DevEUI={0} Name={1} Variables={2} Diagnostcs={3}",
                        device.DevEUI, device.Name, device.Variables.Count, device.Diagnostics.Count);
                    _devices.Add(device);

                    EvtService.Publish(new LoraLogEvent(LogEnum.Info, message));
                }
                else
                {
                    // The name recorded is the entry name without .xml, as stored in _xmlFiles.
                    _skippedFiles.Add(dictionaryItem.Key);
                }
            }

            EvtService.Publish(new LoraLogEvent(LogEnum.Info, $"Import activity is terminated"));
            #endregion
        }


        /// <summary>
        /// Opens the path as a zip archive and reads every entry fully as text into a dictionary
        /// keyed by entry name, which is the last path segment without folders. Any exception while
        /// opening or reading, including a file that is not a zip or two entries with the same
        /// name, is swallowed after an error event, and the entries read so far are still returned.
        /// </summary>
        private Dictionary<string, string> GetItemsFromFile(string fileUcsPath)
        {
            // Returns null instead of an empty dictionary so FileImport can tell a bad path from
            // an empty archive.
            if (string.IsNullOrEmpty(fileUcsPath) || !File.Exists(fileUcsPath))
            {
                EvtService.Publish(new LoraLogEvent(LogEnum.Error, "File name is inavlid"));
                return null;
            }

            Dictionary<string, string> files = new Dictionary<string, string>();
            try
            {
                using (FileStream fs = new FileStream(fileUcsPath, FileMode.Open, FileAccess.Read))
                using (ZipArchive archive = new ZipArchive(fs, ZipArchiveMode.Read))
                {
                    foreach (var entry in archive.Entries)
                    {
                        // StreamReader decodes as UTF-8 unless a byte order mark in the entry
                        // names another encoding.
                        var sr = new StreamReader(entry.Open());
                        var text = sr.ReadToEnd();
                        // Add throws on a repeated entry name, which the catch below turns into
                        // the error event.
                        files.Add(entry.Name, text);
                    }
                }
            }
            catch
            {
                EvtService.Publish(new LoraLogEvent(LogEnum.Error, "Error on opening zip file"));
            }
            return files;
        }

        /// <summary>
        /// Filters the XML entries first, then decrypts each and stores it under its name without
        /// the extension, e.g. entry meter01.xml becomes key meter01. Stripping the same extension
        /// from names that are already unique keeps the keys unique.
        /// </summary>
        private void SetPrivateStructure(Dictionary<string, string> files)
        {
            Dictionary<string, string> encryptedXmlFiles = new();

            foreach (var file in files)
            {
                if (Path.GetExtension(file.Key) == XMLEXT)
                {
                    encryptedXmlFiles.Add(file.Key, file.Value);
                }
            }

            foreach (var file in encryptedXmlFiles)
            {
                string fileName = Path.GetFileNameWithoutExtension(file.Key);
                // Nothing here catches an exception from LoraHelper.Decrypt; it propagates out of
                // FileImport.
                XDocument xmlFile = LoraHelper.Decrypt(file.Value);
                _xmlFiles.Add(fileName, xmlFile);
            }
        }

        /// <summary>
        /// Validates the document against the schema text from LoraHelper, loaded into a new
        /// XmlSchemaSet on every call with no target namespace. Because a handler is supplied,
        /// warnings and errors both go to it instead of throwing, and every message, warning
        /// included, sets hasError. One error event is published per invalid file, without the
        /// message text.
        /// </summary>
        private bool IsValid(KeyValuePair<string, XDocument> xmlFile)
        {

            XDocument doc = xmlFile.Value;

            bool hasError = false;
            string exceptionString = string.Empty;
            var xmlSchemaString = LoraHelper.GetSchemaAsString();
            var schemas = new XmlSchemaSet();
            schemas.Add("", XmlReader.Create(new StringReader(xmlSchemaString)));

            doc.Validate(schemas, (o, e) =>
            {
                hasError = true;
                exceptionString = e.Message;
            });

            if (hasError)
            {
                EvtService.Publish(new LoraLogEvent(LogEnum.Error, "File content is invalid"));
            }
            return !hasError;
        }

        /// <summary>
        /// Deserializes the validated document by turning it back into text and running
        /// XmlSerializer over it. The finally block restores the caller's culture even if
        /// Deserialize throws, so a bad document never leaves the thread on the invariant culture.
        /// </summary>
        private static UWPA_configurationType ManageConfiguration(XDocument configurationXDocument)
        {
            UWPA_configurationType tmpLora;
            var oldCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                //Workaround - define an invariant culture (before apply sch modification use "," as decimal delimiter, now is changed to "."
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

                //Continue managing files
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(UWPA_configurationType));
                using (var reader = new StringReader(configurationXDocument.ToString()))
                {
                    tmpLora = (UWPA_configurationType)serializer.Deserialize(reader);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = oldCulture;
            }

            return tmpLora;
        }

        /// <summary>
        /// Copies the deserialized fields onto a new LoraDevice, then fills its variables and
        /// diagnostics through LoraHelper. The configuration members read here are used without
        /// null checks, so they must be present in the document.
        /// </summary>
        private LoraDevice GetLoraDevice(UWPA_configurationType configuration)
        {
            //Device data
            LoraDevice loraDevice = new LoraDevice()
            {
                Name = configuration.configuration_name,

                DevEUI = configuration.lora_parameters.deviceEui,
                DevAddr = configuration.lora_parameters.deviceAddress,
                AppEUI = configuration.lora_parameters.applicationEui,
                AppKey = configuration.lora_parameters.applicationKey,
                AppSKey = configuration.lora_parameters.applicationSessionKey,
                NwkSKey = configuration.lora_parameters.networkSessionKey,
                Context = $"{configuration.lora_parameters.context}",
                DataRate = configuration.lora_parameters.dataRate,
                TimeInterval = configuration.lora_parameters.timeInterval,

            };

            // A region text that names no RegionEnum member falls back to Eu868. Matching is
            // case-sensitive, and a numeric string parses as the member with that number.
            if (!Enum.TryParse(configuration.lora_parameters.region, out UwpA.RegionEnum parsedRegion))
            {
                parsedRegion = UwpA.RegionEnum.Eu868;
            }

            loraDevice.Region = parsedRegion;
            // Unlike region, the join type has no fallback: Enum.Parse throws on an unknown or
            // null text, and that exception leaves FileImport.
            loraDevice.JoinType = (UwpA.JoinEnum)Enum.Parse(typeof(UwpA.JoinEnum), configuration.lora_parameters.joinType);


            // time_stamp is read as Unix seconds; e.g. 3600 gives one hour after the epoch. The
            // DateTime of a DateTimeOffset with zero offset holds UTC clock time with an
            // unspecified Kind.
            DateTimeOffset time = DateTimeOffset.FromUnixTimeSeconds(Convert.ToInt64(configuration.time_stamp));
            loraDevice.Timestamp = time.DateTime;

            //Variables
            if (configuration.electricalSystem.Equals("1P"))
            {
                loraDevice.HeaderTableIndex = UwpA.ContextEnum.Variable1p;
            }
            else if (configuration.electricalSystem.Equals("3P"))
            {
                loraDevice.HeaderTableIndex = UwpA.ContextEnum.Variables3p;
            }
            else
            {
                // Reached for any text other than exactly 1P or 3P, lowercase forms included.
                loraDevice.HeaderTableIndex = UwpA.ContextEnum.Diagnostic;
            }

            // Each variable and then each diagnostic system is handed to LoraHelper, which adds it
            // to the device; FileImport logs the resulting Variables and Diagnostics counts.
            foreach (var variable in configuration.variables)
            {
                LoraHelper.AddElectricalVariable(loraDevice, variable);
            }


            //Diagnostic
            foreach (var system in configuration.systems)
            {
                LoraHelper.AddDiagnosticVariable(loraDevice, system);
            }

            return loraDevice;
        }

        #region OLDER LORA MODULES (VMODULELORA)
        /// <summary>
        /// Reads the file as FileImport does and sorts its devices for the import and replace
        /// dialogs: a device whose DevEUI an installed LoRa module already has is to merge, the
        /// others are new. Files that fail validation are reported as skipped.
        /// </summary>
        public LoraResponse ProcessImportUcsConfiguration(string fileName)
        {
            var response = new LoraResponse();
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                response.AddError(ErrorEnum.path_invalid, fileName);
                return response;
            }

            try
            {
                // Opening with FileShare.None fails while any other handle is open on the file, so
                // a file in use is reported before any import state is cleared.
                using (File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                }
            }
            catch (IOException)
            {
                response.AddError(ErrorEnum.file_inuse, fileName);
                return response;
            }

            try
            {
                // FileImport resets and refills the shared lists; any exception it lets out
                // becomes one error carrying the message, and the lists keep whatever was reached.
                FileImport(fileName);
            }
            catch (Exception ex)
            {
                response.AddError(ErrorEnum.exception, ex.Message);
                return response;
            }

            // No decrypted XML means the archive was missing, empty, unreadable or held no .xml
            // entries. FileImport's early returns publish events but add nothing to the response,
            // so the response is built here from the manager's state.
            if (_xmlFiles.Count == 0)
            {
                response.AddError(ErrorEnum.file_empty, fileName);
                return response;
            }

            // Skip warnings are added before the device check, so when every file fails validation
            // the response carries one warning per file and then the xml_invalid error.
            foreach (var skipped in _skippedFiles)
            {
                response.AddWarning(WarningEnum.skip_file, skipped);
            }

            if (!_devices.Any())
            {
                response.AddError(ErrorEnum.xml_invalid, fileName);
                return response;
            }

            // Null entries are dropped so the DevEUI lookups below need no null check; a module
            // without LoRa options never matches.
            var modules = LoRaHelper.GetModuleLoRaList().Where(m => m != null).ToList();
            foreach (var device in _devices)
            {
                // The source path is stored on each device so SetModuleOptions can copy it into
                // the module's UcsFile option.
                device.UcsFile = fileName;
                // DevEUI comparison is exact and case-sensitive, so the same hex in another letter
                // case counts as a new device.
                if (modules.Any(m => m.GetLoRaOptions()?.DevEUI.Value == device.DevEUI))
                {
                    response.AddWarning(WarningEnum.instrument_alreadypresent, device.Name);
                    response.InstrumentsToMerge.Add(device);
                }
                else
                {
                    response.Instruments.Add(device);
                }
            }

            return response;
        }

        /// <summary>
        /// Replaces the adapter of an installed LoRa module with the device read from a file: the
        /// module takes the device's LoRa settings, keeps the signals whose variable the device
        /// still has (their settings updated), loses the others and gets one for each new variable.
        /// </summary>
        public LoraResponse ProcessReplaceAdapterLoRa(int moduleLoRaId, LoraDevice device)
        {
            var response = new LoraResponse();
            // The LoRa network, looked up by the fixed name NetworkLoRa, must be configured before
            // any module is touched.
            if (ConfiguredNetworksRepository.Instance.GetNetwork("NetworkLoRa") is not INetworkLora)
            {
                response.AddError(ErrorEnum.network_not_configured, string.Empty);
                return response;
            }

            var module = LoRaHelper.GetModuleLoRa(moduleLoRaId);
            if (module == null)
            {
                // The id is formatted invariantly so the reported text doesn't depend on the
                // thread culture.
                response.AddError(ErrorEnum.moduleLora_not_found, moduleLoRaId.ToString(CultureInfo.InvariantCulture));
                return response;
            }

            var options = module.GetLoRaOptions();
            // A module without LoRa options is reported with the same error as a null device,
            // using the module's name.
            if (device == null || options == null)
            {
                response.AddError(ErrorEnum.moduleLora_invalid, module.Name);
                return response;
            }

            // A context change is only a warning: the replace still goes ahead and the module
            // takes the device's context.
            if (options.Context.Value != device.Context)
            {
                response.AddWarning(WarningEnum.context_changed, device.Name);
            }

            // Progress here counts variables, e.g. a device with 12 variables sends 1 of 12
            // through 12 of 12; removing old signals sends nothing.
            SetModuleDevice(module, options, device, count => EvtService.Publish(new LoraProgressEvent(count, device.Variables.Count)));

            return response;
        }

        /// <summary>
        /// Confirms an import: each new device becomes a VMODULELORA module of the LoRa network, in
        /// the installation's root location and named as the device; each device to merge is given
        /// to the module that has its DevEUI, as a replace of its adapter does. A device to merge
        /// that no module has any more is reported and the others go on.
        /// </summary>
        public LoraResponse ProcessCreateLoraModules(IList<LoraDevice> newDevices, IList<LoraDevice> devicesToMerge)
        {
            var response = new LoraResponse();
            if (ConfiguredNetworksRepository.Instance.GetNetwork("NetworkLoRa") is not INetworkLora)
            {
                response.AddError(ErrorEnum.network_not_configured, string.Empty);
                return response;
            }

            var installation = Installation.Installation.GetInstance();
            // Progress runs across both lists, e.g. 2 new and 3 merged devices send counts 1
            // through 5 of 5.
            var total = newDevices.Count + devicesToMerge.Count;
            var count = 0;
            foreach (var device in newDevices)
            {
                // Each new module starts at the installation's root location with the device's
                // name; its options and signals are set before RestoreLoRaModule and Insert are
                // called, so it is fully configured when registered.
                var module = new ModuleLoRa { Name = device.Name, CurrentLocation = installation.RootLocation };
                SetModuleDevice(module, module.LoRaOptions, device, null);
                ConfiguredNetworksRepository.Instance.RestoreLoRaModule(module);
                installation.Insert(module);
                EvtService.Publish(new LoraProgressEvent(++count, total));
            }

            var modules = LoRaHelper.GetModuleLoRaList().Where(m => m != null).ToList();
            foreach (var device in devicesToMerge)
            {
                // The first module with a matching DevEUI takes the device; modules with null LoRa
                // options never match.
                var module = modules.FirstOrDefault(m => m.GetLoRaOptions()?.DevEUI.Value == device.DevEUI);
                if (module == null)
                {
                    // The missing DevEUI is reported and the loop moves on without advancing the
                    // progress count.
                    response.AddError(ErrorEnum.moduleLora_not_found, device.DevEUI);
                    continue;
                }

                var options = module.GetLoRaOptions();
                if (options.Context.Value != device.Context)
                {
                    response.AddWarning(WarningEnum.context_changed, device.Name);
                }

                SetModuleDevice(module, options, device, null);
                // Merged modules already belong to the installation, so they are updated rather
                // than inserted.
                installation.Update(module);
                EvtService.Publish(new LoraProgressEvent(++count, total));
            }

            return response;
        }

        /// <summary>
        /// Gives the module the device's LoRa settings and one input signal per variable: the
        /// signals whose variable the device still has are kept (their settings updated), the others
        /// are dropped. onVariable, when given, gets the count of variables done after each one.
        /// </summary>
        private static void SetModuleDevice(Interfaces.IModuleLoRa module, LoRaModuleOptions options, LoraDevice device, Action<int> onVariable)
        {
            // Options are copied first, so the module's settings change even when the device has
            // no variables.
            SetModuleOptions(options, device);

            var signals = module.ProvidedSignals[SignalDirections.Input];
            // Signals are matched to variables by the Name in the signal's LoRa options. ToList
            // takes a snapshot so removing from signals does not disturb the enumeration. A signal
            // without LoRa options compares as null and is removed unless a variable has a null
            // name.
            foreach (var removed in signals.Where(s => !device.Variables.Any(v => v.Name == s.GetLoRaOptions()?.Name.Value)).ToList())
            {
                signals.Remove(removed);
            }

            var count = 0;
            foreach (var variable in device.Variables)
            {
                // Two variables with the same name both land on the first matching signal, and the
                // later one's settings are what remain.
                var signal = signals.FirstOrDefault(s => s.GetLoRaOptions()?.Name.Value == variable.Name);
                if (signal == null)
                {
                    // A new signal takes the next number after the current count, e.g. with 3 kept
                    // signals it is created as 4. It is then given a LoRa signal option model,
                    // which the settings call below reads through GetLoRaOptions.
                    signal = FactorySignal.GetSignal(module, SignalDirections.Input, SignalModalities.In_Real_Analogue_LoRa, signals.Count + 1, signals.Count + 1);
                    signal.AvailableOptionModels.Add(OptionsFactory.Instance.GetOption<LoRaSignalOptions>(new OptionIdentifier(signal.UId, "Options.LoRaSignal", "SignalProperty"), true));
                    signals.Add(signal);
                }

                SetSignalOptions(signal.GetLoRaOptions(), variable);
                // count is the number of variables handled so far, from 1 up to
                // device.Variables.Count.
                onVariable?.Invoke(++count);
            }
        }

        /// <summary>
        /// TimeInterval and JoinType are copied only when the device has one, so a missing interval
        /// or a None join type keeps the module's current value.
        /// </summary>
        private static void SetModuleOptions(LoRaModuleOptions options, LoraDevice device)
        {
            options.Timestamp.Value = device.Timestamp;
            options.ConfigurationName.Value = device.Name;
            options.Context.Value = device.Context;
            options.DataRate.Value = device.DataRate;
            options.DevEUI.Value = device.DevEUI;
            options.AppEUI.Value = device.AppEUI;
            options.DevAddr.Value = device.DevAddr;
            options.AppKey.Value = device.AppKey;
            options.AppSKey.Value = device.AppSKey;
            options.NwkSKey.Value = device.NwkSKey;
            options.UcsFile.Value = device.UcsFile;
            if (device.TimeInterval.HasValue)
            {
                options.TimeInterval.Value = device.TimeInterval.Value;
            }

            if (device.JoinType != UwpA.JoinEnum.None)
            {
                // The cast goes through the number, so each JoinEnum member must have the same
                // number as its matching JoinTypeEnum member.
                options.JoinType.Value = (LoRaModuleOptions.JoinTypeEnum)(int)device.JoinType;
            }

            // The two region enums give their members other numbers, so they are matched by name.
            options.Region.Value = device.Region == UwpA.RegionEnum.NorthAmerica
                ? LoRaModuleOptions.RegionEnum.US915
                : LoRaModuleOptions.RegionEnum.EU868;
            // Diagnostic and any other header table index map to VMUMC.
            options.ElectricalSystem.Value = device.HeaderTableIndex switch
            {
                UwpA.ContextEnum.Variable1p => LoRaModuleOptions.ElectricalSystemEnum.SinglePhase,
                UwpA.ContextEnum.Variables3p => LoRaModuleOptions.ElectricalSystemEnum.ThreePhase,
                _ => LoRaModuleOptions.ElectricalSystemEnum.VMUMC
            };
        }

        /// <summary>
        /// Copies a variable's settings onto a signal's LoRa options; a null Multiplier is stored
        /// as 1.0 and a missing TimeInterval leaves the signal's current interval.
        /// </summary>
        private static void SetSignalOptions(LoRaSignalOptions options, LoraVariable variable)
        {
            options.Name.Value = variable.Name;
            options.Label.Value = variable.Label;
            options.Format.Value = variable.Format;
            options.Multiplier.Value = variable.Multiplier ?? 1.0;
            options.MeasureUnit.Value = variable.MeasureUnit;
            options.HeaderInst.Value = variable.HeaderInst;
            options.HeaderCounter.Value = variable.HeaderCounter;
            options.HeaderAvg.Value = variable.HeaderAvg;
            options.HeaderMax.Value = variable.HeaderMax;
            options.HeaderMin.Value = variable.HeaderMin;
            options.Inst.Value = variable.IsInst;
            options.Counter.Value = variable.IsCounter;
            options.Avg.Value = variable.IsAvg;
            options.Max.Value = variable.IsMax;
            options.Min.Value = variable.IsMin;
            if (variable.TimeInterval.HasValue)
            {
                options.TimeInterval.Value = variable.TimeInterval.Value;
            }
        }
        #endregion

        #region SIGNAL MANAGEMENT
        /// <summary>
        /// Maps a variable name text to an object type. Exact, case-sensitive names are tried
        /// first; the default branch then matches input names by prefix, e.g. Input 3 Gas gives
        /// LoraInput03, and any other text gives Default. A null key falls into the default branch
        /// and StartsWith throws there.
        /// </summary>
        public ObjectTypes.ObjEnum GetObjEnumFromLoraVarKey(string varKey)
        {
            switch (varKey)
            {
                case "V L-N sys":
                    return ObjectTypes.ObjEnum.LoraVlnsys;
                case "V L-L sys":
                    return ObjectTypes.ObjEnum.LoraVllsys;
                case "V L1-L2":
                    return ObjectTypes.ObjEnum.LoraVl1l2;
                case "V L2-L3":
                    return ObjectTypes.ObjEnum.LoraVl2l3;
                case "V L3-L1":
                    return ObjectTypes.ObjEnum.LoraVl3l1;
                case "A sys":
                    return ObjectTypes.ObjEnum.LoraAlsys;
                case "An":
                    return ObjectTypes.ObjEnum.LoraAn;
                case "kW sys":
                    return ObjectTypes.ObjEnum.LorakWsys;
                case "kVA sys":
                    return ObjectTypes.ObjEnum.LorakVAsys;
                case "kvar sys":
                    return ObjectTypes.ObjEnum.Lorakvarsys;
                case "PF sys":
                    return ObjectTypes.ObjEnum.LoraPFsys;
                case "Hz":
                    return ObjectTypes.ObjEnum.LoraHz;
                case "THD V L-N sys":
                    return ObjectTypes.ObjEnum.LoraThdVlnSys;
                case "THD V L-L sys":
                    return ObjectTypes.ObjEnum.LoraThdVllSys;
                case "THD A sys":
                    return ObjectTypes.ObjEnum.LoraThdASys;
                case "kWh (+) TOT":
                    return ObjectTypes.ObjEnum.LoraKwhTot;
                case "kVAh (+) TOT":
                    return ObjectTypes.ObjEnum.LoraKvahTot;
                case "kvarh (+) TOT":
                    return ObjectTypes.ObjEnum.LoraKvarhTot;
                case "kWh (-) TOT":
                    return ObjectTypes.ObjEnum.LoraKwhnTot;
                case "kVAh (-) TOT":
                    return ObjectTypes.ObjEnum.LoraKvahnTot;
                case "kvarh (-) TOT":
                    return ObjectTypes.ObjEnum.LoraKvarhnTot;
                case "kWh (+) PAR":
                    return ObjectTypes.ObjEnum.LoraKwhPar;
                case "kVAh (+) PAR":
                    return ObjectTypes.ObjEnum.LoraKvahPar;
                case "kvarh (+) PAR":
                    return ObjectTypes.ObjEnum.LoraKvarhPar;
                case "kWh (-) PAR":
                    return ObjectTypes.ObjEnum.LoraKwhnPar;
                case "kVAh (-) PAR":
                    return ObjectTypes.ObjEnum.LoraKvahnPar;
                case "kvarh (-) PAR":
                    return ObjectTypes.ObjEnum.LoraKvarhnPar;
                case "kWh (+) t1":
                    return ObjectTypes.ObjEnum.LoraKwhT1;
                case "kWh (+) t2":
                    return ObjectTypes.ObjEnum.LoraKwhT2;
                case "kWh (+) t3":
                    return ObjectTypes.ObjEnum.LoraKwhT3;
                case "kWh (+) t4":
                    return ObjectTypes.ObjEnum.LoraKwhT4;
                case "kWh (+) t5":
                    return ObjectTypes.ObjEnum.LoraKwhT5;
                case "kWh (+) t6":
                    return ObjectTypes.ObjEnum.LoraKwhT6;
                case "kWh (-) t1":
                    return ObjectTypes.ObjEnum.LoraKwhnT1;
                case "kWh (-) t2":
                    return ObjectTypes.ObjEnum.LoraKwhnT2;
                case "kWh (-) t3":
                    return ObjectTypes.ObjEnum.LoraKwhnT3;
                case "kWh (-) t4":
                    return ObjectTypes.ObjEnum.LoraKwhnT4;
                case "kWh (-) t5":
                    return ObjectTypes.ObjEnum.LoraKwhnT5;
                case "kWh (-) t6":
                    return ObjectTypes.ObjEnum.LoraKwhnT6;
                case "kvarh (+) t1":
                    return ObjectTypes.ObjEnum.LoraKvarhT1;
                case "kvarh (+) t2":
                    return ObjectTypes.ObjEnum.LoraKvarhT2;
                case "kvarh (+) t3":
                    return ObjectTypes.ObjEnum.LoraKvarhT3;
                case "kvarh (+) t4":
                    return ObjectTypes.ObjEnum.LoraKvarhT4;
                case "kvarh (+) t5":
                    return ObjectTypes.ObjEnum.LoraKvarhT5;
                case "kvarh (+) t6":
                    return ObjectTypes.ObjEnum.LoraKvarhT6;
                case "kvarh (-) t1":
                    return ObjectTypes.ObjEnum.LoraKvarhnT1;
                case "kvarh (-) t2":
                    return ObjectTypes.ObjEnum.LoraKvarhnT2;
                case "kvarh (-) t3":
                    return ObjectTypes.ObjEnum.LoraKvarhnT3;
                case "kvarh (-) t4":
                    return ObjectTypes.ObjEnum.LoraKvarhnT4;
                case "kvarh (-) t5":
                    return ObjectTypes.ObjEnum.LoraKvarhnT5;
                case "kvarh (-) t6":
                    return ObjectTypes.ObjEnum.LoraKvarhnT6;
                case "V L1-N":
                    return ObjectTypes.ObjEnum.LoraL1V;
                case "A L1":
                    return ObjectTypes.ObjEnum.LoraL1A;
                case "kW L1":
                    return ObjectTypes.ObjEnum.LoraL1Kw;
                case "kVA L1":
                    return ObjectTypes.ObjEnum.LoraL1Kva;
                case "kvar L1":
                    return ObjectTypes.ObjEnum.LoraL1Kvar;
                case "PF L1":
                    return ObjectTypes.ObjEnum.LoraL1Pf;
                case "THD V L1-N":
                    return ObjectTypes.ObjEnum.LoraL1thdV;
                case "THD A L1":
                    return ObjectTypes.ObjEnum.LoraL1ThdA;
                case "kWh (+) L1 TOT":
                    return ObjectTypes.ObjEnum.LoraL1KwhTot;
                case "kVAh (+) L1 TOT":
                    return ObjectTypes.ObjEnum.LoraL1KvahTot;
                case "kvarh (+) L1 TOT":
                    return ObjectTypes.ObjEnum.LoraL1KvarhTot;
                case "kWh (-) L1 TOT":
                    return ObjectTypes.ObjEnum.LoraL1KwhnTot;
                case "kVAh (-) L1 TOT":
                    return ObjectTypes.ObjEnum.LoraL1KvahnTot;
                case "kvarh (-) L1 TOT":
                    return ObjectTypes.ObjEnum.LoraL1KvarhnTot;
                case "kWh (+) L1 PAR":
                    return ObjectTypes.ObjEnum.LoraL1KwhPar;
                case "kVAh (+) L1 PAR":
                    return ObjectTypes.ObjEnum.LoraL1KvahPar;
                case "kvarh (+) L1 PAR":
                    return ObjectTypes.ObjEnum.LoraL1KvarhPar;
                case "kWh (-) L1 PAR":
                    return ObjectTypes.ObjEnum.LoraL1KwhnPar;
                case "kVAh (-) L1 PAR":
                    return ObjectTypes.ObjEnum.LoraL1KvahnPar;
                case "kvarh (-) L1 PAR":
                    return ObjectTypes.ObjEnum.LoraL1KvarhnPar;
                case "V L2-N":
                    return ObjectTypes.ObjEnum.LoraL2V;
                case "A L2":
                    return ObjectTypes.ObjEnum.LoraL2A;
                case "kW L2":
                    return ObjectTypes.ObjEnum.LoraL2Kw;
                case "kVA L2":
                    return ObjectTypes.ObjEnum.LoraL2Kva;
                case "kvar L2":
                    return ObjectTypes.ObjEnum.LoraL2Kvar;
                case "PF L2":
                    return ObjectTypes.ObjEnum.LoraL2Pf;
                case "THD V L2-N":
                    return ObjectTypes.ObjEnum.LoraL2thdV;
                case "THD A L2":
                    return ObjectTypes.ObjEnum.LoraL2ThdA;
                case "kWh (+) L2 TOT":
                    return ObjectTypes.ObjEnum.LoraL2KwhTot;
                case "kVAh (+) L2 TOT":
                    return ObjectTypes.ObjEnum.LoraL2KvahTot;
                case "kvarh (+) L2 TOT":
                    return ObjectTypes.ObjEnum.LoraL2KvarhTot;
                case "kWh (-) L2 TOT":
                    return ObjectTypes.ObjEnum.LoraL2KwhnTot;
                case "kVAh (-) L2 TOT":
                    return ObjectTypes.ObjEnum.LoraL2KvahnTot;
                case "kvarh (-) L2 TOT":
                    return ObjectTypes.ObjEnum.LoraL2KvarhnTot;
                case "kWh (+) L2 PAR":
                    return ObjectTypes.ObjEnum.LoraL2KwhPar;
                case "kVAh (+) L2 PAR":
                    return ObjectTypes.ObjEnum.LoraL2KvahPar;
                case "kvarh (+) L2 PAR":
                    return ObjectTypes.ObjEnum.LoraL2KvarhPar;
                case "kWh (-) L2 PAR":
                    return ObjectTypes.ObjEnum.LoraL2KwhnPar;
                case "kVAh (-) L2 PAR":
                    return ObjectTypes.ObjEnum.LoraL2KvahnPar;
                case "kvarh (-) L2 PAR":
                    return ObjectTypes.ObjEnum.LoraL2KvarhnPar;
                case "V L3-N":
                    return ObjectTypes.ObjEnum.LoraL3V;
                case "A L3":
                    return ObjectTypes.ObjEnum.LoraL3A;
                case "kW L3":
                    return ObjectTypes.ObjEnum.LoraL3Kw;
                case "kVA L3":
                    return ObjectTypes.ObjEnum.LoraL3Kva;
                case "kvar L3":
                    return ObjectTypes.ObjEnum.LoraL3Kvar;
                case "PF L3":
                    return ObjectTypes.ObjEnum.LoraL3Pf;
                case "THD V L3-N":
                    return ObjectTypes.ObjEnum.LoraL3thdV;
                case "THD A L3":
                    return ObjectTypes.ObjEnum.LoraL3ThdA;
                case "kWh (+) L3 TOT":
                    return ObjectTypes.ObjEnum.LoraL3KwhTot;
                case "kVAh (+) L3 TOT":
                    return ObjectTypes.ObjEnum.LoraL3KvahTot;
                case "kvarh (+) L3 TOT":
                    return ObjectTypes.ObjEnum.LoraL3KvarhTot;
                case "kWh (-) L3 TOT":
                    return ObjectTypes.ObjEnum.LoraL3KwhnTot;
                case "kVAh (-) L3 TOT":
                    return ObjectTypes.ObjEnum.LoraL3KvahnTot;
                case "kvarh (-) L3 TOT":
                    return ObjectTypes.ObjEnum.LoraL3KvarhnTot;
                case "kWh (+) L3 PAR":
                    return ObjectTypes.ObjEnum.LoraL3KwhPar;
                case "kVAh (+) L3 PAR":
                    return ObjectTypes.ObjEnum.LoraL3KvahPar;
                case "kvarh (+) L3 PAR":
                    return ObjectTypes.ObjEnum.LoraL3KvarhPar;
                case "kWh (-) L3 PAR":
                    return ObjectTypes.ObjEnum.LoraL3KwhnPar;
                case "kVAh (-) L3 PAR":
                    return ObjectTypes.ObjEnum.LoraL3KvahnPar;
                case "kvarh (-) L3 PAR":
                    return ObjectTypes.ObjEnum.LoraL3KvarhnPar;
                case "Phase sequence":
                    return ObjectTypes.ObjEnum.LoraSeq;
                case "Hour meter":
                    return ObjectTypes.ObjEnum.LoraHornKwhTot;
                case "Hour meter kWh (-)":
                    return ObjectTypes.ObjEnum.LoraHornKwhnTot;
                case "Hour meter partial":
                    return ObjectTypes.ObjEnum.LoraHornKwhPar;
                case "Hour meter kWh (-) partial":
                    return ObjectTypes.ObjEnum.LoraHornKwhnPar;
                case "Input 1":
                    return ObjectTypes.ObjEnum.LoraInput01;
                case "Input 2":
                    return ObjectTypes.ObjEnum.LoraInput02;
                case "Input 3":
                    return ObjectTypes.ObjEnum.LoraInput03;
                case "Input 4":
                    return ObjectTypes.ObjEnum.LoraInput04;
                case "Input 5":
                    return ObjectTypes.ObjEnum.LoraInput05;
                case "Input 6":
                    return ObjectTypes.ObjEnum.LoraInput06;
                case "Input 7":
                    return ObjectTypes.ObjEnum.LoraInput07;
                case "Input 8":
                    return ObjectTypes.ObjEnum.LoraInput08;
                case "Input 9":
                    return ObjectTypes.ObjEnum.LoraInput09;
                case "Input 10":
                    return ObjectTypes.ObjEnum.LoraInput10;
                case "Input 11":
                    return ObjectTypes.ObjEnum.LoraInput11;
                default:
                    // The trailing space keeps names beginning with Input 10 or Input 11 from
                    // being taken as input 1; the Input 10 and Input 11 checks further down catch
                    // those.
                    if (varKey.StartsWith("Input 1 "))
                    {
                        return ObjectTypes.ObjEnum.LoraInput01;
                    }
                    if (varKey.StartsWith("Input 2"))
                    {
                        return ObjectTypes.ObjEnum.LoraInput02;
                    }
                    if (varKey.StartsWith("Input 3"))
                    {
                        return ObjectTypes.ObjEnum.LoraInput03;
                    }
                    if (varKey.StartsWith("Input 4"))
                    {
                        return ObjectTypes.ObjEnum.LoraInput04;
                    }
                    if (varKey.StartsWith("Input 5"))
                    {
                        return ObjectTypes.ObjEnum.LoraInput05;
                    }
                    if (varKey.StartsWith("Input 6"))
                    {
                        return ObjectTypes.ObjEnum.LoraInput06;
                    }
                    if (varKey.StartsWith("Input 7"))
                    {
                        return ObjectTypes.ObjEnum.LoraInput07;
                    }
                    if (varKey.StartsWith("Input 8"))
                    {
                        return ObjectTypes.ObjEnum.LoraInput08;
                    }
                    if (varKey.StartsWith("Input 9"))
                    {
                        return ObjectTypes.ObjEnum.LoraInput09;
                    }
                    if (varKey.StartsWith("Input 10"))
                    {
                        return ObjectTypes.ObjEnum.LoraInput10;
                    }
                    if (varKey.StartsWith("Input 11"))
                    {
                        return ObjectTypes.ObjEnum.LoraInput11;
                    }

                    return ObjectTypes.ObjEnum.Default;
            }
        }

        /// <summary>
        /// Sets a signal's label unit and resolution from a LoRa variable. The label unit is set
        /// only for the eleven input object types, while resolution is handled for every type; a
        /// null variable or signal changes nothing.
        /// </summary>
        public void SetLabelUnitAndResolution(LoraVariable lora, ISignal iSig, ObjectTypes.ObjEnum obj)
        {
            if (lora == null || iSig == null)
            {
                return;
            }

            // For inputs, a known unit text is replaced with the symbol EngUnit returns for its
            // key, and any other text, null included, is written unchanged.
            if (obj == ObjectTypes.ObjEnum.LoraInput01 ||
                    obj == ObjectTypes.ObjEnum.LoraInput02 ||
                    obj == ObjectTypes.ObjEnum.LoraInput03 ||
                    obj == ObjectTypes.ObjEnum.LoraInput04 ||
                    obj == ObjectTypes.ObjEnum.LoraInput05 ||
                    obj == ObjectTypes.ObjEnum.LoraInput06 ||
                    obj == ObjectTypes.ObjEnum.LoraInput07 ||
                    obj == ObjectTypes.ObjEnum.LoraInput08 ||
                    obj == ObjectTypes.ObjEnum.LoraInput09 ||
                    obj == ObjectTypes.ObjEnum.LoraInput10 ||
                    obj == ObjectTypes.ObjEnum.LoraInput11)
            {
                //LabelUnit
                string lu = lora.MeasureUnit;
                switch (lora.MeasureUnit)
                {
                    case "kWh":
                        lu = EngUnit.EngUnit.Instance.GetSymbol("EngEleKWh", false);
                        break;
                    case "kvarh":
                        lu = EngUnit.EngUnit.Instance.GetSymbol("EngEleKvarh", false);
                        break;
                    case "kVAh":
                        lu = EngUnit.EngUnit.Instance.GetSymbol("EngEleKvah", false);
                        break;

                    case "CubicMeters":
                        lu = EngUnit.EngUnit.Instance.GetSymbol("EngVolMet3", false);
                        break;
                    case "NormalCubicMeters":
                        // NormalCubicMeters gets the same symbol key as Number.
                        lu = EngUnit.EngUnit.Instance.GetSymbol("EngNone", false);
                        break;

                    case "Hour":
                        lu = EngUnit.EngUnit.Instance.GetSymbol("EngTimeHour", false);
                        break;

                    case "Number":
                        lu = EngUnit.EngUnit.Instance.GetSymbol("EngNone", false);
                        break;
                    case "kg":
                        lu = EngUnit.EngUnit.Instance.GetSymbol("EngWeiKg", false);
                        break;

                }

                iSig.GetSignalProperty().LabelUnit.Value = lu;
            }

            //resolution

            if (lora.Multiplier == 1)
            {
                // Resolution follows the multiplier only when it equals one of the four literals
                // exactly: 1 gives Dp0, 0.1 Dp1, 0.01 Dp2 and 0.001 Dp3. A multiplier of 0.5 or
                // null leaves the current resolution unchanged.
                iSig.GetSignalProperty().Resolution.Value = Resolution.ResolutionEnum.Dp0;
            }

            if (lora.Multiplier == 0.1)
            {
                iSig.GetSignalProperty().Resolution.Value = Resolution.ResolutionEnum.Dp1;
            }

            if (lora.Multiplier == 0.01)
            {
                iSig.GetSignalProperty().Resolution.Value = Resolution.ResolutionEnum.Dp2;
            }

            if (lora.Multiplier == 0.001)
            {
                iSig.GetSignalProperty().Resolution.Value = Resolution.ResolutionEnum.Dp3;
            }
        }
        #endregion

        /// <summary>
        /// The service is fetched from the factory on every access rather than stored in a field.
        /// </summary>
        private IEventService EvtService => FactoryEventService.GetEventService();
    }
}
