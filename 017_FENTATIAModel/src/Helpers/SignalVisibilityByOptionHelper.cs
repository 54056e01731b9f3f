/*
 * Decides, for one module at a time, which of its signals the installation shows or hides, based
 * on the option object stored in the module's Properties under a family tied to its part number. A
 * single shared instance, built by the static constructor and returned by GetInstance, exposes
 * SetModuleSignalsVisibility. That method walks an else-if chain on part number, driver check or
 * LoRa check, so at most one branch runs, and every show, hide or update goes through the
 * Installation singleton. Modbus driver modules ask DriverDctManager for each group's variables
 * and match output signals by variable name and group. LoRa modules get their phase and variable
 * names rewritten by LoRaSignalPhaseManagement. Afterwards, for wireless part numbers, the
 * module's consumed analogue word is upserted into the analogue variable table of its network's
 * submaster.
 */
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules.Dupline;
using FENTATIA.Model.Core.Modules.LoRa;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Dupline.WiDup.AnalogVariablesTables;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.WirelessModule;

namespace FENTATIA.Model.Helpers {
    public class SignalVisibilityByOptionHelper {


        /// <summary>
        /// Single shared instance; being static readonly, it is assigned only in the static
        /// constructor.
        /// </summary>
        private static readonly SignalVisibilityByOptionHelper _context;

        /// <summary>
        /// Runs once before the type is first used; _context is still null at that point, so the
        /// instance is always created here.
        /// </summary>
        static SignalVisibilityByOptionHelper() {
            if (_context == null) _context = new SignalVisibilityByOptionHelper();
        }

        /// <summary>
        /// Returns the instance built by the static constructor, so every caller shares the same
        /// object.
        /// </summary>
        public static SignalVisibilityByOptionHelper GetInstance() {
            return _context;
        }

        public void SetModuleSignalsVisibility() {
        }

        /// <summary>
        /// Fetches the Installation singleton on every access rather than caching it; all show,
        /// hide and update calls below go through it.
        /// </summary>
        protected static Model.Installation.Installation CurrentInstallation {
            get { return Model.Installation.Installation.GetInstance(); }
        }

        #region Choose signals to show or hide depending on Module Option Choice

        /// <summary>
        /// Runs only the first branch whose part-number, driver or LoRa test matches. The
        /// wireless-table step at the end is separate and runs for any module whose part number
        /// passes IsWirelessModule. The network name is read only there, and only when the module
        /// has no network of its own; the default "Undefined" turns that lookup off.
        /// </summary>
        public void SetModuleSignalsVisibility(IModule module, string network = "Undefined") {


            if (module.PartNumber == "SHDWEM16A230") {
                // The as-cast yields null when the stored option is of another type, and then
                // nothing in this branch changes the module's signals.
                var wirelessModuleWemOption = module.Properties[OptionFamilies.Module_SHDWEM16A230_Wireless] as ModSHDWEM16A230Option;
                if (wirelessModuleWemOption != null) {
                    // Flags are tested in priority order: EnableKwhOnly first, then EnableKwhVAW,
                    // then the full set. If none is set, visibility stays as it was. Only analogue
                    // output signals are touched; digital outputs and all inputs are left alone.
                    if (!wirelessModuleWemOption.DisableAnalogueVariables) {
                        foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                            if (signal.IsAnalogue()) {
                                // Example: an analogue output in mode In_Real_Analogue_V is hidden
                                // under kWh-only but shown under the kWh/V/A/W choice.
                                if (wirelessModuleWemOption.EnableKwhOnly) {
                                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_KWh)
                                        CurrentInstallation.ShowSignal(signal);
                                    else
                                        CurrentInstallation.HideSignal(signal);
                                }
                                else if (wirelessModuleWemOption.EnableKwhVAW) {
                                    // kWh, voltage, current and power are the four modes kept; any
                                    // other analogue mode is hidden.
                                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_KWh
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_V
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_A
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_kW
                                        )
                                        CurrentInstallation.ShowSignal(signal);
                                    else
                                        CurrentInstallation.HideSignal(signal);
                                }
                                else if (wirelessModuleWemOption.EnableKwhVAWWdmdPFVAVar)
                                    CurrentInstallation.ShowSignal(signal);
                            }
                        }
                    }
                    else {
                        // With analogue variables disabled, every analogue output is hidden
                        // whatever the other flags say.
                        foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                            if (signal.IsAnalogue()) {
                                CurrentInstallation.HideSignal(signal);
                            }
                        }
                    }
                }
            }
            else if (module.PartNumber == "SHDWRE16AE230") {
                // Same rules as the SHDWEM16A230 branch, but the option is read from its own
                // family and must be a ModSHDWRE16AE230Option.
                var wirelessModuleWrOption = module.Properties[OptionFamilies.Module__SHDWRE16AE230_option] as ModSHDWRE16AE230Option;
                if (wirelessModuleWrOption != null) {
                    if (!wirelessModuleWrOption.DisableAnalogueVariables) {
                        foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                            if (signal.IsAnalogue()) {
                                if (wirelessModuleWrOption.EnableKwhOnly) {
                                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_KWh)
                                        CurrentInstallation.ShowSignal(signal);
                                    else
                                        CurrentInstallation.HideSignal(signal);
                                }
                                else if (wirelessModuleWrOption.EnableKwhVAW) {
                                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_KWh
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_V
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_A
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_kW
                                        )
                                        CurrentInstallation.ShowSignal(signal);
                                    else
                                        CurrentInstallation.HideSignal(signal);
                                }
                                else if (wirelessModuleWrOption.EnableKwhVAWWdmdPFVAVar)
                                    CurrentInstallation.ShowSignal(signal);
                            }
                        }
                    }
                    else {
                        foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                            if (signal.IsAnalogue()) {
                                CurrentInstallation.HideSignal(signal);
                            }
                        }
                    }
                }


            }
            else if (
                module.PartNumber == "SHJWRE10AE230" ||
                module.PartNumber == "SHJWRE10AE115" ||
                module.PartNumber == "SHJWRE10AEBLS230" ||
                module.PartNumber == "SHJWRE10AEWLS230"
                ) {
                // Same rules again for the four SHJWRE10 part numbers, with the option read as a
                // ModSHJREOption.
                var wirelessModuleWrOption = module.Properties[OptionFamilies.Module__SHJRE_option] as ModSHJREOption;

                if (wirelessModuleWrOption != null) {
                    if (!wirelessModuleWrOption.DisableAnalogueVariables) {
                        foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                            if (signal.IsAnalogue()) {
                                if (wirelessModuleWrOption.EnableKwhOnly) {
                                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_KWh)
                                        CurrentInstallation.ShowSignal(signal);
                                    else
                                        CurrentInstallation.HideSignal(signal);
                                }
                                else if (wirelessModuleWrOption.EnableKwhVAW) {
                                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_KWh
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_V
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_A
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_kW
                                        )
                                        CurrentInstallation.ShowSignal(signal);
                                    else
                                        CurrentInstallation.HideSignal(signal);
                                }
                                else if (wirelessModuleWrOption.EnableKwhVAWWdmdPFVAVar)
                                    CurrentInstallation.ShowSignal(signal);
                            }
                        }

                    }
                    else {
                        foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                            if (signal.IsAnalogue()) {
                                CurrentInstallation.HideSignal(signal);
                            }
                        }
                    }
                }
            }
            else if (
                module.PartNumber == "SHJWEM16A230" ||
                module.PartNumber == "SHJWEM16A115"
                ) {
                // This option has no DisableAnalogueVariables test, and the else further down
                // belongs to the null check: a missing or differently typed option hides every
                // analogue output instead of leaving them unchanged.
                var wirelessModuleEmOption = module.Properties[OptionFamilies.Module__SHJEM_option] as ModSHJEMOption;
                if (wirelessModuleEmOption != null) {
                    if (wirelessModuleEmOption.EnableKwhOnly) {
                        foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                            if (signal.IsAnalogue()) {
                                if (signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_KWh)
                                    CurrentInstallation.ShowSignal(signal);
                                else
                                    CurrentInstallation.HideSignal(signal);
                            }
                        }
                    }
                    else if (wirelessModuleEmOption.EnableKwhVAW) {
                        foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                            if (signal.IsAnalogue()) {
                                if (
                                    signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_KWh
                                    || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_V
                                    || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_A
                                    || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_kW
                                    )
                                    CurrentInstallation.ShowSignal(signal);
                                else
                                    CurrentInstallation.HideSignal(signal);
                            }
                        }
                    }
                    else if (wirelessModuleEmOption.EnableKwhVAWWdmdPFVAVar) {
                        // Shows every analogue output; nothing is hidden at this level.
                        foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                            if (signal.IsAnalogue())
                                CurrentInstallation.ShowSignal(signal);
                        }
                    }
                }
                else {
                    foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                        if (signal.IsAnalogue()) {
                            CurrentInstallation.HideSignal(signal);
                        }
                    }
                }


            }
            else if (
                module.PartNumber == "SHJWD200WE230" ||
                module.PartNumber == "SHJWD200WE115" ||
                module.PartNumber == "SHJWD200WEBLS230" ||
                module.PartNumber == "SHJWD200WEWLS230"
                ) {
                // Dimmer variant with three levels, the third adding kWdmd to kWh/V/A/kW; no level
                // shows every analogue output, and a null option leaves all signals unchanged.
                var wirelessModuleDimmerOption = module.Properties[OptionFamilies.Module__SHJDimmer_option] as ModSHJDimmerOption;
                if (wirelessModuleDimmerOption != null) {
                    if (wirelessModuleDimmerOption.DisableAnalogueVariables == false) {
                        if (wirelessModuleDimmerOption.EnableKwhOnly) {
                            foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                                if (signal.IsAnalogue()) {
                                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_KWh)
                                        CurrentInstallation.ShowSignal(signal);
                                    else
                                        CurrentInstallation.HideSignal(signal);
                                }
                            }
                        }
                        else if (wirelessModuleDimmerOption.EnableKwhVAW) {
                            foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                                if (signal.IsAnalogue()) {
                                    if (
                                        signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_KWh
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_V
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_A
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_kW
                                        )
                                        CurrentInstallation.ShowSignal(signal);
                                    else
                                        CurrentInstallation.HideSignal(signal);
                                }
                            }
                        }
                        else if (wirelessModuleDimmerOption.EnableKwhVAWWdmd) {
                            foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                                if (signal.IsAnalogue()) {
                                    // Example: an output in mode In_Real_Analogue_kWdmd is shown
                                    // only at this level and hidden under the two narrower ones.
                                    if (
                                        signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_KWh
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_V
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_A
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_kW
                                        || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_kWdmd
                                        )
                                        CurrentInstallation.ShowSignal(signal);
                                    else
                                        CurrentInstallation.HideSignal(signal);
                                }

                            }
                        }
                    }
                    else {
                        // Disabled analogue variables hide every analogue output regardless of the
                        // level flags.
                        foreach (var signal in module.ProvidedSignals[SignalDirections.Output]) {
                            if (signal.IsAnalogue()) {
                                CurrentInstallation.HideSignal(signal);
                            }
                        }
                    }
                }


            }
            else if (module.PartNumber == "SH_8158") {

                // Only the third and fourth signals (indices 2 and 3) of both the output and input
                // lists are toggled; the first two keep their state. Each list must hold at least
                // four signals for these index reads.
                var lightSwitchOptionItem = module.Properties[OptionFamilies.Module__LightSwitch_Sgn_Numbers] as OptionModuleLightSwitchSgnNumber;
                if (lightSwitchOptionItem != null) {
                    if (lightSwitchOptionItem.UseOnlyTwoSignals) {
                        CurrentInstallation.HideSignal(module.ProvidedSignals[SignalDirections.Output][2]);
                        CurrentInstallation.HideSignal(module.ProvidedSignals[SignalDirections.Output][3]);
                        CurrentInstallation.HideSignal(module.ProvidedSignals[SignalDirections.Input][2]);
                        CurrentInstallation.HideSignal(module.ProvidedSignals[SignalDirections.Input][3]);
                    }
                    else {
                        CurrentInstallation.ShowSignal(module.ProvidedSignals[SignalDirections.Output][2]);
                        CurrentInstallation.ShowSignal(module.ProvidedSignals[SignalDirections.Output][3]);
                        CurrentInstallation.ShowSignal(module.ProvidedSignals[SignalDirections.Input][2]);
                        CurrentInstallation.ShowSignal(module.ProvidedSignals[SignalDirections.Input][3]);

                    }
                }
            }
            else if (module.PartNumber == "SH2INDI424" ||
                     module.PartNumber == "SHPINCNT4" ||
                     module.PartNumber == "SHPINCNTS04") {

                var countingpeopleOptionItem = module.Properties[OptionFamilies.Module_Counting_People] as OptionCountingPeople;
                // Skipped when the option is absent or AreAutoCountingOptionsHide is true, leaving
                // visibility unchanged.
                if (countingpeopleOptionItem != null && !countingpeopleOptionItem.AreAutoCountingOptionsHide) {
                    // Enabling counting on a channel pair hides one output: Ch1/Ch2 maps to output
                    // index 1 and Ch3/Ch4 to index 3, and clearing the flag shows it again.
                    // Outputs 0 and 2 are never touched here.
                    if (countingpeopleOptionItem.CountingPeopleEnabledOnCh1Ch2) {
                        CurrentInstallation.HideSignal(module.ProvidedSignals[SignalDirections.Output][1]);
                    }
                    else {
                        CurrentInstallation.ShowSignal(module.ProvidedSignals[SignalDirections.Output][1]);
                    }
                    if (countingpeopleOptionItem.CountingPeopleEnabledOnCh3Ch4) {
                        CurrentInstallation.HideSignal(module.ProvidedSignals[SignalDirections.Output][3]);
                    }
                    else {
                        CurrentInstallation.ShowSignal(module.ProvidedSignals[SignalDirections.Output][3]);
                    }
                }
            }
            else if (module.PartNumber == "SHJWINS04230" ||
                     module.PartNumber == "SHJWINS04115"
                     ) {
                // Wireless counterpart of the branch above, reading its option from the
                // SHJWINS04xxx family with the same index mapping.
                var countingpeopleWirelessuleOptionItem = module.Properties[OptionFamilies.Module__SHJWINS04xxx_Wireless] as ModSHJWINS04xxxOption;
                if (countingpeopleWirelessuleOptionItem != null && !countingpeopleWirelessuleOptionItem.AreAutoCountingOptionsHide) {
                    if (countingpeopleWirelessuleOptionItem.CountingPeopleEnabledOnCh1Ch2) {
                        CurrentInstallation.HideSignal(module.ProvidedSignals[SignalDirections.Output][1]);
                    }
                    else {
                        CurrentInstallation.ShowSignal(module.ProvidedSignals[SignalDirections.Output][1]);
                    }
                    if (countingpeopleWirelessuleOptionItem.CountingPeopleEnabledOnCh3Ch4) {
                        CurrentInstallation.HideSignal(module.ProvidedSignals[SignalDirections.Output][3]);
                    }
                    else {
                        CurrentInstallation.ShowSignal(module.ProvidedSignals[SignalDirections.Output][3]);
                    }
                }
            }
            else if (module.IsDriverDct()) {

                // Driver modules: for each Modbus group in the option, the driver manager is asked
                // for that group's variables, identified by the module's driver id, configuration
                // id and driver version.
                var DctDriver = FENTATIA.Model.Management.Import.ModBus.Instruments.DriverDctManager.Instance;

                // The pattern match binds the option only when it is an OptionModbusGroups;
                // otherwise nothing happens for this module.
                if (module.Properties[OptionFamilies.Module_ModbusGroupOptions] is OptionModbusGroups optionModbusGroups) {
                    foreach (var group in optionModbusGroups.ListGroups) {
                        var variablesResponse = DctDriver.ProcessToken(FENTATIA.Model.Management.Import.ModBus.Instruments.TokenFactory.GetVariablesRequest
                            (module.DctDriverInfo.IdDriver,
                            module.DctDriverInfo.IdConfiguration,
                            module.DctDriverInfo.DriverVersion,
                            group.IdGroup)) as FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response.GetVariablesResponse;

                        // A null response, or one of another type, is skipped, so that group's
                        // signals keep their current visibility.
                        if (variablesResponse != null) {
                            foreach (FENTATIA.Model.Management.Import.ModBus.Instruments.Variable variable in variablesResponse.Variables) {
                                // Signals are matched on both variable name and group id; several
                                // outputs may match one variable, and each one is handled.
                                foreach (ISignal signal in module.ProvidedSignals[SignalDirections.Output]
                                    .Where(s => s.AnalogInfo.VarName == variable.VarName &&
                                    s.AnalogInfo.IdGroup == variable.IdGroup)) {
                                    // A matching signal is shown only if its group is enabled and
                                    // its phase equals the group's phase or is 0; every other case
                                    // falls through to HideSignal. Example: an enabled group with
                                    // IdPhase 2 shows phase-2 and phase-0 signals and hides a
                                    // phase-1 one; a disabled group hides all of its signals.
                                    if (group.IsEnable) {
                                        if (signal.AnalogInfo.IdPhase == group.IdPhase || signal.AnalogInfo.IdPhase == 0) {

                                            CurrentInstallation.ShowSignal(signal);
                                            // Skips the HideSignal below for the signal just
                                            // shown.
                                            continue;
                                        }
                                    }
                                    CurrentInstallation.HideSignal(signal);

                                }
                            }
                        }
                    }
                }
            }
            else if (module.PartNumber.IsOldDriverDctRtu()) {

                var DctDriver = FENTATIA.Model.Management.Import.ModBus.Instruments.DriverDctManager.Instance;

                // Same OptionModbusGroups check as for driver modules.
                if (module.Properties[OptionFamilies.Module_ModbusGroupOptions] is OptionModbusGroups optionModbusGroups) {
                    foreach (var group in optionModbusGroups.ListGroups) {
                        // Older RTU drivers are queried by part number and group id only.
                        var variablesResponse = DctDriver.ProcessToken(FENTATIA.Model.Management.Import.ModBus.Instruments.TokenFactory.GetVariablesRequest
                            (module.PartNumber, group.IdGroup)) as FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response.GetVariablesResponse;

                        if (variablesResponse != null) {
                            foreach (FENTATIA.Model.Management.Import.ModBus.Instruments.Variable variable in variablesResponse.Variables) {
                                // SingleOrDefault throws if more than one output matches the
                                // variable name and group; the name comparison uses string.Equals.
                                var signal =
                                    module.ProvidedSignals[SignalDirections.Output].SingleOrDefault(s =>
                                    s.AnalogInfo.VarName.Equals(variable.VarName) && s.AnalogInfo.IdGroup == variable.IdGroup);

                                // Visibility follows only the group's enable flag; no phase test
                                // is made in this branch.
                                if (group.IsEnable) {
                                    CurrentInstallation.ShowSignal(signal);
                                }
                                else {
                                    CurrentInstallation.HideSignal(signal);
                                }
                            }
                        }
                    }
                }
            }
            else if (module.IsLoRa()) {
                var loRaModule = module as ModuleLoRa;
                // Phase handling runs only for a ModuleLoRa whose configured phase is above 0;
                // outputs are processed before inputs.
                if (loRaModule != null && loRaModule.LoRaOptions.Phase.Value > 0) {
                    LoRaSignalPhaseManagement(loRaModule, SignalDirections.Output);
                    LoRaSignalPhaseManagement(loRaModule, SignalDirections.Input);
                }
            }


            // Runs after the chain above whichever branch ran, and records the analogue words the
            // module consumes in the analogue variable table of its submaster.
            if (module.PartNumber.IsWirelessModule()) {
                var wdModule = module as WiDuplineBase;

                if (wdModule != null) {
                    // A module attached to a network uses that network's submaster id; otherwise
                    // the network passed by name is looked up.
                    if (wdModule.GetNetwork() != null)
                        AnalogVariableTableManager.Instance.ProcessToken(FENTATIA.Model.Management.Dupline.WiDup.AnalogVariablesTables.TokenFactory.UpsertManagedModuleRequest(wdModule.GetNetworkSubmasterId(), module.UId, wdModule.ConfiguredAnalogueVariables.ConsumedWord));
                    else
                        if (network != "Undefined") {
                        // An unknown name returns null here, and then no upsert is made.
                        var netTarget = Model.Installation.Installation.GetInstance().NetRepos.GetNetwork(network);
                        if (netTarget != null) {

                            AnalogVariableTableManager.Instance.ProcessToken(FENTATIA.Model.Management.Dupline.WiDup.AnalogVariablesTables.TokenFactory.UpsertManagedModuleRequest(netTarget.SubMaster.UId, module.UId, wdModule.ConfiguredAnalogueVariables.ConsumedWord));
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Moves every signal of one direction to the module's configured phase and rebuilds its
        /// variable name from its LoRa label. A missing direction key returns at once, so a module
        /// lacking inputs or outputs is simply skipped for that direction.
        /// </summary>
        private void LoRaSignalPhaseManagement(ModuleLoRa moduleLoRa, SignalDirections signalDirection) {

            if (!moduleLoRa.ProvidedSignals.ContainsKey(signalDirection)) {
                return;
            }

            foreach (var signal in moduleLoRa.ProvidedSignals[signalDirection]) {
                // The old phase must be read before the assignment below, because it is the text
                // replaced in the label.
                int signalIdPhaseOld = signal.AnalogInfo.IdPhase;
                var signalIdPhaseNew = moduleLoRa.LoRaOptions.Phase.Value;

                // The phase is written even when the label is null and no rename follows.
                signal.AnalogInfo.IdPhase = signalIdPhaseNew;
                var signalVarName = signal.GetLoRaOptions().Label.Value;
                if (signalVarName != null) {
                    // Replace swaps every occurrence of the old phase digits, not just the first.
                    // Example: label "L1 Voltage" with old phase 1 and new phase 3 gives "L3
                    // Voltage"; a label holding two 1s would have both changed. When old and new
                    // phases are equal the name simply becomes the label.
                    signal.AnalogInfo.VarName = signalVarName.Replace(signalIdPhaseOld.ToString(), signalIdPhaseNew.ToString());
                    // The measure tag is kept equal to the new variable name before the signal is
                    // pushed to the installation.
                    signal.SetEnergyMeterMeasureTag = signal.AnalogInfo.VarName;
                    CurrentInstallation.Update(signal, null, false, false);
                }
            }
        }

        #endregion
    }
}
