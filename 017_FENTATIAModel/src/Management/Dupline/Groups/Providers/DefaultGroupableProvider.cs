/*
 * Builds the list of output signals that can be placed in signal groups, wrapping each one in a
 * GroupableElement subtype picked by its module's part number. BuildGroupableElements first walks
 * the installation's functions and, for known function part numbers, collects the consumed signals
 * of chosen function items through GetGroupableFromFunctionItem. It then adds output signals
 * published on BACnet (only for some tool types) and on Modbus, skipping any signal already
 * collected. Both paths end in the private GetGroupable, which filters by provider module and work
 * mode. Results are kept in _elements until the next build and are read back sorted by priority.
 */
namespace FENTATIA.Model.Management.Dupline.Groups.Providers
{
    using Bacnet;
    using Bacnet.Tokens.Response;
    using Core;
    using Core.Functions;
    using Extensions;
    using Helpers;
    using Installation;
    using Installation.StandardCriteria;
    using Interfaces;
    using Modbus.Slave;
    using PredefinedFunctions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Function = Core.Function;

    /// <summary>
    /// MG default groupable provider.
    /// </summary>
    internal class DefaultGroupableProvider : IGroupableProvider
    {
        #region FIELDS

        /// <summary>
        /// Filled only by BuildGroupableElements, which clears it first, so it holds the result of
        /// the latest build in insertion order.
        /// </summary>
        private readonly List<GroupableElement> _elements;

        #endregion FIELDS

        #region CONSTRUCTORS

        /// <summary>
        /// The provider starts empty; GroupableElements stays empty until BuildGroupableElements is
        /// called.
        /// </summary>
        internal DefaultGroupableProvider()
        {
            _elements = new List<GroupableElement>();
            // DateTime.MinValue marks that no build has run yet; a finished build replaces it with
            // the local time.
            LastBuild = DateTime.MinValue;
        }

        #endregion CONSTRUCTORS

        /// <summary>
        /// Calls Installation.GetInstance() on every access instead of caching it, so each lookup
        /// goes to whatever instance it returns at that moment.
        /// </summary>
        private static Installation CurrentInstallation => Installation.GetInstance();

        #region PROPERTIES

        /// <summary>
        /// Gets the groupable elements.
        /// </summary>
        /// <value>The Groupable elements.</value>
        public IList<GroupableElement> GroupableElements => _elements.OrderByDescending(e => e.Priority).ToList();

        /// <summary>
        /// Set only at the very end of BuildGroupableElements, so if the build throws partway,
        /// _elements may hold a partial list while this keeps the previous time.
        /// </summary>
        public DateTime LastBuild { get; private set; }

        #endregion PROPERTIES

        #region METHODS

        /// <summary>
        /// Builds the groupable elements.
        /// </summary>
        public void BuildGroupableElements()
        {
            // Clearing first makes each build a full rebuild; without it, the duplicate checks in
            // the BACnet and Modbus passes would find stale elements and skip their signals.
            _elements.Clear();

            //Functions
            FunctionsSearchCriteria fsc = new FunctionsSearchCriteria();
            // ToList takes a snapshot of the matching functions before the loop, and OfType drops
            // any returned element that is not a Function.
            List<Function> ces = CurrentInstallation.GetElement(fsc).OfType<Function>().ToList();
            foreach (Function f in ces)
            {
                // Only the part numbers listed here yield elements; any other function falls to
                // default and adds nothing. Every case except FN__Database001 uses Standard
                // strategy and High priority.
                switch (f.PartNumber)
                {
                    case "FN__AnalogComparator001":
                        FnAnalogComparator001 fAnalogComparator001 = f.GetAsPredefinedTypedFunction<FnAnalogComparator001>();
                        _elements.AddRange(GetGroupableFromFunctionItem(fAnalogComparator001.Outputs, strategy: GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        break;

                    case "FN__AnalogueOutput001":
                        FnAnalogueOutput001 fAnalogueOutput001 = f.GetAsPredefinedTypedFunction<FnAnalogueOutput001>();
                        _elements.AddRange(GetGroupableFromFunctionItem(fAnalogueOutput001.OutputSignals, strategy: GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        break;

                    case "FN__AnaloguePid001":
                        FnAnaloguePid001 fAnaloguePid001 = f.GetAsPredefinedTypedFunction<FnAnaloguePid001>();
                        _elements.AddRange(GetGroupableFromFunctionItem(fAnaloguePid001.OutputSignals, strategy: GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        break;

                    case "FN__MathAnalogue001":
                        FnMathAnalogue001 fMathAnalogue001 = f.GetAsPredefinedTypedFunction<FnMathAnalogue001>();
                        _elements.AddRange(GetGroupableFromFunctionItem(fMathAnalogue001.OutputSignals, strategy: GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        break;

                    case "FN__Counter001":
                        FnCounter001 fCounter001 = f.GetAsPredefinedTypedFunction<FnCounter001>();
                        _elements.AddRange(GetGroupableFromFunctionItem(fCounter001.Outputs, strategy: GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        break;

                    case "FN__TempZone001":
                        FnTemperatureZone001 fTemperatureZone001 = f.GetAsPredefinedTypedFunction<FnTemperatureZone001>();
                        // Each temperature zone output gets its own secondary id, so elements from
                        // the cool and heat items of one function stay apart.
                        _elements.AddRange(GetGroupableFromFunctionItem(fTemperatureZone001.CoolAnalogueOutput, "CoolAnalogueOutput", GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        _elements.AddRange(GetGroupableFromFunctionItem(fTemperatureZone001.HeatAnalogueOutput, "HeatAnalogueOutput", GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        break;

                    case "FN__TwinAnalogueOutput001":
                        FnTwinAnalogueOutput001 fTwinAnalogueOutput001 = f.GetAsPredefinedTypedFunction<FnTwinAnalogueOutput001>();
                        _elements.AddRange(GetGroupableFromFunctionItem(fTwinAnalogueOutput001.OutputsAnalogue, strategy: GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        break;

                    case "FN__Database001":
                        FnDatabase001 fDatabase001 = f.GetAsPredefinedTypedFunction<FnDatabase001>();
                        // Database variables and history are the only function items collected
                        // with Single strategy and Low priority, so in GroupableElements they sort
                        // apart from the High-priority function outputs.
                        _elements.AddRange(GetGroupableFromFunctionItem(fDatabase001.AnalogueVariables, strategy: GroupableElement.AssignmentStrategy.Single, priority: GroupableElement.ProcessPriority.Low));
                        _elements.AddRange(GetGroupableFromFunctionItem(fDatabase001.DataHistory, strategy: GroupableElement.AssignmentStrategy.Single, priority: GroupableElement.ProcessPriority.Low));
                        break;

                    case "FN__LGT004":
                        FnLight004 fLight004 = f.GetAsPredefinedTypedFunction<FnLight004>();
                        // The WiDupline check needs both the Outputs item and the glass switch
                        // interface to consume at least one signal; otherwise it stays false and
                        // the plain branch below runs.
                        bool isWiDuplineLGT004 = false;
                        List<ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject> csLGT004s = fLight004.Outputs.ConsumedSignals();
                        List<ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject> csLGT004dhi = fLight004.GlassSwitchInterface.ConsumedSignals();
                        if (csLGT004s.Count > 0 && csLGT004dhi.Count > 0)
                        {
                            // Only the first consumed output signal decides the network family;
                            // later consumed signals are not inspected.
                            var sigLGT004 = CurrentInstallation[csLGT004s[0].SignalId] as Signal;
                            if (sigLGT004 != null)
                            {
                                var modLGT004 = sigLGT004.Provider as Module;
                                isWiDuplineLGT004 = modLGT004 != null && modLGT004.NetFamily == Model.Common.NetworkFamilies.WiDupline;
                            }
                        }

                        if (isWiDuplineLGT004)
                        {
                            // Indexing csLGT004dhi[0] is safe here because isWiDuplineLGT004 can
                            // only be true after both lists were checked as non-empty.
                            Signal ld = CurrentInstallation[csLGT004dhi[0].SignalId] as Signal;
                            if (ld == null)
                            {
                                // Breaking leaves the switch, so this function adds no elements at
                                // all, not even through the non-WiDupline path.
                                break;
                            }

                            var mod = ld.Provider as Module;
                            if (mod == null)
                            {
                                break;
                            }

                            // The network of the glass switch module is passed as otherNetwork,
                            // which in GetGroupable makes wireless dimmers use the masterglass
                            // element type.
                            var otherNetworkLGT004 = mod.GetNetworkEnum();
                            _elements.AddRange(GetGroupableFromFunctionItem(fLight004.Outputs, strategy: GroupableElement.AssignmentStrategy.Standard, otherNetwork: otherNetworkLGT004, priority: GroupableElement.ProcessPriority.High));
                        }
                        else
                        {
                            _elements.AddRange(GetGroupableFromFunctionItem(fLight004.Outputs, strategy: GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        }
                        break;

                    case "FN__SmartLight":
                        FnSmartLight smartLight = f.GetAsPredefinedTypedFunction<FnSmartLight>();
                        bool isWiDuplineSL = false;
                        // The two flags come from the module that provides the first
                        // ControllerOutput signal, and stay false when either consumed-signal list
                        // is empty.
                        bool isMasterwifi = false;
                        List<ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject> csSL = smartLight.ControllerOutput.ConsumedSignals();
                        List<ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject> dhi = smartLight.MasterGlassSwitchInterface.ConsumedSignals();
                        if (csSL.Count > 0 && dhi.Count > 0)
                        {
                            var sigSL = CurrentInstallation[csSL[0].SignalId] as Signal;
                            if (sigSL != null)
                            {
                                var modSL = sigSL.Provider as Module;
                                isWiDuplineSL = modSL != null && modSL.NetFamily == Model.Common.NetworkFamilies.WiDupline;
                                isMasterwifi = modSL != null && modSL.PartNumber == "SB2DALIT8230";
                            }
                        }
                        // When that module has part number SB2DALIT8230 the smart light
                        // contributes nothing, even if it is also WiDupline.
                        if (isMasterwifi)
                        {
                            break;
                        }
                        else if (isWiDuplineSL)
                        {
                            // dhi[0] is safe because isWiDuplineSL can only be true when dhi had
                            // at least one entry.
                            Signal lightSignal = CurrentInstallation[dhi[0].SignalId] as Signal;
                            if (lightSignal == null)
                            {
                                break;
                            }
                            var mod = lightSignal.Provider as Module;
                            if (mod == null)
                            {
                                break;
                            }

                            var otherNetwork = mod.GetNetworkEnum();
                            // In the WiDupline branch the secondary ids come from the localized
                            // network name, with "1" and "2" appended for the zones, instead of
                            // the fixed labels used below.
                            _elements.AddRange(GetGroupableFromFunctionItem(smartLight.ControllerOutput, otherNetwork.LocalizeNetwork(), GroupableElement.AssignmentStrategy.Standard, otherNetwork, priority: GroupableElement.ProcessPriority.High));
                            _elements.AddRange(GetGroupableFromFunctionItem(smartLight.OutputZone1, otherNetwork.LocalizeNetwork() + "1", GroupableElement.AssignmentStrategy.Standard, otherNetwork, priority: GroupableElement.ProcessPriority.High));
                            _elements.AddRange(GetGroupableFromFunctionItem(smartLight.OutputZone2, otherNetwork.LocalizeNetwork() + "2", GroupableElement.AssignmentStrategy.Standard, otherNetwork, priority: GroupableElement.ProcessPriority.High));
                        }
                        else
                        {
                            _elements.AddRange(GetGroupableFromFunctionItem(smartLight.ControllerOutput, "Outputs", GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                            _elements.AddRange(GetGroupableFromFunctionItem(smartLight.OutputZone1, "OutputZone1", GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                            _elements.AddRange(GetGroupableFromFunctionItem(smartLight.OutputZone2, "OutputZone2", GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        }
                        break;

                    case "FN__LGT005":
                        FnLight005 fLight005 = f.GetAsPredefinedTypedFunction<FnLight005>();
                        // Unlike FN__LGT004, this function is always collected without the
                        // WiDupline check, using fixed labels for its three items.
                        _elements.AddRange(GetGroupableFromFunctionItem(fLight005.Outputs, "Outputs", GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        _elements.AddRange(GetGroupableFromFunctionItem(fLight005.OutputZone1, "OutputZone1", GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        _elements.AddRange(GetGroupableFromFunctionItem(fLight005.OutputZone2, "OutputZone2", GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        break;

                    case "FN__WindowControl001":
                        FnWindowControl001 fWindowControl001 = f.GetAsPredefinedTypedFunction<FnWindowControl001>();
                        _elements.AddRange(GetGroupableFromFunctionItem(fWindowControl001.ControlledOutput, strategy: GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        break;

                    case "FN__Rollerblind001":
                        FnRollerblind001 fRollerblind001 = f.GetAsPredefinedTypedFunction<FnRollerblind001>();
                        _elements.AddRange(GetGroupableFromFunctionItem(fRollerblind001.ControlledOutput, strategy: GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        break;

                    case "FN__Rollerblind002":
                        FnRollerblind002 fRollerblind002 = f.GetAsPredefinedTypedFunction<FnRollerblind002>();
                        _elements.AddRange(GetGroupableFromFunctionItem(fRollerblind002.ControlledOutput, strategy: GroupableElement.AssignmentStrategy.Standard, priority: GroupableElement.ProcessPriority.High));
                        break;

                    default:
                        break;
                }
            }

            // The BACnet pass runs only for the Overlay, Offline and Offline_fe tool types; the
            // Modbus pass below runs for every tool type.
            if (CurrentInstallation.CurrentToolVersion.ToolType == ObjectModel.CommonReference.ToolVersionType.Overlay
                || CurrentInstallation.CurrentToolVersion.ToolType == ObjectModel.CommonReference.ToolVersionType.Offline
                || CurrentInstallation.CurrentToolVersion.ToolType == ObjectModel.CommonReference.ToolVersionType.Offline_fe)
            {
                //Bacnet signals
                SignalsSearchCriteria ssc = new SignalsSearchCriteria { Direction = Model.Common.SignalDirections.Output };
                List<Signal> allSignals = CurrentInstallation.GetElement(ssc).OfType<Signal>().ToList();
                foreach (Signal signal in allSignals)
                {
                    // Skips signals already collected, either by the function pass or earlier in
                    // this loop; the check rescans the growing list for each signal.
                    if (_elements.FirstOrDefault(e => e.ElementId == signal.UId) == null)
                    {
                        // The response is cast with as, so any other response type gives null and
                        // the signal is skipped.
                        var resp = BacnetManager.ProcessToken(Bacnet.TokenFactory.GetBacnetObjectByInstallationId(signal.UId)) as GetBacnetObjectByInstallationIdResponse;
                        // Only signals whose BACnet object exists and is published become
                        // groupable here.
                        if (resp != null && resp.BacnetObject != null && resp.BacnetObject.IsPublished)
                        {
                            // The position string "Bacnet" becomes "BacnetDimmer" or "BacnetMotor"
                            // once GetGroupable appends the device kind.
                            var lc = GetGroupable(signal, "Bacnet");
                            if (lc != null)
                            {
                                _elements.Add(lc);
                            }
                        }
                    }
                }
            }

            //Modbus signals
            SignalsSearchCriteria ssc1 = new SignalsSearchCriteria { Direction = Model.Common.SignalDirections.Output };
            List<Signal> allSignals1 = CurrentInstallation.GetElement(ssc1).OfType<Signal>().ToList();
            foreach (Signal signal in allSignals1)
            {
                // This check also sees elements added by the BACnet pass, so a signal published on
                // both BACnet and Modbus appears once, as the BACnet element.
                if (_elements.FirstOrDefault(e => e.ElementId == signal.UId) == null)
                {
                    var reg = ModbusSlaveManager.Instance.GetRegisterByInstalledElementId(signal.UId);
                    // The register must exist and its mapped content must be both available and
                    // published.
                    if (reg != null && reg.MappedContent.IsAvailable && reg.MappedContent.IsPublished)
                    {
                        // As with BACnet, the string becomes "ModbusDimmer" or "ModbusMotor" after
                        // GetGroupable adds the suffix.
                        var lc = GetGroupable(signal, "Modbus");
                        if (lc != null)
                        {
                            _elements.Add(lc);
                        }
                    }
                }
            }

            LastBuild = DateTime.Now;
        }

        /// <summary>
        /// Resolves the BACnet manager singleton each time it is read.
        /// </summary>
        private BacnetManager BacnetManager => BacnetManager.Instance;

        /// <summary>
        /// External call to get a list of GroupableElement in any case compatible with the MG group specs; starting from a function item.
        /// </summary>
        /// <param name="fis">The FunctionItemSignal, whose consumed signals we can expect to be groupable.</param>
        /// <param name="consumerSecondaryId">The SignalGroup position.</param>
        /// <returns>List of GroupableElements.</returns>
        public List<GroupableElement> GetGroupableFromFunctionItem(FunctionItemSignal fis, string consumerSecondaryId = "", GroupableElement.AssignmentStrategy strategy = GroupableElement.AssignmentStrategy.Standard, string otherNetwork = "", GroupableElement.ProcessPriority priority = GroupableElement.ProcessPriority.Low)
        {
            // Returns a fresh list on every call and never touches _elements; callers decide where
            // to add the result.
            var elements = new List<GroupableElement>();
            // An item that consumes no signals yields an empty list.
            List<ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject> consumedSignals = fis.ConsumedSignals();

            foreach (ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject cs in consumedSignals)
            {
                // Consumed signal ids that do not resolve to a Signal are skipped silently.
                if (CurrentInstallation[cs.SignalId] is Signal s)
                {
                    // The owner function's UId is the consumer id, and the position string depends
                    // only on the function and item name. Example: function UId 12 with item
                    // "Outputs" gives "FxId_12:StepName_Outputs:GroupType_", which GetGroupable
                    // turns into "...GroupType_Dimmer" for a dimmer.
                    GroupableElement lc = GetGroupable(fis.OwnerFunction.UId, consumerSecondaryId, s, strategy, GetStringForSignal(fis.OwnerFunction.UId, fis.Name, string.Empty), otherNetwork, priority);
                    if (lc != null)
                    {
                        elements.Add(lc);
                    }
                }
            }

            return elements;
        }

        /// <summary>
        /// External call to get a GroupableElement in any case compatible with the MG group specs; starting from a generic signal.
        /// </summary>
        private GroupableElement GetGroupable(ISignal signal, string signalGroupPositionString, GroupableElement.ProcessPriority signalPriority = GroupableElement.ProcessPriority.Low)
        {
            // Standalone signals act as their own consumer: the signal's UId is the consumer id,
            // the secondary id and otherNetwork are empty, and the strategy is always Single. With
            // no otherNetwork, wireless dimmers get the plain Smart Dupline dimmer type here.
            return GetGroupable(signal.UId, string.Empty, signal, GroupableElement.AssignmentStrategy.Single, signalGroupPositionString, string.Empty, signalPriority);
        }

        /// <summary>
        /// Get a groupable element from an ISignal. The consumer id and the consumed signal are used to retrieve all the needed tokens.
        /// </summary>
        private GroupableElement GetGroupable(int consumerId, string consumerSecondaryId, ISignal signal, GroupableElement.AssignmentStrategy strategy, string signalGroupPositionString, string otherNetwork, GroupableElement.ProcessPriority priority)
        {
            // Returns null for any signal whose provider is not a Module; callers drop null
            // results.
            if (!(signal.Provider is Module mod))
            {
                return null;
            }

            // The work mode check follows the provider check, so a signal with a supported mode
            // still fails if it is not provided by a module.
            if (!IsGroupableSignal(signal))
            {
                return null;
            }

            string partNumber = mod.PartNumber;
            // A module with a null or empty part number cannot be matched below and is rejected
            // early.
            if (string.IsNullOrEmpty(partNumber))
            {
                return null;
            }

            // The module's own network is passed to every element; otherNetwork is an extra value
            // used only for the wireless dimmer case.
            string network = mod.GetNetworkEnum();
            GroupableElement lc = null;
            // Only the listed part numbers produce an element; any other module returns null even
            // when its signal passed the work mode check.
            switch (mod.PartNumber)
            {
                case "SB2DALI230"://dimmer
                    // The boolean argument is true only for SB2DALI230; the other wired dimmers
                    // and the wireless fallback pass false.
                    lc = new GroupableElementSmartDuplineDimmer(network, consumerId, consumerSecondaryId, signal.UId, mod.UId, partNumber, true, strategy, priority, signalGroupPositionString + "Dimmer");
                    break;

                case "SH2D10V424"://dimmer
                case "SH2D500WE230"://dimmer
                case "SH2D500W1230":
                    lc = new GroupableElementSmartDuplineDimmer(network, consumerId, consumerSecondaryId, signal.UId, mod.UId, partNumber, false, strategy, priority, signalGroupPositionString + "Dimmer");
                    break;

                case "SHJWD200WE230": //Dimmer wireless
                case "SHJWD200WE115"://Dimmer wireless
                case "SHJWD200WEBLS230"://Dimmer wireless
                case "SHJWD200WEWLS230"://Dimmer wireless
                    // A null, empty or whitespace otherNetwork counts as absent, so the wireless
                    // dimmer falls back to the Smart Dupline dimmer type.
                    if (!string.IsNullOrWhiteSpace(otherNetwork))
                    {
                        lc = new GroupableElementWiDupDimmerMasterglass(network, consumerId, consumerSecondaryId, signal.UId, mod.UId, partNumber, otherNetwork, strategy, priority, signalGroupPositionString + "Dimmer");
                    }
                    else
                    {
                        lc = new GroupableElementSmartDuplineDimmer(network, consumerId, consumerSecondaryId, signal.UId, mod.UId, partNumber, false, strategy, priority, signalGroupPositionString + "Dimmer");
                    }

                    break;

                case "SHDRODC230"://motor
                case "SH2RODC224"://motor
                case "SH2ROAC224"://motor
                case "SHPOUTV224"://motor
                    // Every motor part number maps to the same element type, with "Motor" appended
                    // to the position string.
                    lc = new GroupableElementSmartDuplineMotor(network, consumerId, consumerSecondaryId, signal.UId, mod.UId, partNumber, strategy, priority, signalGroupPositionString + "Motor");
                    break;

                default:
                    break;
            }

            return lc;
        }

        /// <summary>
        /// Checks, if a signal can be added to a signal group.
        /// </summary>
        /// <param name="signal">The signal needs to be a DALI/0…10V/Dimmer/Digital Motor/Analog 0….10V class.</param>
        /// <returns>True, if signal is groupable.</returns>
        private static bool IsGroupableSignal(ISignal signal)
        {
            // A signal is groupable only if its current work mode is one of the dimmer, digital
            // motor or analogue 0-10 output modes compared here; any other mode gives false.
            return signal.CurrentWorkMode == Model.Common.SignalModalities.Out_Real_DimmerDali
                || signal.CurrentWorkMode == Model.Common.SignalModalities.Out_Real_Dimmer_0_10
                || signal.CurrentWorkMode == Model.Common.SignalModalities.Out_Real_Dimmer
                || signal.CurrentWorkMode == Model.Common.SignalModalities.Out_Real_Dimmer_Wireless
                || signal.CurrentWorkMode == Model.Common.SignalModalities.Out_Real_Digital_Motor
                || signal.CurrentWorkMode == Model.Common.SignalModalities.Out_Real_Analogue_0_10
                || signal.CurrentWorkMode == Model.Common.SignalModalities.Out_Real_Analogue_0_10;
        }

        /// <summary>
        /// Builds the position string from the function id, item key and group type, separated by
        /// colons. Example: fxUid 7, key "OutputZone1", empty group type gives
        /// "FxId_7:StepName_OutputZone1:GroupType_".
        /// </summary>
        private string GetStringForSignal(int fxUid, string functionItemKey, string groupType)
        {
            return "FxId_" + fxUid + ":StepName_" + functionItemKey + ":GroupType_" + groupType;
        }

        #endregion METHODS
    }
}
