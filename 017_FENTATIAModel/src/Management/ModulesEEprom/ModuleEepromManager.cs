/*
 * Keeps four stores of EEPromObject entries, for the 2A eeprom, the 2B eeprom, the radio table and
 * the table1 RAM input. Each store is keyed first by module id and then by a firmware revision
 * string. Token requests are routed through OnProcessToken: Add requests create or update one
 * entry, Get requests return one module's map, one entry or a shallow copy of a whole store, and
 * the serialization pair turns all four stores into an XML string and merges one back in. A
 * compile cycle must run in order: StartCompiling parks the live stores in the Old* properties and
 * starts empty ones, Add requests refill them, and StopCompiling compares them with the parked
 * data to settle each entry's IsChanged flag. Separate requests read or force the IsChanged flags
 * of one module across all four stores.
 */
using FENTATIA.Model.Management.Tokens;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using FENTATIA.Model.Management.ModulesEEprom.SerializzationElements;
using FENTATIA.Model.Management.ModulesEEprom.Tokens.Request;
using FENTATIA.Model.Management.ModulesEEprom.Tokens.Response;
using FENTATIA.Model.Serializations.Common;

namespace FENTATIA.Model.Management.ModulesEEprom
{
    /// <summary>
    /// Token-driven manager built on the Manager base. All state lives in the eight store
    /// properties, and every handler below reads or replaces them by module id and firmware
    /// revision.
    /// </summary>
    public class ModuleEepromManager : Manager
    {
        /// <summary>
        /// Shared instance created by the static constructor. The constructor is also public, so
        /// other instances can exist alongside it, each with its own stores.
        /// </summary>
        public static ModuleEepromManager Instance { get; private set; }

        /// <summary>
        /// Runs once per application domain, before the class is first used, so Instance holds an
        /// object from the first access onward.
        /// </summary>
        static ModuleEepromManager()
        {
            if (Instance == null) { Instance = new ModuleEepromManager(); }
        }

        /// <summary>
        /// Builds the four live stores before the Reset call from the Manager base. The Old* stores
        /// stay null until StartCompiling assigns them.
        /// </summary>
        public ModuleEepromManager()
        {
            Module2AEepromsList = new Dictionary<int, Dictionary<string, EEPromObject>>();
            Module2BEepromsList = new Dictionary<int, Dictionary<string, EEPromObject>>();
            ModuleRadioTableList = new Dictionary<int, Dictionary<string, EEPromObject>>();
            ModuleTable1RamInputList = new Dictionary<int, Dictionary<string, EEPromObject>>();
            Reset();
        }

        /// <summary>
        /// Live 2A eeprom store, keyed by module id and then by firmware revision. The private
        /// setter lets StartCompiling swap in a new dictionary, so the object this property returns
        /// can change during a compile cycle.
        /// </summary>
        protected Dictionary<int, Dictionary<string, EEPromObject>> Module2AEepromsList { get; private set; }

        protected Dictionary<int, Dictionary<string, EEPromObject>> Module2BEepromsList { get; private set; }

        protected Dictionary<int, Dictionary<string, EEPromObject>> ModuleRadioTableList { get; private set; }

        protected Dictionary<int, Dictionary<string, EEPromObject>> ModuleTable1RamInputList { get; private set; }

        /// <summary>
        /// Holds the 2A store as it was when StartCompiling last ran, so StopCompiling can compare
        /// against it. The property is null until StartCompiling runs, which means StopCompiling
        /// must not be handled before the first StartCompiling.
        /// </summary>
        protected Dictionary<int, Dictionary<string, EEPromObject>> OldModule2AEepromsList { get; private set; }

        /// <summary>
        /// Parked 2B store, set and used in the same way as OldModule2AEepromsList.
        /// </summary>
        protected Dictionary<int, Dictionary<string, EEPromObject>> OldModule2BEepromsList { get; private set; }

        /// <summary>
        /// Parked radio table store, set and used in the same way as OldModule2AEepromsList.
        /// </summary>
        protected Dictionary<int, Dictionary<string, EEPromObject>> OldModuleRadioTableList { get; private set; }

        /// <summary>
        /// Parked table1 RAM input store, set and used in the same way as OldModule2AEepromsList.
        /// </summary>
        protected Dictionary<int, Dictionary<string, EEPromObject>> OldModuleTable1RamInputList { get; private set; }

        /// <summary>
        /// Picks a handler by testing the token's runtime type in sequence, and the first match
        /// handles it. A token of any other type gets null. Add, compile, set-status and
        /// deserialization handlers also return null, so callers cannot use a null result to tell
        /// whether a token was recognised.
        /// </summary>
        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            if (token is AddModule2AEepromTokenRequest)
            {
                return OnProcessTokenAddModule2AEepromTokenRequest(token as AddModule2AEepromTokenRequest);
            }

            if (token is AddModule2BEepromTokenRequest)
            {
                return OnProcessTokenAddModule2BEepromTokenRequest(token as AddModule2BEepromTokenRequest);
            }

            if (token is GetModule2AEepromTokenRequest)
            {
                return OnProcessTokenGetModule2AEepromTokenRequest(token as GetModule2AEepromTokenRequest);
            }

            if (token is GetModule2BEepromTokenRequest)
            {
                return OnProcessTokenGetModule2BEepromTokenRequest(token as GetModule2BEepromTokenRequest);
            }

            if (token is GetModule2AEepromFromRevisionTokenRequest)
            {
                return OnProcessTokenGetModule2AEepromFromRevisionTokenResponse(token as GetModule2AEepromFromRevisionTokenRequest);
            }

            if (token is GetModule2BEepromFromRevisionTokenRequest)
            {
                return OnProcessTokenGetModule2BEepromFromRevisionTokenResponse(token as GetModule2BEepromFromRevisionTokenRequest);
            }

            if (token is AddModuleRadioTableTokenRequest)
            {
                return OnProcessTokenAddModuleRadioTableTokenRequest(token as AddModuleRadioTableTokenRequest);
            }

            if (token is GetModuleRadioTableTokenRequest)
            {
                return OnProcessTokenGetModuleRadioTableTokenRequest(token as GetModuleRadioTableTokenRequest);
            }

            if (token is GetModuleRadioTableFromRevisionTokenRequest)
            {
                return OnProcessTokenGetModuleRadioTableFromRevisionTokenRequest(token as GetModuleRadioTableFromRevisionTokenRequest);

            }

            if (token is AddModuleTable1RamInputTokenRequest)
            {
                return OnProcessTokenAddModuleRamTableTokenRequest(token as AddModuleTable1RamInputTokenRequest);
            }

            if (token is GetModuleTable1RamInputTokenRequest)
            {
                return OnProcessTokenGetModuleRamTableTokenRequest(token as GetModuleTable1RamInputTokenRequest);
            }

            if (token is GetModuleTable1RamInputFromRevisionTokenRequest)
            {
                return OnProcessTokenGetModuleRamTableFromRevisionTokenRequest(token as GetModuleTable1RamInputFromRevisionTokenRequest);
            }

            if (token is SerializationTokenRequest)
            {
                return OnProcessTokenSerializationTokenRequest(token as SerializationTokenRequest);
            }

            if (token is DeSerializationTokenRequest)
            {
                return OnProcessTokenDeSerializationTokenRequest(token as DeSerializationTokenRequest);
            }

            if (token is StartCompilingModuleDataTokenRequest)
            {
                return OnProcessTokenStartCompilingModuleDataTokenRequest(token as StartCompilingModuleDataTokenRequest);
            }

            if (token is StopCompilingModuleDataTokenRequest)
            {
                return OnProcessTokenStopCompilingModuleDataTokenRequest(token as StopCompilingModuleDataTokenRequest);
            }

            if (token is SetModuleDataChangedAfterDownloadStatusTokenRequest)
            {
                return OnProcessTokenSetModuleDataChangedAfterDownloadStatusTokenRequest(token as SetModuleDataChangedAfterDownloadStatusTokenRequest);
            }

            if (token is GetIfDataChangedTokenRequest)
            {
                return OnProcessTokenGetIfEepromChangedTokenRequest(token as GetIfDataChangedTokenRequest);
            }

            if (token is GetAllModule2AEepromTokenRequest)
            {
                return OnProcessTokenGetAllModule2AEepromTokenRequest(token as GetAllModule2AEepromTokenRequest);
            }

            if (token is GetAllModule2BEepromTokenRequest)
            {
                return OnProcessTokenGetAllModule2BEepromTokenRequest(token as GetAllModule2BEepromTokenRequest);
            }

            if (token is GetAllModuleRadioTableTokenRequest)
            {
                return OnProcessTokenGetAllModuleRadioTableTokenRequest(token as GetAllModuleRadioTableTokenRequest);
            }

            if (token is GetAllModuleTable1RamInputTokenRequest)
            {
                return OnProcessTokenGetAllModuleTable1RamInputTokenRequest(token as GetAllModuleTable1RamInputTokenRequest);
            }

            return null;
        }

        /// <summary>
        /// Returns a new outer dictionary copied from the live store. Adding or removing modules in
        /// the copy leaves the store untouched, but the inner revision maps and their EEPromObjects
        /// are the same objects the store holds.
        /// </summary>
        private TokenResponse OnProcessTokenGetAllModuleTable1RamInputTokenRequest(GetAllModuleTable1RamInputTokenRequest request)
        {
            return new GetAllModuleTable1RamInputTokenResponse(request, new Dictionary<int, Dictionary<string, EEPromObject>>(ModuleTable1RamInputList));
        }

        /// <summary>
        /// Shallow copy of the radio table store, made in the same way as the RAM input copy above.
        /// Inner maps and entries are shared with the store.
        /// </summary>
        private TokenResponse OnProcessTokenGetAllModuleRadioTableTokenRequest(GetAllModuleRadioTableTokenRequest request)
        {
            return new GetAllModuleRadioTableTokenResponse(request, new Dictionary<int, Dictionary<string, EEPromObject>>(ModuleRadioTableList));
        }

        /// <summary>
        /// Shallow copy of the 2A store. Inner maps and entries are shared with the store.
        /// </summary>
        private TokenResponse OnProcessTokenGetAllModule2AEepromTokenRequest(GetAllModule2AEepromTokenRequest request)
        {
            return new GetAllModule2AEepromTokenResponse(request, new Dictionary<int, Dictionary<string, EEPromObject>>(Module2AEepromsList));
        }

        /// <summary>
        /// Shallow copy of the 2B store. Inner maps and entries are shared with the store.
        /// </summary>
        private TokenResponse OnProcessTokenGetAllModule2BEepromTokenRequest(GetAllModule2BEepromTokenRequest request)
        {
            return new GetAllModule2BEepromTokenResponse(request, new Dictionary<int, Dictionary<string, EEPromObject>>(Module2BEepromsList));
        }

        /// <summary>
        /// Answers true as soon as any entry of the module has IsChanged set, checking the stores
        /// in the order 2A, 2B, radio table, RAM input. The answer is false when no entry is
        /// flagged, including when the module id is absent from all four stores.
        /// </summary>
        private TokenResponse OnProcessTokenGetIfEepromChangedTokenRequest(GetIfDataChangedTokenRequest request)
        {
            if (Module2AEepromsList.ContainsKey(request.ModuleId))
            {
                if (Module2AEepromsList[request.ModuleId].Any(eepromOfModule => eepromOfModule.Value.IsChanged))
                {
                    return new GetIfDataChangedTokenResponse(request, true);
                }
            }

            if (Module2BEepromsList.ContainsKey(request.ModuleId))
            {
                if (Module2BEepromsList[request.ModuleId].Any(eepromOfModule => eepromOfModule.Value.IsChanged))
                {
                    return new GetIfDataChangedTokenResponse(request, true);
                }
            }
            if (ModuleRadioTableList.ContainsKey(request.ModuleId))
            {
                if (ModuleRadioTableList[request.ModuleId].Any(radioTable => radioTable.Value.IsChanged))
                {
                    return new GetIfDataChangedTokenResponse(request, true);
                }
            }
            if (ModuleTable1RamInputList.ContainsKey(request.ModuleId))
            {
                if (ModuleTable1RamInputList[request.ModuleId].Any(ramTable => ramTable.Value.IsChanged))
                {
                    return new GetIfDataChangedTokenResponse(request, true);
                }
            }

            return new GetIfDataChangedTokenResponse(request, false);
        }

        /// <summary>
        /// Forces IsChanged to the requested value on every entry of the module in all four stores.
        /// For example, passing false after a download clears the module, and a later
        /// GetIfDataChanged then answers false until an Add or StopCompiling sets a flag again.
        /// Stores that lack the module are skipped. No response is produced.
        /// </summary>
        private TokenResponse OnProcessTokenSetModuleDataChangedAfterDownloadStatusTokenRequest(SetModuleDataChangedAfterDownloadStatusTokenRequest request)
        {
            if (Module2AEepromsList.ContainsKey(request.ModuleId))
            {
                foreach (var eepromOfModule in Module2AEepromsList[request.ModuleId])
                {
                    eepromOfModule.Value.IsChanged = request.IsChanged;
                }
            }

            if (Module2BEepromsList.ContainsKey(request.ModuleId))
            {
                foreach (var eepromOfModule in Module2BEepromsList[request.ModuleId])
                {
                    eepromOfModule.Value.IsChanged = request.IsChanged;
                }
            }

            if (ModuleRadioTableList.ContainsKey(request.ModuleId))
            {
                foreach (var radioTable in ModuleRadioTableList[request.ModuleId])
                {
                    radioTable.Value.IsChanged = request.IsChanged;
                }
            }

            if (ModuleTable1RamInputList.ContainsKey(request.ModuleId))
            {
                foreach (var ramTable in ModuleTable1RamInputList[request.ModuleId])
                {
                    ramTable.Value.IsChanged = request.IsChanged;
                }
            }

            return null;
        }

        /// <summary>
        /// Begins a compile cycle. The live dictionaries are moved, not copied, into the Old*
        /// properties, and empty ones take their place to receive the Add requests that follow.
        /// Per-module maps returned earlier by Get requests still belong to the parked data, not to
        /// the new stores.
        /// </summary>
        private TokenResponse OnProcessTokenStartCompilingModuleDataTokenRequest(StartCompilingModuleDataTokenRequest request)
        {
            OldModule2AEepromsList = Module2AEepromsList;
            OldModule2BEepromsList = Module2BEepromsList;
            OldModuleRadioTableList = ModuleRadioTableList;
            OldModuleTable1RamInputList = ModuleTable1RamInputList;
            Module2AEepromsList = new Dictionary<int, Dictionary<string, EEPromObject>>();
            Module2BEepromsList = new Dictionary<int, Dictionary<string, EEPromObject>>();
            ModuleRadioTableList = new Dictionary<int, Dictionary<string, EEPromObject>>();
            ModuleTable1RamInputList = new Dictionary<int, Dictionary<string, EEPromObject>>();
            // Between this point and StopCompiling, Get requests see only what has been added
            // since the cycle began.
            return null;
        }

        /// <summary>
        /// Ends a compile cycle. It walks each module in the new stores and compares each revision
        /// that also existed before StartCompiling, then clears the parked stores. Modules that
        /// were parked but not re-added are dropped without trace, and revisions that are new keep
        /// the flag their Add gave them.
        /// </summary>
        private TokenResponse OnProcessTokenStopCompilingModuleDataTokenRequest(StopCompilingModuleDataTokenRequest request)
        {
            foreach (var module2AEepromOfModuleId in Module2AEepromsList)
            {
                // Becomes true when some revision of this module holds Eeprom data that differs
                // from the parked data. The module's whole revision map is then flagged as
                // changed.
                var compare = false;
                foreach (var module2AEepromFwVersion in module2AEepromOfModuleId.Value)
                {
                    // Only revisions present in both the parked and the new store take part. A
                    // revision added for the first time is neither compared nor able to set
                    // compare.
                    if (OldModule2AEepromsList.ContainsKey(module2AEepromOfModuleId.Key) && OldModule2AEepromsList[module2AEepromOfModuleId.Key].ContainsKey(module2AEepromFwVersion.Key))
                    {
                        // Equality is decided by the Eeprom value's own Equals.
                        if (OldModule2AEepromsList[module2AEepromOfModuleId.Key][module2AEepromFwVersion.Key].Eeprom.Equals(module2AEepromFwVersion.Value.Eeprom))
                        {
                            // This step can only clear a flag, and only when the data is equal and
                            // the parked entry was not flagged. Example: revision "1.0" parked
                            // with IsChanged false and re-added with equal data ends with
                            // IsChanged false, even if its Add had just set it. If the parked
                            // entry was still flagged, because it was never downloaded, the new
                            // flag is kept.
                            if (!OldModule2AEepromsList[module2AEepromOfModuleId.Key][module2AEepromFwVersion.Key].IsChanged) module2AEepromFwVersion.Value.IsChanged = false;
                        }
                        else
                        {
                            compare = true;
                            // The first difference is enough. Revisions later in this module's map
                            // are not compared, because the next step flags all of them anyway.
                            break;
                        }
                    }
                }

                // Example: module 3 re-adds "1.0" unchanged and "1.1" with new data. Entry "1.0"
                // is cleared first, then "1.1" sets compare, and this loop marks both "1.0" and
                // "1.1" as changed.
                if (compare) foreach (var element in module2AEepromOfModuleId.Value) { element.Value.IsChanged = true; }
            }

            // The same comparison for the 2B store against OldModule2BEepromsList.
            foreach (var module2BEepromOfModuleId in Module2BEepromsList)
            {
                var compare = false;
                foreach (var module2BEepromFwVersion in module2BEepromOfModuleId.Value)
                {
                    if (OldModule2BEepromsList.ContainsKey(module2BEepromOfModuleId.Key) && OldModule2BEepromsList[module2BEepromOfModuleId.Key].ContainsKey(module2BEepromFwVersion.Key))
                    {
                        if (OldModule2BEepromsList[module2BEepromOfModuleId.Key][module2BEepromFwVersion.Key].Eeprom.Equals(module2BEepromFwVersion.Value.Eeprom))
                        {
                            if (!OldModule2BEepromsList[module2BEepromOfModuleId.Key][module2BEepromFwVersion.Key].IsChanged) module2BEepromFwVersion.Value.IsChanged = false;
                        }
                        else
                        {
                            compare = true;
                            break;
                        }
                    }
                }

                if (compare) foreach (var element in module2BEepromOfModuleId.Value) { element.Value.IsChanged = true; }
            }

            // The same comparison for the radio table store against OldModuleRadioTableList.
            foreach (var moduleRadioTableOfModuleId in ModuleRadioTableList)
            {
                var compare = false;
                foreach (var moduleRadioTableFwVersion in moduleRadioTableOfModuleId.Value)
                {
                    if (OldModuleRadioTableList.ContainsKey(moduleRadioTableOfModuleId.Key) && OldModuleRadioTableList[moduleRadioTableOfModuleId.Key].ContainsKey(moduleRadioTableFwVersion.Key))
                    {
                        if (OldModuleRadioTableList[moduleRadioTableOfModuleId.Key][moduleRadioTableFwVersion.Key].Eeprom.Equals(moduleRadioTableFwVersion.Value.Eeprom))
                        {
                            if (!OldModuleRadioTableList[moduleRadioTableOfModuleId.Key][moduleRadioTableFwVersion.Key].IsChanged) moduleRadioTableFwVersion.Value.IsChanged = false;
                        }
                        else
                        {
                            compare = true;
                            break;
                        }
                    }
                }

                if (compare) foreach (var element in moduleRadioTableOfModuleId.Value) { element.Value.IsChanged = true; }
            }

            // The same comparison for the table1 RAM input store against
            // OldModuleTable1RamInputList.
            foreach (var moduleTable1RamInputOfModuleId in ModuleTable1RamInputList)
            {
                var compare = false;
                foreach (var moduleRamTableInputFwVersion in moduleTable1RamInputOfModuleId.Value)
                {
                    if (OldModuleTable1RamInputList.ContainsKey(moduleTable1RamInputOfModuleId.Key) && OldModuleTable1RamInputList[moduleTable1RamInputOfModuleId.Key].ContainsKey(moduleRamTableInputFwVersion.Key))
                    {
                        if (OldModuleTable1RamInputList[moduleTable1RamInputOfModuleId.Key][moduleRamTableInputFwVersion.Key].Eeprom.Equals(moduleRamTableInputFwVersion.Value.Eeprom))
                        {
                            if (!OldModuleTable1RamInputList[moduleTable1RamInputOfModuleId.Key][moduleRamTableInputFwVersion.Key].IsChanged) moduleRamTableInputFwVersion.Value.IsChanged = false;
                        }
                        else
                        {
                            compare = true;
                            break;
                        }
                    }
                }

                if (compare) foreach (var element in moduleTable1RamInputOfModuleId.Value) { element.Value.IsChanged = true; }
            }

            // The outer parked maps are emptied but stay non-null, so a second StopCompiling
            // without a new StartCompiling finds no parked revisions and changes no flags. The
            // inner maps are not cleared themselves, so earlier Get results that still hold them
            // keep their contents.
            OldModule2AEepromsList.Clear();
            OldModule2BEepromsList.Clear();
            OldModuleRadioTableList.Clear();
            OldModuleTable1RamInputList.Clear();
            return null;
        }

        /// <summary>
        /// Parses the XML held in request.TheDoc and merges it into the four live stores without
        /// clearing them first. Modules and revisions absent from the document keep their current
        /// entries. IsChanged is copied from the document as is, rather than worked out through
        /// SetEepromIsChanged.
        /// </summary>
        private TokenResponse OnProcessTokenDeSerializationTokenRequest(DeSerializationTokenRequest request)
        {
            SerializableRoot sr = Load(request.TheDoc);
            foreach (var moduleElement2A in sr.SerializableModule2AEepromList)
            {
                // The 'as' cast makes any list element that is not a SerializableModule be skipped
                // silently. The same applies to firmware elements that are not
                // SerializableFirmware.
                var sm = moduleElement2A as SerializableModule;

                if (sm != null)
                {
                    foreach (var fwPacket in sm.SerializableFirmwareList)
                    {
                        var sf = fwPacket as SerializableFirmware;

                        if (sf != null)
                        {
                            // The module's revision map is created on first sight, so a module
                            // that appears in the document with no usable firmware elements gets
                            // no map at all.
                            if (!Module2AEepromsList.ContainsKey(sm.Id))
                            {
                                Module2AEepromsList.Add(sm.Id, new Dictionary<string, EEPromObject>());
                            }

                            // Either branch stores a newly built EEPromObject under the revision,
                            // replacing any existing one. Anyone still holding the old 2A entry
                            // object does not see the loaded values.
                            if (Module2AEepromsList[sm.Id].ContainsKey(sf.FwRevision))
                            {
                                var e = new EEPromObject
                                {
                                    Eeprom = sf.Eeprom,
                                    IsChanged = sf.IsChanged,
                                    CommandFrame = sf.CommandFrame
                                };
                                Module2AEepromsList[sm.Id][sf.FwRevision] = e;
                            }
                            else
                            {
                                var e = new EEPromObject
                                {
                                    Eeprom = sf.Eeprom,
                                    IsChanged = sf.IsChanged,
                                    CommandFrame = sf.CommandFrame

                                };

                                Module2AEepromsList[sm.Id][sf.FwRevision] = e;
                            }
                        }
                    }
                }
            }

            foreach (var moduleElement2B in sr.SerializableModule2BEepromList)
            {
                var sm = moduleElement2B as SerializableModule;

                if (sm != null)
                {
                    foreach (var fwPacket in sm.SerializableFirmwareList)
                    {
                        var sf = fwPacket as SerializableFirmware;

                        if (sf != null)
                        {
                            // Creates the 2B module map on first use, as for 2A.
                            if (!Module2BEepromsList.ContainsKey(sm.Id))
                            {
                                Module2BEepromsList.Add(sm.Id, new Dictionary<string, EEPromObject>());
                            }

                            // 2B entries are replaced by new objects in both branches, as for 2A.
                            if (Module2BEepromsList[sm.Id].ContainsKey(sf.FwRevision))
                            {
                                var e = new EEPromObject
                                {
                                    Eeprom = sf.Eeprom,
                                    IsChanged = sf.IsChanged,
                                    CommandFrame = sf.CommandFrame
                                };
                                Module2BEepromsList[sm.Id][sf.FwRevision] = e;
                            }
                            else
                            {
                                var e = new EEPromObject
                                {
                                    Eeprom = sf.Eeprom,
                                    IsChanged = sf.IsChanged,
                                    CommandFrame = sf.CommandFrame

                                };

                                Module2BEepromsList[sm.Id][sf.FwRevision] = e;
                            }
                        }
                    }
                }
            }

            foreach (var moduleRadioTableElement in sr.SerializableModuleRadioTableList)
            {
                var sm = moduleRadioTableElement as SerializableModule;

                if (sm != null)
                {
                    foreach (var fwPacket in sm.SerializableFirmwareList)
                    {
                        var sf = fwPacket as SerializableFirmware;

                        if (sf != null)
                        {
                            // Creates the radio table module map on first use.
                            if (!ModuleRadioTableList.ContainsKey(sm.Id))
                            {
                                ModuleRadioTableList.Add(sm.Id, new Dictionary<string, EEPromObject>());
                            }

                            // Unlike 2A and 2B, an existing radio table entry is updated in place,
                            // so references already handed out by Get requests see the loaded
                            // Eeprom, IsChanged and CommandFrame.
                            if (ModuleRadioTableList[sm.Id].ContainsKey(sf.FwRevision))
                            {
                                ModuleRadioTableList[sm.Id][sf.FwRevision].Eeprom = sf.Eeprom;
                                ModuleRadioTableList[sm.Id][sf.FwRevision].IsChanged = sf.IsChanged;
                                ModuleRadioTableList[sm.Id][sf.FwRevision].CommandFrame = sf.CommandFrame;
                            }
                            else
                            {
                                var e = new EEPromObject
                                {
                                    Eeprom = sf.Eeprom,
                                    IsChanged = sf.IsChanged,
                                    CommandFrame = sf.CommandFrame

                                };

                                ModuleRadioTableList[sm.Id][sf.FwRevision] = e;
                            }
                        }
                    }
                }
            }

            foreach (var moduleRamTableInputElement in sr.SerializableModuleRamTableList)
            {
                var sm = moduleRamTableInputElement as SerializableModule;

                if (sm != null)
                {
                    foreach (var fwPacket in sm.SerializableFirmwareList)
                    {
                        var sf = fwPacket as SerializableFirmware;

                        if (sf != null)
                        {
                            // Creates the RAM input module map on first use.
                            if (!ModuleTable1RamInputList.ContainsKey(sm.Id))
                            {
                                ModuleTable1RamInputList.Add(sm.Id, new Dictionary<string, EEPromObject>());
                            }

                            // An existing RAM input entry is updated in place, as for the radio
                            // table.
                            if (ModuleTable1RamInputList[sm.Id].ContainsKey(sf.FwRevision))
                            {
                                ModuleTable1RamInputList[sm.Id][sf.FwRevision].Eeprom = sf.Eeprom;
                                ModuleTable1RamInputList[sm.Id][sf.FwRevision].IsChanged = sf.IsChanged;
                                ModuleTable1RamInputList[sm.Id][sf.FwRevision].CommandFrame = sf.CommandFrame;
                            }
                            else
                            {
                                var e = new EEPromObject
                                {
                                    Eeprom = sf.Eeprom,
                                    IsChanged = sf.IsChanged,
                                    CommandFrame = sf.CommandFrame

                                };

                                ModuleTable1RamInputList[sm.Id][sf.FwRevision] = e;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Turns all four live stores into one XML string. Each module id becomes a
        /// SerializableModule, and each revision becomes a SerializableFirmware carrying the
        /// Eeprom, the IsChanged flag and the CommandFrame. A null request yields null and nothing
        /// is serialized.
        /// </summary>
        private TokenResponse OnProcessTokenSerializationTokenRequest(SerializationTokenRequest request)
        {
            if (request == null) return null;

            var sr = new SerializableRoot();
            foreach (var element2A in Module2AEepromsList)
            {
                // The Id of each module and the FwRevision of each firmware are the keys that
                // DeSerialization uses again when it rebuilds the stores.
                var sm = new SerializableModule { Id = element2A.Key };

                foreach (var element in element2A.Value)
                {
                    var sf = new SerializableFirmware
                    {
                        FwRevision = element.Key,
                        Eeprom = element.Value.Eeprom,
                        IsChanged = element.Value.IsChanged,
                        CommandFrame = element.Value.CommandFrame
                    };
                    sm.Addfirmware(sf);
                }

                // Adds to the 2A group, which DeSerialization reads back from
                // SerializableModule2AEepromList.
                sr.AddModule2AEpromTableList(sm);
            }
            foreach (var element2B in Module2BEepromsList)
            {
                var sm = new SerializableModule { Id = element2B.Key };

                foreach (var element in element2B.Value)
                {
                    var sf = new SerializableFirmware { FwRevision = element.Key, Eeprom = element.Value.Eeprom, IsChanged = element.Value.IsChanged, CommandFrame = element.Value.CommandFrame };
                    sm.Addfirmware(sf);
                }

                // Adds to the 2B group, which DeSerialization reads back from
                // SerializableModule2BEepromList.
                sr.AddModule2BEpromTableList(sm);
            }

            foreach (var elementRadio in ModuleRadioTableList)
            {
                var sm = new SerializableModule { Id = elementRadio.Key };

                foreach (var element in elementRadio.Value)
                {
                    var sf = new SerializableFirmware { FwRevision = element.Key, Eeprom = element.Value.Eeprom, IsChanged = element.Value.IsChanged, CommandFrame = element.Value.CommandFrame };
                    sm.Addfirmware(sf);
                }

                // Adds to the radio group, which DeSerialization reads back from
                // SerializableModuleRadioTableList.
                sr.AddModuleRadioTable(sm);
            }

            foreach (var elementRamTableInput in ModuleTable1RamInputList)
            {
                var sm = new SerializableModule { Id = elementRamTableInput.Key };

                foreach (var element in elementRamTableInput.Value)
                {
                    var sf = new SerializableFirmware { FwRevision = element.Key, Eeprom = element.Value.Eeprom, IsChanged = element.Value.IsChanged, CommandFrame = element.Value.CommandFrame };
                    sm.Addfirmware(sf);
                }

                // Adds to the RAM group, which DeSerialization reads back from
                // SerializableModuleRamTableList.
                sr.AddModuleRamTable(sm);
            }
            // The string is produced only after all four groups are filled. Modules and revisions
            // appear in the enumeration order of the dictionaries.
            var i = SaveToString(sr);

            return new SerializationTokenResponse(request, i);
        }

        /// <summary>
        /// A known module's live revision map is handed over itself, not a copy, so later Add
        /// requests show up in it until StartCompiling swaps the store. An unknown module gets a
        /// new empty map, and writing to that map does not reach the store.
        /// </summary>
        private TokenResponse OnProcessTokenGetModuleRadioTableTokenRequest(GetModuleRadioTableTokenRequest request)
        {
            if (request == null) return null;

            if (ModuleRadioTableList.ContainsKey(request.ModuleId)) return new GetModuleRadioTableTokenResponse(request, ModuleRadioTableList[request.ModuleId]);

            return new GetModuleRadioTableTokenResponse(request, new Dictionary<string, EEPromObject>());
        }

        /// <summary>
        /// Returns the stored radio table entry itself. When the module or the revision is missing,
        /// it returns a new default EEPromObject that is not kept in the store.
        /// </summary>
        private TokenResponse OnProcessTokenGetModuleRadioTableFromRevisionTokenRequest(GetModuleRadioTableFromRevisionTokenRequest request)
        {
            if (request == null) return null;

            if (ModuleRadioTableList.ContainsKey(request.ModuleId) && ModuleRadioTableList[request.ModuleId].ContainsKey(request.FwRevision))
                return new GetModuleRadioTableFromRevisionTokenResponse(request, ModuleRadioTableList[request.ModuleId][request.FwRevision]);

            return new GetModuleRadioTableFromRevisionTokenResponse(request, new EEPromObject());
        }

        /// <summary>
        /// Same pattern as the radio table lookup: the live 2A map for a known module, otherwise a
        /// detached empty map.
        /// </summary>
        private TokenResponse OnProcessTokenGetModule2AEepromTokenRequest(GetModule2AEepromTokenRequest request)
        {
            if (request == null) return null;

            if (Module2AEepromsList.ContainsKey(request.ModuleId)) return new GetModule2AEepromTokenResponse(request, Module2AEepromsList[request.ModuleId]);

            return new GetModule2AEepromTokenResponse(request, new Dictionary<string, EEPromObject>());
        }

        /// <summary>
        /// Live 2B map for a known module, otherwise a detached empty map.
        /// </summary>
        private TokenResponse OnProcessTokenGetModule2BEepromTokenRequest(GetModule2BEepromTokenRequest request)
        {
            if (request == null) return null;

            if (Module2BEepromsList.ContainsKey(request.ModuleId)) return new GetModule2BEepromTokenResponse(request, Module2BEepromsList[request.ModuleId]);

            return new GetModule2BEepromTokenResponse(request, new Dictionary<string, EEPromObject>());
        }

        /// <summary>
        /// Stored 2A entry for the module and revision, otherwise a new default EEPromObject that
        /// is not kept in the store.
        /// </summary>
        private TokenResponse OnProcessTokenGetModule2AEepromFromRevisionTokenResponse(GetModule2AEepromFromRevisionTokenRequest request)
        {
            if (request == null) return null;

            if (Module2AEepromsList.ContainsKey(request.ModuleId) && Module2AEepromsList[request.ModuleId].ContainsKey(request.FwRevision))
                return new GetModule2AEepromFromRevisionTokenResponse(request, Module2AEepromsList[request.ModuleId][request.FwRevision]);

            return new GetModule2AEepromFromRevisionTokenResponse(request, new EEPromObject());
        }

        /// <summary>
        /// Stored 2B entry for the module and revision, otherwise a new default EEPromObject that
        /// is not kept in the store.
        /// </summary>
        private TokenResponse OnProcessTokenGetModule2BEepromFromRevisionTokenResponse(GetModule2BEepromFromRevisionTokenRequest request)
        {
            if (request == null) return null;

            if (Module2BEepromsList.ContainsKey(request.ModuleId) && Module2BEepromsList[request.ModuleId].ContainsKey(request.FwRevision))
                return new GetModule2BEepromFromRevisionTokenResponse(request, Module2BEepromsList[request.ModuleId][request.FwRevision]);

            return new GetModule2BEepromFromRevisionTokenResponse(request, new EEPromObject());
        }

        /// <summary>
        /// Creates or updates the 2A entry for a module and revision. The module map is created on
        /// demand, and no response is returned.
        /// </summary>
        private TokenResponse OnProcessTokenAddModule2AEepromTokenRequest(AddModule2AEepromTokenRequest request)
        {
            if (request == null) return null;

            if (!Module2AEepromsList.ContainsKey(request.ModuleId))
            {
                Module2AEepromsList.Add(request.ModuleId, new Dictionary<string, EEPromObject>());
            }

            // SetEepromIsChanged receives the incoming data while the entry still holds its
            // previous Eeprom. Moving the call after the Eeprom assignment would pass it the value
            // already stored.
            if (Module2AEepromsList[request.ModuleId].ContainsKey(request.FwRevision))
            {
                Module2AEepromsList[request.ModuleId][request.FwRevision].SetEepromIsChanged(request.Eeprom);
                Module2AEepromsList[request.ModuleId][request.FwRevision].Eeprom = request.Eeprom;
                Module2AEepromsList[request.ModuleId][request.FwRevision].CommandFrame = request.CommandFrame;
            }
            else
            {
                // The empty entry is added first so that the indexer lookups below find it.
                // SetEepromIsChanged then runs against a default EEPromObject as the previous
                // state.
                Module2AEepromsList[request.ModuleId].Add(request.FwRevision, new EEPromObject());
                Module2AEepromsList[request.ModuleId][request.FwRevision].SetEepromIsChanged(request.Eeprom);
                Module2AEepromsList[request.ModuleId][request.FwRevision].Eeprom = request.Eeprom;
                Module2AEepromsList[request.ModuleId][request.FwRevision].CommandFrame = request.CommandFrame;
            }

            return null;
        }

        /// <summary>
        /// Creates or updates a 2B entry with the same order of steps as the 2A add: flag first,
        /// then Eeprom, then CommandFrame.
        /// </summary>
        private TokenResponse OnProcessTokenAddModule2BEepromTokenRequest(AddModule2BEepromTokenRequest request)
        {
            if (request == null) return null;

            if (!Module2BEepromsList.ContainsKey(request.ModuleId))
            {
                Module2BEepromsList.Add(request.ModuleId, new Dictionary<string, EEPromObject>());
            }

            if (Module2BEepromsList[request.ModuleId].ContainsKey(request.FwRevision))
            {
                Module2BEepromsList[request.ModuleId][request.FwRevision].SetEepromIsChanged(request.Eeprom);
                Module2BEepromsList[request.ModuleId][request.FwRevision].Eeprom = request.Eeprom;
                Module2BEepromsList[request.ModuleId][request.FwRevision].CommandFrame = request.CommandFrame;
            }
            else
            {
                Module2BEepromsList[request.ModuleId].Add(request.FwRevision, new EEPromObject());
                Module2BEepromsList[request.ModuleId][request.FwRevision].SetEepromIsChanged(request.Eeprom);
                Module2BEepromsList[request.ModuleId][request.FwRevision].Eeprom = request.Eeprom;
                Module2BEepromsList[request.ModuleId][request.FwRevision].CommandFrame = request.CommandFrame;
            }

            return null;
        }

        /// <summary>
        /// Creates or updates a radio table entry with the same order of steps as the 2A add.
        /// </summary>
        private TokenResponse OnProcessTokenAddModuleRadioTableTokenRequest(AddModuleRadioTableTokenRequest request)
        {
            if (request == null) return null;

            if (!ModuleRadioTableList.ContainsKey(request.ModuleId))
            {
                ModuleRadioTableList.Add(request.ModuleId, new Dictionary<string, EEPromObject>());
            }

            if (ModuleRadioTableList[request.ModuleId].ContainsKey(request.FwRevision))
            {
                ModuleRadioTableList[request.ModuleId][request.FwRevision].SetEepromIsChanged(request.Eeprom);
                ModuleRadioTableList[request.ModuleId][request.FwRevision].Eeprom = request.Eeprom;
                ModuleRadioTableList[request.ModuleId][request.FwRevision].CommandFrame = request.CommandFrame;
            }
            else
            {
                ModuleRadioTableList[request.ModuleId].Add(request.FwRevision, new EEPromObject());
                ModuleRadioTableList[request.ModuleId][request.FwRevision].SetEepromIsChanged(request.Eeprom);
                ModuleRadioTableList[request.ModuleId][request.FwRevision].Eeprom = request.Eeprom;
                ModuleRadioTableList[request.ModuleId][request.FwRevision].CommandFrame = request.CommandFrame;
            }

            return null;
        }

        /// <summary>
        /// Creates or updates a table1 RAM input entry with the same order of steps as the 2A add.
        /// </summary>
        private TokenResponse OnProcessTokenAddModuleRamTableTokenRequest(AddModuleTable1RamInputTokenRequest request)
        {
            if (request == null) return null;

            if (!ModuleTable1RamInputList.ContainsKey(request.ModuleId))
            {
                ModuleTable1RamInputList.Add(request.ModuleId, new Dictionary<string, EEPromObject>());
            }

            if (ModuleTable1RamInputList[request.ModuleId].ContainsKey(request.FwRevision))
            {
                ModuleTable1RamInputList[request.ModuleId][request.FwRevision].SetEepromIsChanged(request.Eeprom);
                ModuleTable1RamInputList[request.ModuleId][request.FwRevision].Eeprom = request.Eeprom;
                ModuleTable1RamInputList[request.ModuleId][request.FwRevision].CommandFrame = request.CommandFrame;
            }
            else
            {
                ModuleTable1RamInputList[request.ModuleId].Add(request.FwRevision, new EEPromObject());
                ModuleTable1RamInputList[request.ModuleId][request.FwRevision].SetEepromIsChanged(request.Eeprom);
                ModuleTable1RamInputList[request.ModuleId][request.FwRevision].Eeprom = request.Eeprom;
                ModuleTable1RamInputList[request.ModuleId][request.FwRevision].CommandFrame = request.CommandFrame;
            }

            return null;
        }

        /// <summary>
        /// Live RAM input map for a known module, otherwise a detached empty map.
        /// </summary>
        private TokenResponse OnProcessTokenGetModuleRamTableTokenRequest(GetModuleTable1RamInputTokenRequest request)
        {
            if (request == null) return null;

            if (ModuleTable1RamInputList.ContainsKey(request.ModuleId)) return new GetModuleTable1RamInputTokenResponse(request, ModuleTable1RamInputList[request.ModuleId]);

            return new GetModuleTable1RamInputTokenResponse(request, new Dictionary<string, EEPromObject>());
        }

        /// <summary>
        /// Stored RAM input entry for the module and revision, otherwise a new default EEPromObject
        /// that is not kept in the store.
        /// </summary>
        private TokenResponse OnProcessTokenGetModuleRamTableFromRevisionTokenRequest(GetModuleTable1RamInputFromRevisionTokenRequest request)
        {
            if (request == null) return null;

            if (ModuleTable1RamInputList.ContainsKey(request.ModuleId) && ModuleTable1RamInputList[request.ModuleId].ContainsKey(request.FwRevision))
                return new GetModuleTable1RamInputFromRevisionTokenResponse(request, ModuleTable1RamInputList[request.ModuleId][request.FwRevision]);

            return new GetModuleTable1RamInputFromRevisionTokenResponse(request, new EEPromObject());
        }

        /// <summary>
        /// Empties the four live stores in place, so the dictionary objects stay the same. The Old*
        /// stores are left as they are.
        /// </summary>
        protected override void OnReset()
        {
            Module2AEepromsList.Clear();
            Module2BEepromsList.Clear();
            ModuleRadioTableList.Clear();
            ModuleTable1RamInputList.Clear();
        }
        /// <summary>
        /// Reads the whole file at path into a StringBuilder and parses it into a SerializableRoot.
        /// None of the stores are touched.
        /// </summary>
        public static SerializableRoot GetSerializableVmucEmTcpRoot(string path)
        {
            return Load(new StringBuilder(new StreamReader(path).ReadToEnd()));
        }

        /// <summary>
        /// Deserialization finishes inside the using block, so the reader over the StringBuilder is
        /// disposed only after the whole document has been read.
        /// </summary>
        private static SerializableRoot Load(StringBuilder theDoc)
        {
            using (var stream = new StringBuilderReader(theDoc))
            {
                return LoadFromStreamReader(stream);
            }
        }

        private static SerializableRoot LoadFromStreamReader(TextReader stream)
        {
            // The result is null when the parsed root is not a SerializableRoot.
            return CreateXmlSerializer(null).Deserialize(stream) as SerializableRoot;
        }

        /// <summary>
        /// A null extraTypes selects the single-type XmlSerializer constructor. Otherwise the extra
        /// types are also made known to the serializer.
        /// </summary>
        private static XmlSerializer CreateXmlSerializer(Type[] extraTypes)
        {
            var rootType = typeof(SerializableRoot);
            return extraTypes == null
                ? new XmlSerializer(rootType)
                : new XmlSerializer(rootType, extraTypes);
        }

        private static string SaveToString(SerializableRoot serializableObject)
        {
            // The serializer is built from the object's runtime type, while Load always uses
            // typeof(SerializableRoot).
            var xmlSerializer = new XmlSerializer(serializableObject.GetType());

            using (var memoryStream = new MemoryStream())
            {
                // Passing false leaves out the UTF-8 byte-order mark, so the returned string does
                // not begin with a U+FEFF character.
                var encoding = new UTF8Encoding(false);
                using (var writer = new XmlTextWriter(memoryStream, encoding))
                {
                    xmlSerializer.Serialize(writer, serializableObject);

                    // GetBuffer returns the stream's whole internal array, which can be longer
                    // than the data written. Decoding stops at memoryStream.Length so that unused
                    // trailing bytes are not turned into characters.
                    var buffer = memoryStream.GetBuffer();
                    return Encoding.UTF8.GetString(buffer, 0, (int)memoryStream.Length);
                }
            }
        }
    }
}
