/*
 * Turns one temperature-zone predefined function into function-configuration records. The
 * constructor registers the zone's input and output signal groups and then calls Manage_Me.
 * Manage_Me builds the zone record and, depending on the heating and cooling modes and on which
 * temdis-type inputs are consumed, first creates a temdis record, a heating record and a cooling
 * record. Each of these gets a UId read from the function at construction, and the zone record
 * refers to it by an input link with that same UId. The records are added to Configuration as they
 * are built, and the zone record is added last.
 */
using System;
using System.Globalization;
using System.Linq;
using FENTATIA.IO;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    /// <summary>
    /// Specialises the predefined-function base for FnTemperatureZone001, so CurrentFunction has
    /// that type here. The constructor itself ends by calling Manage_Me, so creating an instance is
    /// what writes every record into the configuration passed in.
    /// </summary>
    class FCTemperatureZone001 : FCPredefinedBaseFunction<FnTemperatureZone001>
    {
        /// <summary>
        /// Sequence buffer supplied by the caller. It is only read once, near the end of Manage_Me,
        /// where it is handed to ManageInLinkForSequence together with the heating and cooling
        /// records.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }
        /// <summary>
        /// UId of the temdis record. CreateTemdisFx builds the record with this UId, and the zone's
        /// "inputlink_verso_temdis" link targets the same value, so the two must stay equal for the
        /// zone to reach that record.
        /// </summary>
        private int TemdisFxUid { get; set; }
        /// <summary>
        /// UId of the cooling record. CreateCoolingFx builds the record with it, and the zone's
        /// "inputlink_verso_cooling" link targets it.
        /// </summary>
        private int CoolingFxUid { get; set; }
        /// <summary>
        /// UId of the heating record. CreateHeatingFx builds the record with it, and the zone's
        /// "inputlink_verso_heating" link targets it.
        /// </summary>
        private int HeatingFxUid { get; set; }

        /// <summary>
        /// Construction has side effects on config: it registers every signal group, then builds
        /// and adds all records through Manage_Me. The signal registration below has to come before
        /// that call, because Manage_Me reads the consumed signals of these same groups.
        /// </summary>
        public FCTemperatureZone001(FnTemperatureZone001 fnTempZone, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed sequenceUsedBuffer)
            : base(fnTempZone, config, autoBuffer)
        {

            // These three UIds are read before CurrentFunction is reassigned a few lines down, so
            // they come from the value already in place after the base constructor ran.
            TemdisFxUid = this.CurrentFunction.TemdisFxUId;
            CoolingFxUid = this.CurrentFunction.CoolingFxUId;
            HeatingFxUid = this.CurrentFunction.HeatingFxUId;
            SequenceUsedBuffer = sequenceUsedBuffer;
            CurrentFunction = fnTempZone;

            // Heating threshold commands T1, T2, T3 and Off are registered here. Their links into
            // the heating record are only added later, in Manage_Me, through
            // Manage_ThresholdSelection.
            Manage_InputSignals(CurrentFunction.HeatT1Command);
            Manage_InputSignals(CurrentFunction.HeatT2Command);
            Manage_InputSignals(CurrentFunction.HeatT3Command);
            Manage_InputSignals(CurrentFunction.HeatOffCommand);

            // Cooling threshold commands, registered the same way. They are linked into the
            // cooling record later by Manage_ThresholdSelection.
            Manage_InputSignals(CurrentFunction.CoolT1Command);
            Manage_InputSignals(CurrentFunction.CoolT2Command);
            Manage_InputSignals(CurrentFunction.CoolT3Command);
            Manage_InputSignals(CurrentFunction.CoolOffCommand);

            // Direct setpoint inputs are registered for both cooling and heating, whatever the
            // active mode is. Whether they become links depends on the mode blocks in Manage_Me,
            // and on IsLsTemdisUsed for the cross-linked T1.
            Manage_InputSignals(CurrentFunction.CoolDirectSetpointT1);
            Manage_InputSignals(CurrentFunction.CoolDirectSetpointT2);
            Manage_InputSignals(CurrentFunction.CoolDirectSetpointT3);

            Manage_InputSignals(CurrentFunction.HeatDirectSetpointT1);
            Manage_InputSignals(CurrentFunction.HeatDirectSetpointT2);
            Manage_InputSignals(CurrentFunction.HeatDirectSetpointT3);

            // Shared temperature sources. Three of them carry the Temdis suffix:
            // SharedTemdisInterface, SharedExternalTemperatureTemdis and
            // SharedAuxiliaryTemperatureSignalTemdis. If any of those three consumes a signal,
            // Manage_Me creates the temdis record.
            Manage_InputSignals(CurrentFunction.SharedTemdisInterface);
            Manage_InputSignals(CurrentFunction.SharedExternalTemperature);
            Manage_InputSignals(CurrentFunction.SharedExternalTemperatureTemdis);
            Manage_InputSignals(CurrentFunction.SharedAuxiliaryTemperatureSignal);
            Manage_InputSignals(CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis);
            Manage_InputSignals(CurrentFunction.SharedTemperatureInputs);

            // StopAutomation is registered here. Manage_Me later links it as disable_group and,
            // when it is consumed, turns its range value into an autoreset delay.
            Manage_InputSignals(CurrentFunction.StopAutomation);

            // Override inputs. CreateHeatingFx and CreateCoolingFx later link the On and Off
            // variants into their records with the override_high and override_low tags.
            Manage_InputSignals(CurrentFunction.HeatOverrideOff);
            Manage_InputSignals(CurrentFunction.HeatOverrideOn);
            Manage_InputSignals(CurrentFunction.CoolOverrideOn);
            Manage_InputSignals(CurrentFunction.CoolOverrideOff);

            // Both analogue outputs are declared without any mode check, unlike the T1/T2/T3/Off
            // feedback outputs below, which depend on the active mode.
            Manage_OutputsSignals(CurrentFunction.CoolAnalogueOutput, outputSerializationName: FunctionConfigurationTagsContent.on_cool_analogue);
            Manage_OutputsSignals(CurrentFunction.HeatAnalogueOutput, outputSerializationName: FunctionConfigurationTagsContent.on_heat_analogue);

            // HEATING Feedback
            if (CurrentFunction.IsInHeatingMode())
            {
                // Heating feedback outputs exist only in heating mode. If heating and cooling are
                // both enabled, both sets are declared.
                Manage_OutputsSignals(CurrentFunction.HeatT1Feedback, outputSerializationName: FunctionConfigurationTagsContent.on_heat_t1);
                Manage_OutputsSignals(CurrentFunction.HeatT2Feedback, outputSerializationName: FunctionConfigurationTagsContent.on_heat_t2);
                Manage_OutputsSignals(CurrentFunction.HeatT3Feedback, outputSerializationName: FunctionConfigurationTagsContent.on_heat_t3);
                Manage_OutputsSignals(CurrentFunction.HeatOffFeedback, outputSerializationName: FunctionConfigurationTagsContent.on_heat_toff);
            }

            // COOLING Feedback
            if (CurrentFunction.IsInCoolingMode())
            {
                // Cooling feedback outputs exist only in cooling mode.
                Manage_OutputsSignals(CurrentFunction.CoolT1Feedback, outputSerializationName: FunctionConfigurationTagsContent.on_cool_t1);
                Manage_OutputsSignals(CurrentFunction.CoolT2Feedback, outputSerializationName: FunctionConfigurationTagsContent.on_cool_t2);
                Manage_OutputsSignals(CurrentFunction.CoolT3Feedback, outputSerializationName: FunctionConfigurationTagsContent.on_cool_t3);
                Manage_OutputsSignals(CurrentFunction.CoolOffFeedback, outputSerializationName: FunctionConfigurationTagsContent.on_cool_toff);
            }

            // Valve status outputs are declared only when neither the cool nor the heat
            // temperature system consumes a signal. For example, if HeatTemperatureSystem consumes
            // one signal, the condition is false and no on_heat_status output is declared, even in
            // heating mode.
            if (CurrentFunction.CoolTemperatureSystem.ConsumedSignalsCount() == 0 && CurrentFunction.HeatTemperatureSystem.ConsumedSignalsCount() == 0)
            {
                // Inside that condition, each status output is further limited to its own mode.
                if (CurrentFunction.IsInHeatingMode())
                    Manage_OutputsSignals(CurrentFunction.HeatValveOutputs, outputSerializationName: FunctionConfigurationTagsContent.on_heat_status);

                if (CurrentFunction.IsInCoolingMode())
                    Manage_OutputsSignals(CurrentFunction.CoolValveOutputs, outputSerializationName: FunctionConfigurationTagsContent.on_cool_status);
            }

            // Called last so that all signal registration above is finished before any record is
            // built.
            Manage_Me();

        }



        /// <summary>
        /// Builds the zone record in item, in this order: an optional temdis record and link,
        /// header fields, diagnostic outputs, zone properties, the heating and cooling records with
        /// their own properties, sequence and automation links, then temperature links. The zone
        /// properties are attached at the very end, because the temdis scans inside the mode blocks
        /// can still write TemporaryModeEnabled into them.
        /// </summary>
        protected override void Manage_Me()
        {
            // The zone record is keyed by the raw function's UId. LocationId is formatted with the
            // invariant culture so the text does not depend on the machine's culture settings.
            var item = new FCFunction(CurrentFunction.RawFunction.UId)
            {
                LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture)
            };

            // A single consumed signal in any of the three temdis groups is enough to create the
            // temdis record. For example, if only SharedAuxiliaryTemperatureSignalTemdis consumes
            // one signal, both the record and the link are still created.
            if (CurrentFunction.SharedTemdisInterface.ConsumedSignalsCount() > 0 ||
                CurrentFunction.SharedExternalTemperatureTemdis.ConsumedSignalsCount() > 0 ||
                CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignalsCount() > 0)
            {
                // CreateTemdisFx adds its record to Configuration right away, so the temdis record
                // comes before the zone record.
                CreateTemdisFx();
                // The link targets TemdisFxUid, the same UId that CreateTemdisFx gave its record,
                // which is what connects the zone to it. OutputEvent is left null.
                var inputLink = new FCInputLink(this.TemdisFxUid)
                {
                    DebugName = "inputlink_verso_temdis",
                    PartNumberDisplay = "BUF_TEMDIS",
                    PartNumber = "BUF_TEMDIS",
                    OutputEvent = null,
                    InputType = FunctionConfigurationTagsContent.temdis
                };
                // This link's activity flag comes from the raw function's IsActive, whereas the
                // heating and cooling links below pass true.
                item.Add(inputLink, CurrentFunction.RawFunction.IsActive);
            }

            // LocationId is assigned again with the same value as in the initializer above.
            item.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            item.DebugName = ((AbstractElement)this.CurrentFunction.RawFunction).GetDebugName();
            item.ObjectFamily = FunctionConfigurationTagsContent.temperature_zone_function;
            item.DisplayName = this.CurrentFunction.RawFunction.Name;
            // Relationship is taken from the first Fx-direction provided signal. This needs the Fx
            // key to be present in ProvidedSignals and its list to be non-empty.
            item.Relationship = FileSerializationHelper.GetRelationship(this.CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.Fx][0]);
            // SystemName is written as an empty string for the zone record.
            item.SystemName = $"";
            item.PartNumberDisplay = item.PartNumber = "FN__TempZone001";

            #region Declare all Outputs (feedback link)
            // Flattens the provided-signal lists of every key into one sequence and keeps only the
            // Diagnostic-direction signals, so the direction of each list's key plays no part.
            foreach (var signalKey in CurrentFunction.RawFunction.ProvidedSignals.Keys.SelectMany(key => CurrentFunction.RawFunction.ProvidedSignals[key]).Where(k => k.Direction == SignalDirections.Diagnostic))
            {
                // Signals hidden from the user get no additional output at all.
                if (signalKey.Visibility != Visibilities.HiddenToTheUser)
                {
                    // UniqueId uses ToString() without a culture argument, unlike LocationId. The
                    // `as Signal` cast gives null for any provided signal that is not a Signal.
                    var currentOutput = new FCAdditionalOutput
                    {
                        UniqueId = signalKey.UId.ToString(),
                        DebugName = signalKey.Name.XmlEncode(),
                        OutputType = GetOutputTypeForFunctionState(signalKey as Signal).ToString()
                    };

                    // Adding relationship
                    switch (signalKey.CurrentWorkMode)
                    {
                        // Only these ten diagnostic work modes produce an output. For any other
                        // work mode, the FCAdditionalOutput built above is simply dropped. Every
                        // case does the same three things: it sets the relationship from the
                        // signal, writes an empty SystemName and adds the output to the zone
                        // record.
                        case SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable:
                            currentOutput.Relationship = FileSerializationHelper.GetRelationship(signalKey);
                            currentOutput.SystemName = "";
                            item.Add(currentOutput);
                            break;

                        case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighHeatActive:
                            currentOutput.Relationship = FileSerializationHelper.GetRelationship(signalKey);
                            currentOutput.SystemName = $"";
                            item.Add(currentOutput);
                            break;

                        case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowHeatActive:
                            currentOutput.Relationship = FileSerializationHelper.GetRelationship(signalKey);
                            currentOutput.SystemName = $"";
                            item.Add(currentOutput);
                            break;

                        case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighCoolActive:
                            currentOutput.Relationship = FileSerializationHelper.GetRelationship(signalKey);
                            currentOutput.SystemName = $"";
                            item.Add(currentOutput);
                            break;

                        case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowCoolActive:
                            currentOutput.Relationship = FileSerializationHelper.GetRelationship(signalKey);
                            currentOutput.SystemName = $"";
                            item.Add(currentOutput);
                            break;

                        case SignalModalities.Diagnostic_Fx_Predefined_Analogue_OutHeatingValue:
                            currentOutput.Relationship = FileSerializationHelper.GetRelationship(signalKey);
                            currentOutput.SystemName = $"";
                            item.Add(currentOutput);
                            break;

                        case SignalModalities.Diagnostic_Fx_Predefined_Analogue_OutCoolingValue:
                            currentOutput.Relationship = FileSerializationHelper.GetRelationship(signalKey);
                            currentOutput.SystemName = $"";
                            item.Add(currentOutput);
                            break;

                        case SignalModalities.Diagnostic_Fx_Predefined_Analogue_TRoom:
                            currentOutput.Relationship = FileSerializationHelper.GetRelationship(signalKey);
                            currentOutput.SystemName = $"";
                            item.Add(currentOutput);
                            break;

                        case SignalModalities.Diagnostic_Fx_Predefined_Analogue_On_Heat_Active_Setpoint:
                            currentOutput.Relationship = FileSerializationHelper.GetRelationship(signalKey);
                            currentOutput.SystemName = $"";
                            item.Add(currentOutput);
                            break;

                        case SignalModalities.Diagnostic_Fx_Predefined_Analogue_On_Cool_Active_Setpoint:
                            currentOutput.Relationship = FileSerializationHelper.GetRelationship(signalKey);
                            currentOutput.SystemName = $"";
                            item.Add(currentOutput);
                            break;
                    }
                }
            }
            #endregion Declare all Outputs (feedback link)

            #region FC Properties
            // Zone-level properties. OffsetValue comes from SharedTemperatureInputs' first range.
            // ShowTSystem takes the auxiliary signal's setting only when the plain or the temdis
            // auxiliary group consumes a signal; otherwise it stays null.
            var properties = new FCPropertyFunction
            {
                OscillatorType = null,
                ThresholdList = null,
                OscillatorParams = null,
                DimmerConnectedModule = null,
                FCAnalogStaticOutputs = null,
                OffsetValue = CurrentFunction.SharedTemperatureInputs.RangeOne.CurrentValue,
                ShowTSystem = CurrentFunction.SharedAuxiliaryTemperatureSignal.ConsumedSignalsCount() > 0 || CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignalsCount() > 0 ? CurrentFunction.SharedAuxiliaryTemperatureSignal.ShowTSystem.CurrentValue : (bool?)null
            };

            // Both flags can be true at once. Each is computed once here and reused by every mode
            // decision below.
            bool isHeatingMode = CurrentFunction.IsInHeatingMode();
            bool isCoolingMode = CurrentFunction.IsInCoolingMode();
            var isHeatingCoolingMode = isHeatingMode && isCoolingMode;

            // Read here, but only copied onto the zone properties a few lines further down.
            bool heatingSetPointLinked = CurrentFunction.SharedPreSetThresholds.SetValuesAreLinkedTogetherHeat.CurrentValue;
            bool coolingSetPointLinked = CurrentFunction.SharedPreSetThresholds.SetValuesAreLinkedTogetherCool.CurrentValue;
            // Both modes give heating_cooling_mode, only heating gives heating_mode, and only
            // cooling gives cooling_mode. If neither mode is on, Modality is left unset.
            if (isHeatingCoolingMode)
                properties.Modality = FunctionConfigurationTagsContent.heating_cooling_mode;
            else if (isHeatingMode)
                properties.Modality = FunctionConfigurationTagsContent.heating_mode;
            else if (isCoolingMode)
                properties.Modality = FunctionConfigurationTagsContent.cooling_mode;

            properties.HeatingSetPointLinked = heatingSetPointLinked;
            properties.CoolingSetPointLinked = coolingSetPointLinked;
            #endregion FC Properties


            // Each stays null when its mode is off, and both are then passed to
            // ManageInLinkForSequence as they are.
            var heatingFx = (FCFunction)null;
            var coolingFx = (FCFunction)null;
            // Heating record, built only in heating mode. It is also built when cooling is enabled
            // at the same time.
            if (isHeatingMode)
            {
                // CreateHeatingFx has already added the record to Configuration. The threshold
                // links and FCProperties set below are written into that same object afterwards.
                heatingFx = CreateHeatingFx();
                // This link targets HeatingFxUid, the UId the heating record was just created
                // with.
                var inputLink = new FCInputLink(this.HeatingFxUid)
                {
                    DebugName = "inputlink_verso_heating",
                    PartNumberDisplay = "buf_heating",
                    PartNumber = "buf_heating",
                    OutputEvent = null,
                    InputType = FunctionConfigurationTagsContent.heating
                };
                // The activity flag is passed as true here, independent of the raw function's
                // IsActive.
                item.Add(inputLink, true);

                // A fresh property set for the heating record, separate from the zone's properties
                // object.
                var properties2 = new FCPropertyFunction();
                // Algorithm precedence: PidEnabled wins over AnaloguePidEnabled, which wins over
                // on/off. For example, if both PID flags are true, the danish PID values are
                // written and the analogue PID parameters are ignored.
                if (CurrentFunction.HeatPidParameters.PidEnabled.CurrentValue)
                {
                    properties2.Algorithm = FunctionConfigurationTagsContent.danish_pid_algorithm;
                    properties2.PidIValue = CurrentFunction.HeatPidParameters.K2.CurrentValue;
                    properties2.PidDValue = CurrentFunction.HeatPidParameters.K3.CurrentValue;
                    properties2.PidPValue = CurrentFunction.HeatPidParameters.K1.CurrentValue;
                    properties2.PidBandWidthValue = CurrentFunction.HeatPidParameters.Band.CurrentValue;
                }
                else if (CurrentFunction.HeatPidParameters.AnaloguePidEnabled.CurrentValue)
                {
                    properties2.Algorithm = FunctionConfigurationTagsContent.analogue_pid_algorithm;
                    var analoguePidProperties = new FCAnaloguePidProperties();
                    // The four work modes map one to one onto their tags. Any other PidWorkMode
                    // value leaves WorkinMode unset.
                    switch (CurrentFunction.HeatPidParameters.PidWorkMode)
                    {
                        case PidWorkMode.Ascending:
                            analoguePidProperties.WorkinMode = FunctionConfigurationTagsContent.ascending;
                            break;
                        case PidWorkMode.Descending:
                            analoguePidProperties.WorkinMode = FunctionConfigurationTagsContent.descending;
                            break;
                        case PidWorkMode.BalancedAscending:
                            analoguePidProperties.WorkinMode = FunctionConfigurationTagsContent.balanced_ascending;
                            break;
                        case PidWorkMode.BalancedDescending:
                            analoguePidProperties.WorkinMode = FunctionConfigurationTagsContent.balanced_descending;
                            break;
                    }
                    analoguePidProperties.Band = CurrentFunction.HeatPidParameters.BandAnaloguePid.CurrentValue;
                    analoguePidProperties.DefaultValue = CurrentFunction.HeatPidParameters.DefaultOutAnaloguePid.CurrentValue;
                    analoguePidProperties.MinRange = CurrentFunction.HeatPidParameters.MinOutAnaloguePid.CurrentValue;
                    analoguePidProperties.MaxRange = CurrentFunction.HeatPidParameters.MaxOutAnaloguePid.CurrentValue;
                    analoguePidProperties.PidSamplingTime = CurrentFunction.HeatPidParameters.SamplingTimeAnaloguePid.CurrentValue;
                    analoguePidProperties.PidKp = CurrentFunction.HeatPidParameters.ProportionalCoefficientAnaloguePid.CurrentValue;
                    analoguePidProperties.PidKi = CurrentFunction.HeatPidParameters.IntegralCoefficientAnaloguePid.CurrentValue;                    
                    analoguePidProperties.PidMaxIntegralTerm = CurrentFunction.HeatPidParameters.LimitIntAnaloguePid.CurrentValue;
                    analoguePidProperties.PidKd = CurrentFunction.HeatPidParameters.DerivativeCoefficientAnaloguePid.CurrentValue;
                    
                    // The analogue PID block is attached as a sub-object through add, rather than
                    // written as direct fields on properties2.
                    properties2.add(analoguePidProperties);                    
                }
                else
                {
                    // Fallback when neither PID flag is set: on/off control, with the heating
                    // hysteresis as its only parameter.
                    properties2.Algorithm = FunctionConfigurationTagsContent.on_off_algorithm;
                    properties2.HysteresisValue = CurrentFunction.HeatPidParameters.Hysteresis.CurrentValue;
                }

                properties2.OscillatorType = null;
                properties2.DimmerConnectedModule = null;
                properties2.FCAnalogStaticOutputs = null;
                properties2.Modality = FunctionConfigurationTagsContent.heating_mode;

                // These defaults stay false unless one of the consumed temdis signals comes from a
                // module that has a Module_Temdis option. Without any temdis input, the manual
                // threshold and the autoescape flags are all off.
                bool enableAutoEscape = false;
                bool show = false;
                bool autoescapeAlwaysEnabled = false;
                bool isManualEnable = false;
                // The groups are searched in a fixed order: interface, then auxiliary temdis, then
                // external temdis. The show flag stops the later groups once a matching module has
                // been found.
                if (CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignalsCount() > 0 ||
                    CurrentFunction.SharedExternalTemperatureTemdis.ConsumedSignalsCount() > 0 || CurrentFunction.SharedTemdisInterface.ConsumedSignalsCount() > 0)
                {
                    foreach (var citem in CurrentFunction.SharedTemdisInterface.ConsumedSignals())
                    {
                        // Consumed entries that do not resolve to a Signal in the installation are
                        // skipped.
                        var sig = CurrentInstallation[citem.SignalId] as Signal;
                        if (sig != null)
                        {
                            // Only a Module provider that carries a Module_Temdis option counts.
                            // Other providers fall through to the next consumed signal.
                            var pModule = sig.Provider as Module;
                            if (pModule != null && pModule.Properties.ContainsKey(OptionFamilies.Module_Temdis))
                            {
                                var temdisModule = pModule.Properties[OptionFamilies.Module_Temdis] as OptionTemdisModule;
                                // enableAutoEscape needs all three option flags set, while
                                // autoescapeAlwaysEnabled needs SetCanBeSelectable with both
                                // others clear, so the two are never true together. For example,
                                // selectable true, temporary mode false and auto escape false give
                                // always-enabled true and enable false.
                                enableAutoEscape = temdisModule.TemporaryAutoEscape && temdisModule.SetCanBeSelectable && temdisModule.TemporaryModeEnable;
                                autoescapeAlwaysEnabled = temdisModule.SetCanBeSelectable && !temdisModule.TemporaryModeEnable && !temdisModule.TemporaryAutoEscape;
                                // This writes to the zone-level properties, not to properties2.
                                // The zone record therefore carries TemporaryModeEnabled, and the
                                // cooling block may write the same property again.
                                properties.TemporaryModeEnabled = temdisModule.TemporaryModeEnable;
                                // ManualEnable later decides both whether a manual offset is
                                // written and the TManual enable flag.
                                isManualEnable = temdisModule.ManualEnable;
                                show = true;
                                // The first matching module decides. Any other temdis signals in
                                // the group are not looked at.
                                break;
                            }
                        }
                    }

                    // Fallback to the auxiliary temdis group, used only if the interface group
                    // found no matching module.
                    if (!show)
                    {
                        foreach (var citem in CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignals())
                        {
                            var sig = CurrentInstallation[citem.SignalId] as Signal;
                            if (sig != null)
                            {
                                var pModule = sig.Provider as Module;
                                if (pModule != null && pModule.Properties.ContainsKey(OptionFamilies.Module_Temdis))
                                {
                                    var temdisModule = pModule.Properties[OptionFamilies.Module_Temdis] as OptionTemdisModule;
                                    enableAutoEscape = temdisModule.TemporaryAutoEscape && temdisModule.SetCanBeSelectable && temdisModule.TemporaryModeEnable;
                                    autoescapeAlwaysEnabled = temdisModule.SetCanBeSelectable && !temdisModule.TemporaryModeEnable && !temdisModule.TemporaryAutoEscape;
                                    properties.TemporaryModeEnabled = temdisModule.TemporaryModeEnable;
                                    isManualEnable = temdisModule.ManualEnable;
                                    show = true;
                                    break;
                                }
                            }
                        }
                    }

                    // Last fallback, the external temdis group, with the same per-signal test.
                    if (!show)
                    {
                        foreach (var citem in CurrentFunction.SharedExternalTemperatureTemdis.ConsumedSignals())
                        {
                            var sig = CurrentInstallation[citem.SignalId] as Signal;
                            if (sig != null)
                            {
                                var pModule = sig.Provider as Module;
                                if (pModule != null && pModule.Properties.ContainsKey(OptionFamilies.Module_Temdis))
                                {
                                    var temdisModule = pModule.Properties[OptionFamilies.Module_Temdis] as OptionTemdisModule;
                                    enableAutoEscape = temdisModule.TemporaryAutoEscape && temdisModule.SetCanBeSelectable && temdisModule.TemporaryModeEnable;
                                    autoescapeAlwaysEnabled = temdisModule.SetCanBeSelectable && !temdisModule.TemporaryModeEnable && !temdisModule.TemporaryAutoEscape;
                                    properties.TemporaryModeEnabled = temdisModule.TemporaryModeEnable;
                                    isManualEnable = temdisModule.ManualEnable;
                                    show = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Copied onto the heating properties whether or not a temdis module was found;
                // without one, both are false.
                properties2.AutoescapeAlwaysEnabled = autoescapeAlwaysEnabled;
                properties2.EnableAutoEscape = enableAutoEscape;

                // The threshold command links are attached to the heating record, not to the zone
                // record. Each call adds one link per eligible consumed signal.
                this.Manage_ThresholdSelection(CurrentFunction.HeatT1Command, FunctionConfigurationTagsContent.threshold_1, heatingFx);
                this.Manage_ThresholdSelection(CurrentFunction.HeatT2Command, FunctionConfigurationTagsContent.threshold_2, heatingFx);
                this.Manage_ThresholdSelection(CurrentFunction.HeatT3Command, FunctionConfigurationTagsContent.threshold_3, heatingFx);
                this.Manage_ThresholdSelection(CurrentFunction.HeatOffCommand, FunctionConfigurationTagsContent.threshold_off, heatingFx);

                // Direct setpoints T1 to T3 for heating. Each eligible signal gets an
                // on_every_change link into the heating record.
                this.Manage_DirectSetpoint(CurrentFunction.HeatDirectSetpointT1, FunctionConfigurationTagsContent.direct_setpoint_t1, heatingFx);
                this.Manage_DirectSetpoint(CurrentFunction.HeatDirectSetpointT2, FunctionConfigurationTagsContent.direct_setpoint_t2, heatingFx);
                this.Manage_DirectSetpoint(CurrentFunction.HeatDirectSetpointT3, FunctionConfigurationTagsContent.direct_setpoint_t3, heatingFx);
                // When IsLsTemdisUsed is true, the cooling T1 setpoint signals are also linked
                // into the heating record under direct_setpoint_t1, so a single setpoint input
                // feeds both records.
                if (CurrentFunction.IsLsTemdisUsed())
                {
                    this.Manage_DirectSetpoint(CurrentFunction.CoolDirectSetpointT1, FunctionConfigurationTagsContent.direct_setpoint_t1, heatingFx);
                }

                // Set T manually heat threshold
                var thresholdList = new FCThresholdList
                {
                    T1 = CurrentFunction.SharedPreSetThresholds.HeatT1.CurrentValue,
                    T2 = CurrentFunction.SharedPreSetThresholds.HeatT2.CurrentValue,
                    T3 = CurrentFunction.SharedPreSetThresholds.HeatT3.CurrentValue,
                    TManual = CurrentFunction.SharedPreSetThresholds.HeatManual.CurrentValue
                };

                // Inside this block isHeatingMode is already true, so only whether the heat
                // temperature system consumes a signal decides this.
                if ((isHeatingMode || isHeatingCoolingMode) && CurrentFunction.HeatTemperatureSystem.ConsumedSignalsCount() > 0)
                {
                    // Only the first consumed signal of the heat temperature system is looked at.
                    var signal = CurrentInstallation[CurrentFunction.HeatTemperatureSystem.ConsumedSignals()[0].SignalId] as Signal;
                    if (signal != null)
                    {
                        // TOff is filled only when that signal's provider resolves to an
                        // FnTemperatureSystemHeat002. Otherwise the threshold list keeps its
                        // default TOff.
                        var fnBase = PredefinedFunctionHelper.GetAsPredefinedFunction(signal.Provider as Function);
                        if (fnBase is FnTemperatureSystemHeat002)
                        {
                            var fxTrefioHeat = fnBase as FnTemperatureSystemHeat002;
                            thresholdList.TOff = fxTrefioHeat.ActivatedDeactivated.RangeOne.CurrentValue;
                        }
                    }
                }

                // ForceOff yields a record that starts off with 0 s on and 60 s off, so the
                // output stays off while the safe mode applies.
                if (CurrentFunction.SharedSafeSettings.HeatSafeMode.CurrentValue == TemperatureActions.ForceOff)
                {
                    var oscillatorParams = new FCOscillatorParams() { StartSate = 0, TimeOn = 0, TimeOff = 60 };
                    properties2.add(oscillatorParams);
                }
                else if (CurrentFunction.SharedSafeSettings.HeatSafeMode.CurrentValue == TemperatureActions.ForceOn)
                {
                    // ForceOn is the mirror case: the output starts on, with 60 s on and 0 s off,
                    // so it stays on.
                    var oscillatorParams = new FCOscillatorParams() { StartSate = 1, TimeOn = 60, TimeOff = 0 };
                    properties2.add(oscillatorParams);
                }
                else if (CurrentFunction.SharedSafeSettings.HeatSafeMode.CurrentValue == TemperatureActions.None)
                {
                    // None is written as a record with every field at zero, which is distinct from
                    // ForceOff above: it does not start off with a 60 s off time.
                    var oscillatorParams = new FCOscillatorParams() { StartSate = 0, TimeOn = 0, TimeOff = 0 };
                    properties2.add(oscillatorParams);
                }
                else if (CurrentFunction.SharedSafeSettings.HeatSafeMode.CurrentValue == TemperatureActions.Recycle)
                {
                    // Recycle cycles using the configured times multiplied by 60, since the
                    // oscillator fields are in seconds. For example, HeatTimeOn 5 and HeatTimeOff
                    // 10 give TimeOn 300 and TimeOff 600. A safe mode outside these four cases
                    // adds no oscillator parameters.
                    var oscillatorParams = new FCOscillatorParams() { StartSate = 1, TimeOn = CurrentFunction.SharedSafeSettings.HeatTimeOn.CurrentValue * 60, TimeOff = CurrentFunction.SharedSafeSettings.HeatTimeOff.CurrentValue * 60 };
                    properties2.add(oscillatorParams);
                }
                // The heating limits become the record's MaxRange and MinRange, next to its single
                // threshold list entry.
                properties2.ThresholdList.Add(thresholdList);
                properties2.MaxRange = CurrentFunction.SharedPreSetThresholds.HeatLimitHigh.CurrentValue;
                properties2.MinRange = CurrentFunction.SharedPreSetThresholds.HeatLimitLow.CurrentValue;

                // The T1 offset is always written. T2 and T3 offsets are written only when those
                // thresholds are enabled, and the manual offset only when the temdis module allows
                // manual mode. Offsets left unset keep the list's defaults.
                var offsetList = new FCOffsetList { T1Offset = CurrentFunction.SharedPreSetThresholds.HeatT1Offset.CurrentValue };
                if (CurrentFunction.SharedPreSetThresholds.EnableHeatT2)
                {
                    offsetList.T2Offset = CurrentFunction.SharedPreSetThresholds.HeatT2Offset.CurrentValue;
                }
                if (CurrentFunction.SharedPreSetThresholds.EnableHeatT3)
                {
                    offsetList.T3Offset = CurrentFunction.SharedPreSetThresholds.HeatT3Offset.CurrentValue;
                }
                if (isManualEnable)
                    offsetList.TManualOffset = CurrentFunction.SharedPreSetThresholds.HeatManualOffset.CurrentValue;
                properties2.OffsetList.Add(offsetList);

                // TManual mirrors the temdis ManualEnable found above. The other flags are copied
                // from the preset-threshold enables.
                var tresholdEnableList = new FCThresoldEnableList
                {
                    T1 = CurrentFunction.SharedPreSetThresholds.EnableHeatT1,
                    T2 = CurrentFunction.SharedPreSetThresholds.EnableHeatT2,
                    T3 = CurrentFunction.SharedPreSetThresholds.EnableHeatT3,
                    TOff = CurrentFunction.SharedPreSetThresholds.EnableHeatOff,
                    TManual = isManualEnable
                };
                properties2.ThresholdEnableList.Add(tresholdEnableList);
                // Attaches the finished heating properties to the record that CreateHeatingFx
                // already put into Configuration.
                heatingFx.FCProperties = properties2;
            }

            // The cooling block follows the heating one, with three differences: the safe-mode
            // oscillator is set before the temdis scan, there is no TOff lookup, and
            // UseSharedSetpoints can replace the cool thresholds with the heat ones.
            if (isCoolingMode)
            {

                // CreateCoolingFx adds the cooling record to Configuration and returns it, so the
                // changes below land in that stored object.
                coolingFx = CreateCoolingFx();
                // This link targets CoolingFxUid, the UId the cooling record was created with.
                var inputLink = new FCInputLink(this.CoolingFxUid)
                {
                    DebugName = "inputlink_verso_cooling",
                    PartNumberDisplay = "buf_cooling",
                    PartNumber = "buf_cooling",
                    OutputEvent = null,
                    InputType = FunctionConfigurationTagsContent.cooling
                };
                item.Add(inputLink, true);

                var properties2 = new FCPropertyFunction();
                // Same precedence as heating: danish PID first, then analogue PID, then on/off.
                // The cooling parameter set is used throughout.
                if (CurrentFunction.CoolPidParameters.PidEnabled.CurrentValue)
                {
                    properties2.Algorithm = FunctionConfigurationTagsContent.danish_pid_algorithm;
                    properties2.PidIValue = CurrentFunction.CoolPidParameters.K2.CurrentValue;
                    properties2.PidDValue = CurrentFunction.CoolPidParameters.K3.CurrentValue;
                    properties2.PidPValue = CurrentFunction.CoolPidParameters.K1.CurrentValue;
                    properties2.PidBandWidthValue = CurrentFunction.CoolPidParameters.Band.CurrentValue;
                }
                else if (CurrentFunction.CoolPidParameters.AnaloguePidEnabled.CurrentValue)
                {
                    properties2.Algorithm = FunctionConfigurationTagsContent.analogue_pid_algorithm;
                    var analoguePidProperties = new FCAnaloguePidProperties();
                    // The cooling work mode maps the same way as the heating one. A value outside
                    // the four cases leaves WorkinMode unset.
                    switch (CurrentFunction.CoolPidParameters.PidWorkMode)
                    {
                        case PidWorkMode.Ascending:
                            analoguePidProperties.WorkinMode = FunctionConfigurationTagsContent.ascending;
                            break;
                        case PidWorkMode.Descending:
                            analoguePidProperties.WorkinMode = FunctionConfigurationTagsContent.descending;
                            break;
                        case PidWorkMode.BalancedAscending:
                            analoguePidProperties.WorkinMode = FunctionConfigurationTagsContent.balanced_ascending;
                            break;
                        case PidWorkMode.BalancedDescending:
                            analoguePidProperties.WorkinMode = FunctionConfigurationTagsContent.balanced_descending;
                            break;
                    }
                    analoguePidProperties.Band = CurrentFunction.CoolPidParameters.BandAnaloguePid.CurrentValue;
                    analoguePidProperties.DefaultValue = CurrentFunction.CoolPidParameters.DefaultOutAnaloguePid.CurrentValue;
                    analoguePidProperties.MinRange = CurrentFunction.CoolPidParameters.MinOutAnaloguePid.CurrentValue;
                    analoguePidProperties.MaxRange = CurrentFunction.CoolPidParameters.MaxOutAnaloguePid.CurrentValue;
                    analoguePidProperties.PidSamplingTime = CurrentFunction.CoolPidParameters.SamplingTimeAnaloguePid.CurrentValue;
                    analoguePidProperties.PidKp = CurrentFunction.CoolPidParameters.ProportionalCoefficientAnaloguePid.CurrentValue;
                    analoguePidProperties.PidKi = CurrentFunction.CoolPidParameters.IntegralCoefficientAnaloguePid.CurrentValue;
                    analoguePidProperties.PidMaxIntegralTerm = CurrentFunction.CoolPidParameters.LimitIntAnaloguePid.CurrentValue;
                    analoguePidProperties.PidKd = CurrentFunction.CoolPidParameters.DerivativeCoefficientAnaloguePid.CurrentValue;

                    properties2.add(analoguePidProperties);
                }
                else
                {
                    // On/off control for cooling, with the cooling hysteresis.
                    properties2.Algorithm = FunctionConfigurationTagsContent.on_off_algorithm;
                    properties2.HysteresisValue = CurrentFunction.CoolPidParameters.Hysteresis.CurrentValue;
                }

                properties2.OscillatorType = null;
                properties2.DimmerConnectedModule = null;
                properties2.FCAnalogStaticOutputs = null;
                properties2.Modality = FunctionConfigurationTagsContent.cooling_mode;

                // Cooling safe mode follows the same four-way mapping as heating.
                if (CurrentFunction.SharedSafeSettings.CoolSafeMode.CurrentValue == TemperatureActions.ForceOff)
                {
                    var oscillatorParams = new FCOscillatorParams() { StartSate = 0, TimeOn = 0, TimeOff = 60 };
                    properties2.add(oscillatorParams);
                }
                else if (CurrentFunction.SharedSafeSettings.CoolSafeMode.CurrentValue == TemperatureActions.ForceOn)
                {
                    var oscillatorParams = new FCOscillatorParams() { StartSate = 1, TimeOn = 60, TimeOff = 0 };
                    properties2.add(oscillatorParams);
                }
                else if (CurrentFunction.SharedSafeSettings.CoolSafeMode.CurrentValue == TemperatureActions.None)
                {
                    var oscillatorParams = new FCOscillatorParams() { StartSate = 0, TimeOn = 0, TimeOff = 0 };
                    properties2.add(oscillatorParams);
                }
                else if (CurrentFunction.SharedSafeSettings.CoolSafeMode.CurrentValue == TemperatureActions.Recycle)
                {
                    // Same minutes-to-seconds scaling as heating. For example, CoolTimeOn 2 gives
                    // TimeOn 120.
                    var oscillatorParams = new FCOscillatorParams() { StartSate = 1, TimeOn = CurrentFunction.SharedSafeSettings.CoolTimeOn.CurrentValue * 60, TimeOff = CurrentFunction.SharedSafeSettings.CoolTimeOff.CurrentValue * 60 };
                    properties2.add(oscillatorParams);
                }

                // Same temdis option defaults as in the heating block. They are scanned again here
                // because the two blocks do not share these locals.
                bool enableAutoEscape = false;
                var show = false;
                bool autoescapeAlwaysEnabled = false;
                bool isManualEnable = false;

                // Same search order and first-match rule as in the heating block.
                if (CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignalsCount() > 0 ||
                    CurrentFunction.SharedExternalTemperatureTemdis.ConsumedSignalsCount() > 0 || CurrentFunction.SharedTemdisInterface.ConsumedSignalsCount() > 0)
                {
                    foreach (var citem in CurrentFunction.SharedTemdisInterface.ConsumedSignals())
                    {
                        var sig = CurrentInstallation[citem.SignalId] as Signal;
                        if (sig != null)
                        {
                            var pModule = sig.Provider as Module;
                            if (pModule != null && pModule.Properties.ContainsKey(OptionFamilies.Module_Temdis))
                            {
                                var temdisModule = pModule.Properties[OptionFamilies.Module_Temdis] as OptionTemdisModule;
                                enableAutoEscape = temdisModule.TemporaryAutoEscape && temdisModule.SetCanBeSelectable && temdisModule.TemporaryModeEnable;
                                autoescapeAlwaysEnabled = temdisModule.SetCanBeSelectable && !temdisModule.TemporaryModeEnable && !temdisModule.TemporaryAutoEscape;
                                // When both modes are on, this writes the zone's
                                // TemporaryModeEnabled a second time, from the same search.
                                properties.TemporaryModeEnabled = temdisModule.TemporaryModeEnable;
                                isManualEnable = temdisModule.ManualEnable;
                                show = true;
                                break;
                            }
                        }
                    }

                    if (!show)
                    {
                        foreach (var citem in CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignals())
                        {
                            var sig = CurrentInstallation[citem.SignalId] as Signal;
                            if (sig != null)
                            {
                                var pModule = sig.Provider as Module;
                                if (pModule != null && pModule.Properties.ContainsKey(OptionFamilies.Module_Temdis))
                                {
                                    var temdisModule = pModule.Properties[OptionFamilies.Module_Temdis] as OptionTemdisModule;
                                    enableAutoEscape = temdisModule.TemporaryAutoEscape && temdisModule.SetCanBeSelectable && temdisModule.TemporaryModeEnable;
                                    autoescapeAlwaysEnabled = temdisModule.SetCanBeSelectable && !temdisModule.TemporaryModeEnable && !temdisModule.TemporaryAutoEscape;
                                    properties.TemporaryModeEnabled = temdisModule.TemporaryModeEnable;
                                    isManualEnable = temdisModule.ManualEnable;
                                    show = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (!show)
                    {
                        foreach (var citem in CurrentFunction.SharedExternalTemperatureTemdis.ConsumedSignals())
                        {
                            var sig = CurrentInstallation[citem.SignalId] as Signal;
                            if (sig != null)
                            {
                                var pModule = sig.Provider as Module;
                                if (pModule != null && pModule.Properties.ContainsKey(OptionFamilies.Module_Temdis))
                                {
                                    var temdisModule = pModule.Properties[OptionFamilies.Module_Temdis] as OptionTemdisModule;
                                    enableAutoEscape = temdisModule.TemporaryAutoEscape && temdisModule.SetCanBeSelectable && temdisModule.TemporaryModeEnable;
                                    autoescapeAlwaysEnabled = temdisModule.SetCanBeSelectable && !temdisModule.TemporaryModeEnable && !temdisModule.TemporaryAutoEscape;
                                    properties.TemporaryModeEnabled = temdisModule.TemporaryModeEnable;
                                    isManualEnable = temdisModule.ManualEnable;
                                    show = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                properties2.AutoescapeAlwaysEnabled = autoescapeAlwaysEnabled;
                properties2.EnableAutoEscape = enableAutoEscape;

                // The cooling threshold commands are attached to the cooling record.
                this.Manage_ThresholdSelection(CurrentFunction.CoolT1Command, FunctionConfigurationTagsContent.threshold_1, coolingFx);
                this.Manage_ThresholdSelection(CurrentFunction.CoolT2Command, FunctionConfigurationTagsContent.threshold_2, coolingFx);
                this.Manage_ThresholdSelection(CurrentFunction.CoolT3Command, FunctionConfigurationTagsContent.threshold_3, coolingFx);
                this.Manage_ThresholdSelection(CurrentFunction.CoolOffCommand, FunctionConfigurationTagsContent.threshold_off, coolingFx);

                this.Manage_DirectSetpoint(CurrentFunction.CoolDirectSetpointT1, FunctionConfigurationTagsContent.direct_setpoint_t1, coolingFx);
                this.Manage_DirectSetpoint(CurrentFunction.CoolDirectSetpointT2, FunctionConfigurationTagsContent.direct_setpoint_t2, coolingFx);
                this.Manage_DirectSetpoint(CurrentFunction.CoolDirectSetpointT3, FunctionConfigurationTagsContent.direct_setpoint_t3, coolingFx);
                // The mirror of the heating case: with IsLsTemdisUsed, the heating T1 setpoint
                // signals are also linked into the cooling record.
                if (CurrentFunction.IsLsTemdisUsed())
                {
                    this.Manage_DirectSetpoint(CurrentFunction.HeatDirectSetpointT1, FunctionConfigurationTagsContent.direct_setpoint_t1, coolingFx);
                }

                // Set T manually cool threshold
                {
                    // With UseSharedSetpoints, the cooling thresholds copy the heating values. For
                    // example, HeatT1 = 21 and CoolT1 = 25 with shared setpoints on give T1 = 21;
                    // with it off, T1 = 25. No TOff is set for cooling.
                    var thresholdList = new FCThresholdList
                    {
                        T1 = CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue ? CurrentFunction.SharedPreSetThresholds.HeatT1.CurrentValue : CurrentFunction.SharedPreSetThresholds.CoolT1.CurrentValue,
                        T2 = CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue ? CurrentFunction.SharedPreSetThresholds.HeatT2.CurrentValue : CurrentFunction.SharedPreSetThresholds.CoolT2.CurrentValue,
                        T3 = CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue ? CurrentFunction.SharedPreSetThresholds.HeatT3.CurrentValue : CurrentFunction.SharedPreSetThresholds.CoolT3.CurrentValue,
                        TManual = CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue ? CurrentFunction.SharedPreSetThresholds.HeatManual.CurrentValue : CurrentFunction.SharedPreSetThresholds.CoolManual.CurrentValue
                    };                  
                    properties2.ThresholdList.Add(thresholdList);
                    // The cooling limits are used even when setpoints are shared with heating.
                    properties2.MaxRange = CurrentFunction.SharedPreSetThresholds.CoolLimitHigh.CurrentValue;
                    properties2.MinRange = CurrentFunction.SharedPreSetThresholds.CoolLimitLow.CurrentValue;

                    // The offset values are always the cooling ones. Only the decision whether to
                    // write T2 and T3 follows the heating enables when setpoints are shared.
                    var offsetList = new FCOffsetList { T1Offset = CurrentFunction.SharedPreSetThresholds.CoolT1Offset.CurrentValue };
                    if (CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue ? CurrentFunction.SharedPreSetThresholds.EnableHeatT2 : CurrentFunction.SharedPreSetThresholds.EnableCoolT2)
                    {
                        offsetList.T2Offset = CurrentFunction.SharedPreSetThresholds.CoolT2Offset.CurrentValue;
                    }
                    if (CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue ? CurrentFunction.SharedPreSetThresholds.EnableHeatT3 : CurrentFunction.SharedPreSetThresholds.EnableCoolT3)
                    {
                        offsetList.T3Offset = CurrentFunction.SharedPreSetThresholds.CoolT3Offset.CurrentValue;
                    }
                    if (isManualEnable)
                        offsetList.TManualOffset = CurrentFunction.SharedPreSetThresholds.CoolManualOffset.CurrentValue;
                    properties2.OffsetList.Add(offsetList);

                    // With shared setpoints, every enable flag except TManual follows heating.
                    // TManual comes from the temdis ManualEnable found in this block.
                    var tresholdEnableList = new FCThresoldEnableList
                    {
                        T1 = CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue ? CurrentFunction.SharedPreSetThresholds.EnableHeatT1 : CurrentFunction.SharedPreSetThresholds.EnableCoolT1,
                        T2 = CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue ? CurrentFunction.SharedPreSetThresholds.EnableHeatT2 : CurrentFunction.SharedPreSetThresholds.EnableCoolT2,
                        T3 = CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue ? CurrentFunction.SharedPreSetThresholds.EnableHeatT3 : CurrentFunction.SharedPreSetThresholds.EnableCoolT3,
                        TOff = CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue ? CurrentFunction.SharedPreSetThresholds.EnableHeatOff : CurrentFunction.SharedPreSetThresholds.EnableCoolOff,
                        TManual = isManualEnable
                    };
                    properties2.ThresholdEnableList.Add(tresholdEnableList);
                    // Attaches the finished cooling properties to the record that is already in
                    // Configuration.
                    coolingFx.FCProperties = properties2;
                }
            }
            FCFunction fxHeating = heatingFx;
            FCFunction fxCooling = coolingFx;

            var sequenceUsed = SequenceUsedBuffer;

            // Either record may be null here, when its mode is off.
            ManageInLinkForSequence(item, sequenceUsed, fxHeating: fxHeating, fxCooling: fxCooling);

            // Manage EnableAutomatismInputLink
            Manage_EnableAutomatismInputLink(item, this.CurrentFunction.StopAutomation, tagSerializationName: FunctionConfigurationTagsContent.disable_group);

            // The autoreset delay is set only when StopAutomation consumes a signal. Its range
            // value is multiplied by 60, so 15 becomes 900.
            if (CurrentFunction.StopAutomation.ConsumedSignalsCount() > 0)
            {
                // Set AutomationInputs (minutes converted to seconds)
                var mDelayList = new FCAutoresetDelayFunction
                {
                    AutomationInputs = CurrentFunction.StopAutomation.RangeOne.CurrentValue * 60
                };
                item.AutoresetDelays = mDelayList;
            }

            // Manage SharedTemdis
            Manage_InputSignalsTemperature(this.CurrentFunction.SharedTemdisInterface, item);

            // Manage SharedTemperatureInputs
            Manage_InputSignalsTemperature(this.CurrentFunction.SharedTemperatureInputs, item);

            // Manage SharedExternalTemperature
            Manage_InputLinkForExternalTemperature(item, this.CurrentFunction.SharedExternalTemperature, FunctionConfigurationTagsContent.external_temperature);
            // Both external temperature groups, plain and temdis, are linked with the same
            // external_temperature tag.
            Manage_InputLinkForExternalTemperature(item, this.CurrentFunction.SharedExternalTemperatureTemdis, FunctionConfigurationTagsContent.external_temperature);

            // Manage SharedUseSharedSetpoints
            properties.UseSharedSetpoing = CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue;
            // The zone properties are attached only now, after both mode blocks may have written
            // TemporaryModeEnabled and after UseSharedSetpoing has been set.
            item.FCProperties = properties;
            // The zone record is added after the temdis, heating and cooling records that it links
            // to.
            this.Configuration.Add(item);
        }

        /// <summary>
        /// Builds the temdis record. The module ID comes from the first signal of the first
        /// non-empty temdis group, and the record's family, ranges, show option and hide-icons flag
        /// depend on the module type. A link to that signal's first related signal is added when
        /// one exists.
        /// </summary>
        private void CreateTemdisFx()
        {
            // The type is 1 or 2 for the listed part numbers, else 0. It selects both the object
            // family and the range layout below.
            var typeTemdis = GetGetTemdisType();
            // This stays -1 when no temdis signal resolves to a Signal. The record is then built
            // with ConnectedModule -1.
            var moduleTempID = -1;


            var lstSignalTempSystem = CurrentFunction.SharedTemdisInterface.ConsumedSignals();
            var lstSignalTempSystemExt = CurrentFunction.SharedExternalTemperatureTemdis.ConsumedSignals();
            var lstSignalTempexternal = CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignals();

            // Group order here is interface, then external temdis, then auxiliary temdis, with
            // only the first non-empty group used. Manage_Me's option scan instead checks the
            // auxiliary group before the external one.
            if (lstSignalTempSystem.Count > 0)
            {
                Signal signal = CurrentInstallation[lstSignalTempSystem[0].SignalId] as Signal;
                if (signal != null)
                {
                    moduleTempID = signal.Provider.UId;
                }
            }
            else if (lstSignalTempSystemExt.Count > 0)
            {
                Signal signal = CurrentInstallation[lstSignalTempSystemExt[0].SignalId] as Signal;
                if (signal != null)
                {
                    moduleTempID = signal.Provider.UId;
                }
            }
            else if (lstSignalTempexternal.Count > 0)
            {
                Signal signal = CurrentInstallation[lstSignalTempexternal[0].SignalId] as Signal;
                if (signal != null)
                {
                    moduleTempID = signal.Provider.UId;
                }
            }

            // The debug name is the prefix followed by the UId in invariant form, so UId 42 gives
            // "temdis_function42".
            var temdisFx = new FCFunction(this.TemdisFxUid)
            {
                LocationId = this.CurrentFunction.RawFunction.CurrentLocation.UId.ToString(
                    CultureInfo.InvariantCulture),
                DebugName = "temdis_function" + TemdisFxUid.ToString(CultureInfo.InvariantCulture)
            };
            // Show can be null when no LS2-type module sets ShowT1 or ShowTroom.
            var temdisFxProperties = new FCPropertyFunction
            {
                Show = GetTemdisLs2ShowValue(CurrentFunction)
            };

            // Type 1 gives the iglass family and type 2 the pushbutton family. Type 0 and any
            // other value both get the plain temdis family.
            if (typeTemdis == 0)
            {
                temdisFx.ObjectFamily = FunctionConfigurationTagsContent.temdis_function;
            }
            else if (typeTemdis == 1)
            {
                temdisFx.ObjectFamily = FunctionConfigurationTagsContent.temdis_iglass_function;
            }
            else if (typeTemdis == 2)
            {
                temdisFx.ObjectFamily = FunctionConfigurationTagsContent.temdis_pushbutton_function;
            }
            else
            {
                temdisFx.ObjectFamily = FunctionConfigurationTagsContent.temdis_function;
            }

            temdisFx.PartNumber = temdisFx.PartNumberDisplay = "fn_temdis001";
            // The connected module is recorded through a dimmer-connected-module block, holding
            // moduleTempID, which is -1 if no module was found.
            var dimmerConnectedModule = new FCDimmerConnectedModule { ConnectedModule = moduleTempID };
            temdisFxProperties.add(dimmerConnectedModule);

            // Type 1 gets a single range chosen by mode: heating when heating is on, including
            // when both modes are on; otherwise cooling; and heating again when neither is on.
            // Other types get separate heating and cooling ranges.
            if (typeTemdis == 1)
            {
                if (CurrentFunction.IsInHeatingMode())
                {
                    temdisFxProperties.MaxRange = CurrentFunction.SharedPreSetThresholds.HeatLimitHigh.CurrentValue;
                    temdisFxProperties.MinRange = CurrentFunction.SharedPreSetThresholds.HeatLimitLow.CurrentValue;
                }
                else if (CurrentFunction.IsInCoolingMode())
                {
                    temdisFxProperties.MaxRange = CurrentFunction.SharedPreSetThresholds.CoolLimitHigh.CurrentValue;
                    temdisFxProperties.MinRange = CurrentFunction.SharedPreSetThresholds.CoolLimitLow.CurrentValue;
                }
                else
                {
                    temdisFxProperties.MaxRange = CurrentFunction.SharedPreSetThresholds.HeatLimitHigh.CurrentValue;
                    temdisFxProperties.MinRange = CurrentFunction.SharedPreSetThresholds.HeatLimitLow.CurrentValue;
                }
            }
            else
            {
                temdisFxProperties.HeatMaxRange = CurrentFunction.SharedPreSetThresholds.HeatLimitHigh.CurrentValue;
                temdisFxProperties.HeatMinRange = CurrentFunction.SharedPreSetThresholds.HeatLimitLow.CurrentValue;
                temdisFxProperties.CoolMaxRange = CurrentFunction.SharedPreSetThresholds.CoolLimitHigh.CurrentValue;
                temdisFxProperties.CoolMinRange = CurrentFunction.SharedPreSetThresholds.CoolLimitLow.CurrentValue;
            }

            temdisFxProperties.UseSharedSetpoing = CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue;
            // HideIcons stays null unless the module check below finds an LS2 option.
            temdisFxProperties.HideIcons = null;
            // Looks up moduleTempID in the installation. With -1, or any ID that is not a Module,
            // the hide-icons step is skipped.
            if (CurrentInstallation[moduleTempID] is Module)
            {
                var module = CurrentInstallation[moduleTempID] as Module;

                // An exact string match on two part numbers, the same strings as TM4 and TM5.
                // Modules with the TM2 or TM3 part numbers do not get HideIcons here.
                if (module.PartNumber.Equals("SHA4XLS2TEMDISU") || module.PartNumber.Equals("SHE5XLS2TEMDISU"))
                {
                    if (module.Properties[OptionFamilies.Module_Temdis_ls2] is OptionLs2TemdisModule _mOption)
                    {
                        temdisFxProperties.HideIcons = _mOption.DisplayHideHeatingCoolingIcons;
                    }
                }
            }

            temdisFx.FCProperties = temdisFxProperties;

            // Uses the same group order as the module lookup. The link stays null if the first
            // signal does not resolve or has no related signals, and then no link is added.
            FCInputLink inputLink = null;
            if (lstSignalTempSystem.Count > 0)
            {
                Signal signal = CurrentInstallation[lstSignalTempSystem[0].SignalId] as Signal;
                if (signal != null)
                {
                    if (signal.RelatedSignals.Count > 0)
                        inputLink = new FCInputLink(signal.RelatedSignals[0].UId);
                }
            }
            else if (lstSignalTempSystemExt.Count > 0)
            {
                Signal signal = CurrentInstallation[lstSignalTempSystemExt[0].SignalId] as Signal;
                if (signal != null)
                {
                    if (signal.RelatedSignals.Count > 0)
                        inputLink = new FCInputLink(signal.RelatedSignals[0].UId);
                }
            }
            else if (lstSignalTempexternal.Count > 0)
            {
                Signal signal = CurrentInstallation[lstSignalTempexternal[0].SignalId] as Signal;
                if (signal != null)
                {
                    if (signal.RelatedSignals.Count > 0)
                        inputLink = new FCInputLink(signal.RelatedSignals[0].UId);
                }
            }

            if (inputLink != null)
            {
                inputLink.DebugName = "inputlink_verso_temdis";
                inputLink.PartNumber = inputLink.PartNumberDisplay = "ddddd";
                // The link fires on_level and is tagged as a feedback_signal input of the temdis
                // record.
                inputLink.OutputEvent = FunctionConfigurationTagsContent.on_level;
                inputLink.InputType = FunctionConfigurationTagsContent.feedback_signal;

                // Only the interface group takes its activity and signal kind from the provider.
                // Links found through the other two groups are added with activity true.
                if (lstSignalTempSystem.Count > 0)
                {
                    Signal signal = CurrentInstallation[lstSignalTempSystem[0].SignalId] as Signal;
                    if (signal != null)
                        temdisFx.Add(inputLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                }
                else
                {
                    temdisFx.Add(inputLink, true);
                }
            }

            // Added before the zone record, which Manage_Me adds at the end.
            this.Configuration.Add(temdisFx);
        }

        /// <summary>
        /// Part numbers TM2 to TM5 classify a provider as type 2 in GetGetTemdisType. TM2 to TM5
        /// also gate the LS2 show lookup, and TM4/TM5 match the strings that gate HideIcons in
        /// CreateTemdisFx.
        /// </summary>
        private const string TM2 = "SHA4XLS2TEMDIS";
        private const string TM3 = "SHE5XLS2TEMDIS";
        private const string TM4 = "SHA4XLS2TEMDISU";
        private const string TM5 = "SHE5XLS2TEMDISU";
        /// <summary>
        /// Part numbers TM1 to TM1_4 classify a provider as type 1 in GetGetTemdisType.
        /// </summary>
        private const string TM1 = "SHG060BSLT";
        private const string TM1_2 = "SHG060WSLT";
        private const string TM1_3 = "SHG503BSLT";
        private const string TM1_4 = "SHG503WSLT";

        /// <summary>
        /// Returns 1 or 2 from the provider part number of a group's first consumed signal,
        /// checking interface, external temdis and auxiliary temdis in that order. An unrecognised
        /// part number falls through to the next group. So if the interface provider is unknown and
        /// the external one is TM1, this returns 1, while CreateTemdisFx still takes its module
        /// from the interface group.
        /// </summary>
        private int GetGetTemdisType()
        {
            var lstSignalTempSystem = CurrentFunction.SharedTemdisInterface.ConsumedSignals();
            var lstSignalTempSystemExt = CurrentFunction.SharedExternalTemperatureTemdis.ConsumedSignals();
            var lstSignalTempexternal = CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignals();

            if (lstSignalTempSystem.Count > 0)
            {
                Signal signal = CurrentInstallation[lstSignalTempSystem[0].SignalId] as Signal;
                if (signal != null)
                {
                    // The comparison is an exact string match on the provider's part number, so it
                    // is case-sensitive.
                    switch (signal.Provider.PartNumber)
                    {
                        case TM1:
                        case TM1_2:
                        case TM1_3:
                        case TM1_4:
                            return 1;
                        case TM3:
                        case TM2:
                        case TM4:
                        case TM5:
                            return 2;
                    }
                }
            }

            if (lstSignalTempSystemExt.Count > 0)
            {
                Signal signal = CurrentInstallation[lstSignalTempSystemExt[0].SignalId] as Signal;
                if (signal != null)
                {
                    switch (signal.Provider.PartNumber)
                    {
                        case TM1:
                        case TM1_2:
                        case TM1_3:
                        case TM1_4:
                            return 1;
                        case TM3:
                        case TM2:
                        case TM4:
                        case TM5:
                            return 2;
                    }
                }
            }

            if (lstSignalTempexternal.Count > 0)
            {
                Signal signal = CurrentInstallation[lstSignalTempexternal[0].SignalId] as Signal;
                if (signal != null)
                {
                    switch (signal.Provider.PartNumber)
                    {
                        case TM1:
                        case TM1_2:
                        case TM1_3:
                        case TM1_4:
                            return 1;
                        case TM3:
                        case TM2:
                        case TM4:
                        case TM5:
                            return 2;
                    }
                }
            }

            // Reached when no group's first signal resolves to a listed part number, including
            // when all three groups are empty.
            return 0;
        }

        /// <summary>
        /// Creates the heating record with HeatingFxUid. It adds override links, an inverted
        /// override-low link, heat feedback outputs, calendar links, auxiliary temperature links
        /// and comparator intervals. The record is added to Configuration before it is returned, so
        /// Manage_Me's later changes apply to the stored object.
        /// </summary>
        private FCFunction CreateHeatingFx()
        {
            var fxHeating = new FCFunction(this.HeatingFxUid)
            {
                LocationId = this.CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture),
                DebugName = "custom_heating_fx_" + this.HeatingFxUid.ToString(CultureInfo.InvariantCulture)
            };

            fxHeating.ObjectFamily = FunctionConfigurationTagsContent.temperature_function;
            fxHeating.PartNumber = fxHeating.PartNumberDisplay = "fn_custom_heating_001";

            // Input properties
            Manage_OverridesInputLink(fxHeating, CurrentFunction.HeatOverrideOn, FunctionConfigurationTagsContent.override_high);
            // Override off is linked with the override_low tag. The next call adds a second
            // override_low link, this one inverted and coming from the heat temperature system.
            Manage_OverridesInputLink(fxHeating, CurrentFunction.HeatOverrideOff, FunctionConfigurationTagsContent.override_low);

            // Adds an inverted override_low link to the provider of the first heat temperature
            // system signal, if there is one.
            Manage_InvertedOverrideInLinkLowToZoneHeating(fxHeating, FunctionConfigurationTagsContent.override_low);

            // Add input link function for Heat or/or Cooling
            Manage_OutputsSignals(CurrentFunction.HeatFeedbackSignals, outputToDisplay: HeatingFxUid);

            // Manage Calendar
            ManageInputLinkForExternalCalendarForPredefinedStep(fxHeating, CurrentFunction.HeatFunctionEvtSet, CurrentFunction.CalendarHeat, CurrentFunction.RawFunction.PartNumber);

            // The calendar link is added only when the heat calendar has at least one activity.
            // The external-calendar step just above runs in every case.
            if (CurrentFunction.CalendarHeat.Activities.Count > 0)
                Manage_InputLinkForCalendar(fxHeating, CurrentFunction.CalendarHeat, FunctionConfigurationTagsContent.calendar);

            // Manage SharedAuxiliaryTemperature 
            Manage_InputLinkForExternalTemperature(fxHeating, this.CurrentFunction.SharedAuxiliaryTemperatureSignal, FunctionConfigurationTagsContent.system_temperature);
            // Both auxiliary temperature groups, plain and temdis, are linked as
            // system_temperature inputs.
            Manage_InputLinkForExternalTemperature(fxHeating, this.CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis, FunctionConfigurationTagsContent.system_temperature);

            // PreventionFunctionProperty
            if (CurrentFunction.SharedAuxiliaryTemperatureSignal.ConsumedSignalsCount() > 0 || CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignalsCount() > 0)
                ManageTemperatureHeatComparator(fxHeating);
            else
                fxHeating.FCTempIntervals = null;

            // At this point FCTempIntervals either holds the four comparator intervals or was set
            // to null just above, depending on whether an auxiliary temperature signal is
            // consumed.
            this.Configuration.Add(fxHeating);

            return fxHeating;
        }

        /// <summary>
        /// Links only the first consumed heat temperature system signal. The link targets that
        /// signal's provider UId, not the signal itself, and is inverted. Nothing is added when the
        /// group is empty or the lookup fails.
        /// </summary>
        private void Manage_InvertedOverrideInLinkLowToZoneHeating(FCFunction fxHeating, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            var functionItemSignal = CurrentFunction.HeatTemperatureSystem;
            var lstTempWarmSignal = functionItemSignal.ConsumedSignals();

            if (lstTempWarmSignal.Count > 0)
            {

                var signal = CurrentInstallation[lstTempWarmSignal[0].SignalId] as Signal;
                if (signal != null)
                {
                    // Inverted is set so that the provider's state acts on the override_low input
                    // in reverse.
                    var inputLink = new FCInputLink(signal.Provider.UId)
                    {
                        Inverted = true,
                        InputType = functionConfigurationTagsContent,
                        DebugName = signal.GetDebugName()
                    };
                    fxHeating.Add(inputLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                }
            }
        }

        /// <summary>
        /// The cooling counterpart. It reads CoolTemperatureSystem and adds the same kind of
        /// inverted link to the first signal's provider.
        /// </summary>
        private void Manage_InvertedOverrideInLinkLowToZoneCooling(FCFunction fxCooling, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            var functionItemSignal = CurrentFunction.CoolTemperatureSystem;
            var lstTempCoolSignal = functionItemSignal.ConsumedSignals();

            if (lstTempCoolSignal.Count > 0)
            {

                var signal = CurrentInstallation[lstTempCoolSignal[0].SignalId] as Signal;
                if (signal != null)
                {
                    var inputLink = new FCInputLink(signal.Provider.UId)
                    {
                        Inverted = true,
                        InputType = functionConfigurationTagsContent,
                        DebugName = signal.GetDebugName()
                    };
                    fxCooling.Add(inputLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                }
            }
        }

        /// <summary>
        /// Builds the cooling record with CoolingFxUid. It differs from CreateHeatingFx in order:
        /// the auxiliary temperature links come before the calendar, and the cool feedback outputs
        /// come after it.
        /// </summary>
        private FCFunction CreateCoolingFx()
        {
            var fxCooling = new FCFunction(this.CoolingFxUid)
            {
                LocationId = this.CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture),
                DebugName = "custom_cooling_fx_" + this.TemdisFxUid.ToString(CultureInfo.InvariantCulture)
            };

            fxCooling.ObjectFamily = FunctionConfigurationTagsContent.temperature_function;
            fxCooling.PartNumber = fxCooling.PartNumberDisplay = "fn_custom_cooling_001";

            // Input properties
            Manage_OverridesInputLink(fxCooling, CurrentFunction.CoolOverrideOn, FunctionConfigurationTagsContent.override_high);
            Manage_OverridesInputLink(fxCooling, CurrentFunction.CoolOverrideOff, FunctionConfigurationTagsContent.override_low);

            Manage_InvertedOverrideInLinkLowToZoneCooling(fxCooling, FunctionConfigurationTagsContent.override_low);

            // Manage SharedAuxiliaryTemperature 
            Manage_InputLinkForExternalTemperature(fxCooling, this.CurrentFunction.SharedAuxiliaryTemperatureSignal, FunctionConfigurationTagsContent.system_temperature);
            Manage_InputLinkForExternalTemperature(fxCooling, this.CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis, FunctionConfigurationTagsContent.system_temperature);

            // Manage Calendar
            ManageInputLinkForExternalCalendarForPredefinedStep(fxCooling, CurrentFunction.CoolFunctionEvtSet, CurrentFunction.CalendarCool, CurrentFunction.RawFunction.PartNumber);

            // The calendar link is added only when the cool calendar has at least one activity.
            if (CurrentFunction.CalendarCool.Activities.Count > 0)
                Manage_InputLinkForCalendar(fxCooling, CurrentFunction.CalendarCool, FunctionConfigurationTagsContent.calendar);

            // Add input link function for Heat or/or Cooling
            Manage_OutputsSignals(CurrentFunction.CoolFeedbackSignals, outputToDisplay: CoolingFxUid);

            // PreventionFunctionProperty
            if (CurrentFunction.SharedAuxiliaryTemperatureSignal.ConsumedSignalsCount() > 0 || CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignalsCount() > 0)
                ManageTemperatureCoolComparator(fxCooling);
            else
                fxCooling.FCTempIntervals = null;

            // Added to Configuration before being returned, so Manage_Me's later property
            // assignment changes the stored record.
            this.Configuration.Add(fxCooling);

            return fxCooling;
        }

        /// <summary>
        /// Copies calendar activity levels into the serialized activity. A zero Raise or Fall
        /// writes 0, and a positive one writes the value cast to int, which drops any fraction. A
        /// negative value leaves the field as it was.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
            if (optionActivity.Raise.CurrentValue == 0)
                serializedActivity.BeginValue = 0;

            if (optionActivity.Raise.CurrentValue > 0)
                serializedActivity.BeginValue = (int)optionActivity.Raise.CurrentValue;

            if (optionActivity.Fall.CurrentValue == 0)
                serializedActivity.EndValue = 0;

            if (optionActivity.Fall.CurrentValue > 0)
                serializedActivity.EndValue = (int)optionActivity.Fall.CurrentValue;

            // A zero Steady clears only ThroughDisable and leaves BeginDisable and EndDisable
            // untouched.
            if (optionActivity.Steady.CurrentValue == 0)
            {
                serializedActivity.ThroughDisable = 0;
            }

            // A positive Steady sets BeginDisable and ThroughDisable and clears EndDisable.
            if (optionActivity.Steady.CurrentValue > 0)
            {
                serializedActivity.BeginDisable = 1;
                serializedActivity.ThroughDisable = 1;
                serializedActivity.EndDisable = 0;
            }
        }

        /// <summary>
        /// Appends four intervals in order: a default with no comparator, a lower_than check, a
        /// higher_than check, and a final interval with no comparator. Each takes the list's count
        /// just before its own Add as both IntervalId and ArrayIndex. On an empty list, they get 0,
        /// 1, 2 and 3.
        /// </summary>
        private void ManageTemperatureCoolComparator(FCFunction fun)
        {

            // The default activity reads Count before Add, so its index is the position it will
            // occupy.
            var defaultActivity = new FCTempInterval()
            {
                IsDefaultActivity = true,
                ArrayIndex = fun.FCTempIntervals.Count,
                IntervalId = fun.FCTempIntervals.Count,
                SystemName = IntervalSystemNames.NoComparator.ToString()
            };
            fun.Add(defaultActivity);

            // Below UnderThreshold, the begin value is the UnderCoolAction value cast to int, with
            // EndValue -1. On and off delays are set only for a positive Delay, so a Delay of 0
            // leaves both null. ForceEvents is set.
            var tempIntervalTUnder = new FCTempInterval
            {
                BeginValue = (int)CurrentFunction.SharedAuxiliaryTemperatureSignal.UnderCoolAction.CurrentValue,
                EndValue = -1,
                ComparatorType = FunctionConfigurationTagsContent.lower_than,
                Threshold = CurrentFunction.SharedAuxiliaryTemperatureSignal.UnderThreshold.CurrentValue,
                OnDelay = CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue > 0 ? CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue : (int?)null,
                OffDelay = CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue > 0 ? CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue : (int?)null,
                HysteresisValue = CurrentFunction.SharedAuxiliaryTemperatureSignal.Hysteresis.CurrentValue,
                ForceEvents = true,
                SystemName = IntervalSystemNames.COOLING_UNDERCOOLLIMITTEMP.ToString()
            };

            // The index is assigned just before Add, so IntervalId and ArrayIndex match the
            // interval's position in the list.
            tempIntervalTUnder.IntervalId = tempIntervalTUnder.ArrayIndex = fun.FCTempIntervals.Count;
            fun.Add(tempIntervalTUnder);

            // Above OverThreshold, the begin value is the OverCoolAction value cast to int. Delay
            // and hysteresis follow the same rules as the lower interval.
            var tempIntervalTOver = new FCTempInterval()
            {
                BeginValue = (int)CurrentFunction.SharedAuxiliaryTemperatureSignal.OverCoolAction.CurrentValue,
                EndValue = -1,
                ComparatorType = FunctionConfigurationTagsContent.higher_than,
                Threshold = CurrentFunction.SharedAuxiliaryTemperatureSignal.OverThreshold.CurrentValue,
                OnDelay = CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue > 0 ? CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue : (int?)null,
                OffDelay = CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue > 0 ? CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue : (int?)null,
                HysteresisValue = CurrentFunction.SharedAuxiliaryTemperatureSignal.Hysteresis.CurrentValue,
                ForceEvents = true,
                SystemName = IntervalSystemNames.COOLING_OVERCOOLLIMITTEMP.ToString()
            };

            tempIntervalTOver.IntervalId = tempIntervalTOver.ArrayIndex = fun.FCTempIntervals.Count;

            fun.Add(tempIntervalTOver);

            // The last interval uses UnderThreshold cast to int, compares higher_than with the
            // shared hysteresis, and is named NoComparator.
            var tempIntervalTCururent = new FCTempInterval()
            {
                Threshold = (int)CurrentFunction.SharedAuxiliaryTemperatureSignal.UnderThreshold.CurrentValue,
                ComparatorType = FunctionConfigurationTagsContent.higher_than,
                HysteresisValue = CurrentFunction.SharedAuxiliaryTemperatureSignal.Hysteresis.CurrentValue
            };
            tempIntervalTCururent.IntervalId = tempIntervalTCururent.ArrayIndex = fun.FCTempIntervals.Count;
            tempIntervalTCururent.SystemName = IntervalSystemNames.NoComparator.ToString();

            fun.Add(tempIntervalTCururent);
        }

        /// <summary>
        /// The heating counterpart of the cooling comparator. It uses the same four-interval layout
        /// and index rule, but the begin values come from UnderHeatAction and OverHeatAction, with
        /// the heating interval names.
        /// </summary>
        private void ManageTemperatureHeatComparator(FCFunction fun)
        {
            var defaultActivity = new FCTempInterval()
            {
                IsDefaultActivity = true,
                ArrayIndex = fun.FCTempIntervals.Count,
                IntervalId = fun.FCTempIntervals.Count,
                SystemName = IntervalSystemNames.NoComparator.ToString()
            };
            fun.Add(defaultActivity);

            // Below UnderThreshold, the heating under-limit action applies. Delays are set only
            // when Delay is positive.
            var tempIntervalTUnder = new FCTempInterval
            {

                BeginValue = (int)CurrentFunction.SharedAuxiliaryTemperatureSignal.UnderHeatAction.CurrentValue,
                EndValue = -1,
                ComparatorType = FunctionConfigurationTagsContent.lower_than,
                Threshold = CurrentFunction.SharedAuxiliaryTemperatureSignal.UnderThreshold.CurrentValue,
                OnDelay = CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue > 0 ? CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue : (int?)null,
                OffDelay = CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue > 0 ? CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue : (int?)null,
                HysteresisValue = CurrentFunction.SharedAuxiliaryTemperatureSignal.Hysteresis.CurrentValue,
                ForceEvents = true,
                SystemName = IntervalSystemNames.HEATING_UNDERHEATLIMITTEMP.ToString()
            };
            tempIntervalTUnder.IntervalId = tempIntervalTUnder.ArrayIndex = fun.FCTempIntervals.Count;
            fun.Add(tempIntervalTUnder);

            // Above OverThreshold, the heating over-limit action applies.
            var tempIntervalTOver = new FCTempInterval()
            {
                BeginValue = (int)CurrentFunction.SharedAuxiliaryTemperatureSignal.OverHeatAction.CurrentValue,
                EndValue = -1,
                ComparatorType = FunctionConfigurationTagsContent.higher_than,
                Threshold = CurrentFunction.SharedAuxiliaryTemperatureSignal.OverThreshold.CurrentValue,
                OnDelay = CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue > 0 ? CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue : (int?)null,
                OffDelay = CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue > 0 ? CurrentFunction.SharedAuxiliaryTemperatureSignal.Delay.CurrentValue : (int?)null,
                HysteresisValue = CurrentFunction.SharedAuxiliaryTemperatureSignal.Hysteresis.CurrentValue,
                ForceEvents = true,
                SystemName = IntervalSystemNames.HEATING_OVERHEATLIMITTEMP.ToString()
            };

            tempIntervalTOver.IntervalId = tempIntervalTOver.ArrayIndex = fun.FCTempIntervals.Count;

            fun.Add(tempIntervalTOver);

            // A final NoComparator interval at UnderThreshold cast to int, mirroring the cooling
            // one.
            var tempIntervalTCururent = new FCTempInterval()
            {
                Threshold = (int)CurrentFunction.SharedAuxiliaryTemperatureSignal.UnderThreshold.CurrentValue,
                ComparatorType = FunctionConfigurationTagsContent.higher_than,
                HysteresisValue = CurrentFunction.SharedAuxiliaryTemperatureSignal.Hysteresis.CurrentValue
            };
            tempIntervalTCururent.IntervalId = tempIntervalTCururent.ArrayIndex = fun.FCTempIntervals.Count;
            tempIntervalTCururent.SystemName = IntervalSystemNames.NoComparator.ToString();
            fun.Add(tempIntervalTCururent);
        }
        /// <summary>
        /// Adds temperature-tagged links for a signal group. A signal with related signals whose
        /// work mode name starts with "In_Real_Analogue" gets one link and the loop moves on. Every
        /// other signal gets a link only if its direction is Input. Entries that do not resolve to
        /// a Signal are skipped.
        /// </summary>
        protected void Manage_InputSignalsTemperature(FunctionItemSignal functionItemSignal, FCFunction fun)
        {
            var lstSignal = functionItemSignal.ConsumedSignals();
            foreach (var pSignalConsumed in lstSignal)
            {
                Signal signal = CurrentInstallation[pSignalConsumed.SignalId] as Signal;
                if (signal != null)
                {
                    // Add relationship 
                    if (signal.RelatedSignals.Count > 0)
                    {
                        // The test is a prefix match on the enum name's text, so every work mode
                        // whose name begins with that prefix qualifies.
                        if (signal.CurrentWorkMode.ToString().StartsWith("In_Real_Analogue"))
                        {
                            if (signal.CurrentWorkMode == SignalModalities.In_Real_Feedback) continue;

                            var inputLink = new FCInputLink(signal.UId);
                            inputLink.InputType = FunctionConfigurationTagsContent.temperature;
                            fun.Add(inputLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                            continue;
                        }
                    }

                    // Reached both by signals without related signals and by related ones whose
                    // mode did not match the analogue prefix.
                    if (signal.Direction == SignalDirections.Input)
                    {
                        var inputLink = new FCInputLink(signal.UId);
                        inputLink.InputType = FunctionConfigurationTagsContent.temperature;
                        fun.Add(inputLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                    }
                }
            }
        }

        /// <summary>
        /// Links threshold command signals into a zone record, but only for signals with no related
        /// signals. Input signals link by their own UId, and Diagnostic or State signals link by
        /// their provider's UId with an output number. Signals with any other direction are
        /// ignored.
        /// </summary>
        protected void Manage_ThresholdSelection(FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent inputTypeTag, FCFunction zoneFx)
        {
            var lstSignal = functionItemSignal.ConsumedSignals();
            foreach (var pSignalConsumed in lstSignal)
            {
                Signal signal = CurrentInstallation[pSignalConsumed.SignalId] as Signal;
                if (signal != null)
                {
                    // Add relationship 
                    if (signal.RelatedSignals.Count <= 0)
                    {
                        if (signal.Direction == SignalDirections.Input)
                        {
                            var inputLink = new FCInputLink(signal.UId);
                            // InputType is assigned after this call, so the link ends up with
                            // inputTypeTag whatever the call did.
                            SetOptionSignalSetpontPushConsumedMode(inputLink, pSignalConsumed, inputTypeTag);
                            inputLink.InputType = inputTypeTag;
                            GetInhibitionProperty(signal, inputLink, signal.Provider.PartNumber);

                            // The Input branch passes only the activity flag, while the
                            // Diagnostic/State branch below also passes the IsSimpleDuplineSignal
                            // result.
                            zoneFx.Add(inputLink, signal.Provider.IsActive);
                        }
                        else if (signal.Direction == SignalDirections.Diagnostic || signal.Direction == SignalDirections.State)
                        {
                            var inputLink = new FCInputLink(signal.Provider.UId);
                            SetOptionSignalSetpontPushConsumedMode(inputLink, pSignalConsumed, inputTypeTag);
                            inputLink.InputType = inputTypeTag;
                            inputLink.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(pSignalConsumed);
                            GetInhibitionProperty(signal, inputLink, signal.Provider.PartNumber);

                            zoneFx.Add(inputLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same selection rules as Manage_ThresholdSelection. Every link fires on_every_change so
        /// that each setpoint change is passed on, and Diagnostic/State links also get their output
        /// type from GetOutputTypeForFunctionState.
        /// </summary>
        protected void Manage_DirectSetpoint(FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent inputTypeTag, FCFunction zoneFx)
        {
            var lstSignal = functionItemSignal.ConsumedSignals();
            foreach (var pSignalConsumed in lstSignal)
            {
                Signal signal = CurrentInstallation[pSignalConsumed.SignalId] as Signal;
                if (signal != null)
                {
                    // Add relationship 
                    if (signal.RelatedSignals.Count <= 0)
                    {
                        if (signal.Direction == SignalDirections.Input)
                        {
                            var inputLink = new FCInputLink(signal.UId);
                            inputLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                            inputLink.InputType = inputTypeTag;

                            GetInhibitionProperty(signal, inputLink, signal.Provider.PartNumber);

                            zoneFx.Add(inputLink, signal.Provider.IsActive);
                        }
                        else if (signal.Direction == SignalDirections.Diagnostic || signal.Direction == SignalDirections.State)
                        {
                            var inputLink = new FCInputLink(signal.Provider.UId);
                            inputLink.OutputType = GetOutputTypeForFunctionState(signal);
                            inputLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                            inputLink.InputType = inputTypeTag;
                            inputLink.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(pSignalConsumed);

                            GetInhibitionProperty(signal, inputLink, signal.Provider.PartNumber);

                            zoneFx.Add(inputLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each consumed signal with related signals, every related signal except an
        /// In_Real_Feedback one gets its own link. Inside that same loop, a room or system analogue
        /// temperature signal also gets a link to itself on each pass. So two related signals give
        /// up to two related links plus two links to the consumed signal. A signal with no related
        /// signals gets one direct link with inversion, output number and inhibition.
        /// </summary>
        private void Manage_InputLinkForExternalTemperature(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent, bool isStepTurnOnOffLight = false)
        {
            var lstRelatedSignal = functionItemSignal.ConsumedSignals();
            foreach (var pSignalConsumed in lstRelatedSignal)
            {
                Signal signal = CurrentInstallation[pSignalConsumed.SignalId] as Signal;
                if (signal != null)
                {
                    if (signal.RelatedSignals.Count > 0)
                    {
                        foreach (ISignal _pSignalConsumed in signal.RelatedSignals)
                        {
                            if (_pSignalConsumed.CurrentWorkMode != SignalModalities.In_Real_Feedback)
                            {
                                var inputLink = new FCInputLink(_pSignalConsumed.UId);
                                inputLink.DebugName = ((AbstractElement)_pSignalConsumed).GetDebugName();
                                inputLink.UId = _pSignalConsumed.UId;
                                inputLink.PartNumber = _pSignalConsumed.Provider.PartNumber;
                                inputLink.PartNumberDisplay = _pSignalConsumed.Provider.PartNumberDisplay;
                                inputLink.InputType = functionConfigurationTagsContent;
                                // The activity flag and signal kind are taken from the consumed
                                // signal and its provider, not from the related signal that the
                                // link points to.
                                fun.Add(inputLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                            }

                            if (signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_Temp_Room || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_Temp_System)
                            {
                                var inputLink = new FCInputLink(signal.UId);
                                {
                                    inputLink.DebugName = signal.GetDebugName();
                                    inputLink.UId = signal.UId;
                                    inputLink.PartNumber = signal.Provider.PartNumber;
                                    inputLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                                    inputLink.Inverted = ManageOptionInvertedForCurrentStep(pSignalConsumed);
                                    inputLink.InputType = functionConfigurationTagsContent;
                                    fun.Add(inputLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no related signals, the consumed signal is linked directly. Only
                        // this branch also sets OutputNumber and the inhibition property.
                        var inputLink = new FCInputLink(signal.UId);
                        {
                            inputLink.DebugName = signal.GetDebugName();
                            inputLink.UId = signal.UId;
                            inputLink.PartNumber = signal.Provider.PartNumber;
                            inputLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                            inputLink.Inverted = ManageOptionInvertedForCurrentStep(pSignalConsumed);
                            inputLink.InputType = functionConfigurationTagsContent;
                            inputLink.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(pSignalConsumed);
                            GetInhibitionProperty(signal, inputLink, signal.Provider.PartNumber);

                            fun.Add(inputLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when both the cool and heat temperature systems consume signals. It also
        /// returns true when neither does but both modes are enabled in the safe settings. For
        /// example, a heat system signal with no cool system signal gives false.
        /// </summary>
        private bool IsOffsetEnabled()
        {
            if (CurrentFunction.CoolTemperatureSystem.ConsumedSignalsCount() > 0 && CurrentFunction.HeatTemperatureSystem.ConsumedSignalsCount() > 0)
            return true;

            if (CurrentFunction.CoolTemperatureSystem.ConsumedSignalsCount() == 0 && CurrentFunction.HeatTemperatureSystem.ConsumedSignalsCount() == 0 &&
                CurrentFunction.SharedSafeSettings.IsCoolingModeEnabled.CurrentValue && CurrentFunction.SharedSafeSettings.IsHeatingModeEnabled.CurrentValue)
                return true;

            return false;
        }

        /// <summary>
        /// Gets the temdis ls 2 show.
        /// </summary>
        /// <param name="fxTemp">The fx temp.</param>
        /// <returns>System.Nullable&lt;FunctionConfigurationTagsContent&gt;.</returns>
        private FunctionConfigurationTagsContent? GetTemdisLs2ShowValue(FnTemperatureZone001 fxTemp)
        {
            // Searches interface, then auxiliary temdis, then external temdis. The first matching
            // module with ShowT1 returns show_t1; failing that, one with ShowTroom returns
            // show_t_room. A module with neither flag does not end the search.
            foreach (var pSignalConsumed in fxTemp.SharedTemdisInterface.ConsumedSignals())
            {
                // The returned object is used as a module: its part number and option properties
                // are what get read.
                var signal = pSignalConsumed.GetConsumedSignalsModule();
                if (signal != null)
                {
                    // Only part numbers TM2 to TM5 are checked for the LS2 option. Other modules
                    // are passed over.
                    if (signal.PartNumber == TM3 || signal.PartNumber == TM2 || signal.PartNumber == TM4 || signal.PartNumber == TM5)
                    {
                        // The pattern match fails quietly when the option is not an
                        // OptionLs2TemdisModule, and the search then moves on.
                        if (signal.Properties[OptionFamilies.Module_Temdis_ls2] is OptionLs2TemdisModule _slsTemdisOption)
                        {
                            // ShowT1 is checked first, so if both flags are set the result is
                            // show_t1.
                            if (_slsTemdisOption.ShowT1)
                            {
                                return FunctionConfigurationTagsContent.show_t1;
                            }
                            else if (_slsTemdisOption.ShowTroom)
                            {
                                return FunctionConfigurationTagsContent.show_t_room;
                            }
                        }
                    }
                }
            }

            foreach (var pSignalConsumed in fxTemp.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignals())
            {
                var signal = pSignalConsumed.GetConsumedSignalsModule();
                if (signal != null)
                {
                    if (signal.PartNumber == TM3 || signal.PartNumber == TM2 || signal.PartNumber == TM4 || signal.PartNumber == TM5)
                    {
                        if (signal.Properties[OptionFamilies.Module_Temdis_ls2] is OptionLs2TemdisModule _slsTemdisOption)
                        {
                            if (_slsTemdisOption.ShowT1)
                            {
                                return FunctionConfigurationTagsContent.show_t1;
                            }
                            else if (_slsTemdisOption.ShowTroom)
                            {
                                return FunctionConfigurationTagsContent.show_t_room;
                            }
                        }
                    }
                }
            }

            foreach (var pSignalConsumed in fxTemp.SharedExternalTemperatureTemdis.ConsumedSignals())
            {
                var signal = pSignalConsumed.GetConsumedSignalsModule();
                if (signal != null)
                {
                    if (signal.PartNumber == TM3 || signal.PartNumber == TM2 || signal.PartNumber == TM4 || signal.PartNumber == TM5)
                    {
                        if (signal.Properties[OptionFamilies.Module_Temdis_ls2] is OptionLs2TemdisModule _slsTemdisOption)
                        {
                            if (_slsTemdisOption.ShowT1)
                            {
                                return FunctionConfigurationTagsContent.show_t1;
                            }
                            else if (_slsTemdisOption.ShowTroom)
                            {
                                return FunctionConfigurationTagsContent.show_t_room;
                            }
                        }
                    }
                }
            }

            // Null when no module in the three groups qualifies. CreateTemdisFx stores this null
            // as the record's Show value.
            return null;
        }
    }
}
