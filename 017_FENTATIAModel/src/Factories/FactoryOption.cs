/*
 * Turns an option family into a new option object for an element, so callers ask for settings by
 * family rather than by concrete class. GetOption is one switch. Generic families become typed
 * range, single-value or selection options that remember their family. Families with a dedicated
 * class get that class built for the owner, and any family not listed throws. GetBoolSelection and
 * Owned are small helpers for the switch, while GetSignalOption and the two
 * GetOptionPushSignalConsumedMode overloads build signal work-mode options from explicit arguments
 * instead of from a family. Nothing is cached or shared between calls: every call returns a new
 * instance that the caller owns.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.DigitalTriggerAction;
using FENTATIA.Model.Options.WirelessModule;

namespace FENTATIA.Model.Factories
{
    /// <summary>
    /// Builds the option of a family for its owner (module, function or signal): the option
    /// class that holds the family's settings, or a generic value option for the generic
    /// families. Families whose option class is not part of the model are refused.
    /// </summary>
    public static class FactoryOption
    {
        /// <summary>
        /// owner defaults to null, so GetOption(family) alone yields an option whose owner is null.
        /// The owner is handed either to the constructor or, through Owned, set on the object
        /// afterwards. Every call builds a fresh object, so two calls for the same family and owner
        /// never share state.
        /// </summary>
        public static Option GetOption(OptionFamilies family, IElement owner = null)
        {
            // One case per family; several families may share a case when they need the same kind
            // of option, and anything without a case falls through to the default and throws.
            switch (family)
            {
                // Generic value options.
                case OptionFamilies.SingleRangeInt:
                    // Only the generic and the yes/no families pass family into the option they
                    // build, so these options can tell which family they were made for. The
                    // dedicated classes further down receive the owner alone. The type argument
                    // follows the family name: Int gives int, Double gives double, Bool gives
                    // bool.
                    return new OptionRangeValued<int>(owner, family);
                case OptionFamilies.SingleRangeDouble:
                    return new OptionRangeValued<double>(owner, family);
                case OptionFamilies.SingleRangeBool:
                    return new OptionRangeValued<bool>(owner, family);
                case OptionFamilies.SingleValuedBool:
                    return new OptionSingleValued<bool>(owner, family);
                case OptionFamilies.SingleValuedInt:
                    return new OptionSingleValued<int>(owner, family);
                case OptionFamilies.SingleValuedInt64:
                    // SingleValuedInt64 is the only family here holding a 64-bit long rather than
                    // an int.
                    return new OptionSingleValued<long>(owner, family);

                // Signal options with a yes/no choice: the label of the option, then the labels
                // of the false and the true choice.
                case OptionFamilies.Signal_Inverted:
                    // GetBoolSelection adds the false choice first and selects index 0, so a new
                    // option starts on its false label. For example, Signal_Inverted starts on
                    // PositiveLogic and Signal_MotorRotation starts on Clockwise.
                    return GetBoolSelection(family, owner, ModelLabels.Inverted, ModelLabels.PositiveLogic, ModelLabels.NegativeLogic);
                case OptionFamilies.Signal_ForceReset:
                // Two families share this case and get the same labels, but GetBoolSelection is
                // given the family actually requested, so each option still carries its own
                // family.
                case OptionFamilies.Signal_ForceOutputUpdate:
                    return GetBoolSelection(family, owner, ModelLabels.ForceEvent, ModelLabels.NotForce, ModelLabels.Force);
                case OptionFamilies.Signal_MotorRotation:
                    return GetBoolSelection(family, owner, ModelLabels.MotorDirection, ModelLabels.Clockwise, ModelLabels.Anticlockwise);
                case OptionFamilies.Signal_FailStateDefaultOpen:
                case OptionFamilies.Signal_Normally_DefaultOpen:
                    // Here false stands for NormalyClose and true for NormalyOpen, so a fresh
                    // option of either family starts on NormalyClose.
                    return GetBoolSelection(family, owner, ModelLabels.InputType, ModelLabels.NormalyClose, ModelLabels.NormalyOpen);
                case OptionFamilies.Signal_Guide_Light:
                case OptionFamilies.Signal_Guide_Light_lsTemdis:
                    // Both guide-light families start on GuideLightOff, the false choice.
                    return GetBoolSelection(family, owner, ModelLabels.GuideLight, ModelLabels.GuideLightOff, ModelLabels.GuideLightOn);
                case OptionFamilies.Signal_Filter_0_15:
                    // The input filters the module configurators encode.
                    var filter = new OptionExclusiveSelectionValued<int>(owner, family) { DisplayName = ModelLabels.Filter.Localize() };
                    // Each choice's value is the integer itself, and its label is the same number
                    // formatted with the invariant culture. The text is therefore "0", "5" and
                    // "15" whatever the UI culture, and it is not localized like the other labels.
                    foreach (var value in new[] { 0, 5, 15 })
                        filter.AddOption(value, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    // Index 0 is the first value added, so a new filter option starts on the value
                    // 0.
                    filter.SelectedIndex = 0;
                    return filter;
                // This constructor takes the two starting values first and the owner last, unlike
                // the other calls in this switch.
                case OptionFamilies.Signal_LongTwoClickActivation:
                    // Long and very long press times in seconds (0 to 60, 1 and 5 at first), as the
                    // newer signal models keep them.
                    var times = new OptionTwoRangeValued<double>(1, 5, family, owner);
                    // The chained assignment gives both ranges a maximum of 60. times.Two.MaxValue
                    // is set first, and the assigned value 60 then goes to times.One.MaxValue as
                    // well.
                    times.One.MaxValue = times.Two.MaxValue = 60;
                    return times;

                case OptionFamilies.FunctionState:
                    // The function state is built from the owner alone, like the dedicated module
                    // classes below.
                    return new OptionFunctionState(owner);

                // Module settings.
                case OptionFamilies.Module_Analogue:
                // All of these families share one option class. OptionAnalogueSignal receives only
                // the owner, so what it builds cannot depend on which of these families was asked
                // for.
                case OptionFamilies.Module_Analogue_A:
                case OptionFamilies.Module_Analogue_Anemometer:
                case OptionFamilies.Module_Analogue_BusCurrentRepetead:
                case OptionFamilies.Module_Analogue_BusVoltageRepetead:
                case OptionFamilies.Module_Analogue_BatteryLevel:
                case OptionFamilies.Module_Analogue_Co2:
                case OptionFamilies.Module_Analogue_DVoltage:
                case OptionFamilies.Module_Analogue_Dali8Diagnostic:
                case OptionFamilies.Module_Analogue_Humidity:
                case OptionFamilies.Module_Analogue_In1:
                case OptionFamilies.Module_Analogue_In2:
                case OptionFamilies.Module_Analogue_In3:
                case OptionFamilies.Module_Analogue_In4:
                case OptionFamilies.Module_Analogue_LoRa:
                case OptionFamilies.Module_Analogue_Luxmeter:
                case OptionFamilies.Module_Analogue_Modbus:
                case OptionFamilies.Module_Analogue_PF:
                case OptionFamilies.Module_Analogue_Potentiometer:
                case OptionFamilies.Module_Analogue_PowVoltage:
                case OptionFamilies.Module_Analogue_QualityIndex:
                case OptionFamilies.Module_Analogue_Rssi:
                case OptionFamilies.Module_Analogue_SubMaster:
                case OptionFamilies.Module_Analogue_Temperature:
                case OptionFamilies.Module_Analogue_Thermistor:
                case OptionFamilies.Module_Analogue_V:
                case OptionFamilies.Module_Analogue_VBus:
                case OptionFamilies.Module_Analogue_Volt:
                case OptionFamilies.Module_Analogue_Volt2:
                case OptionFamilies.Module_Analogue_Volt3:
                case OptionFamilies.Module_Analogue_kVA:
                case OptionFamilies.Module_Analogue_kVAr:
                case OptionFamilies.Module_Analogue_kW:
                case OptionFamilies.Module_Analogue_kWdmd:
                case OptionFamilies.Module_Analogue_kWh:
                case OptionFamilies.Module_Temdis_Room:
                case OptionFamilies.Module_Temdis_System:
                    return new OptionAnalogueSignal(owner);
                case OptionFamilies.Module_CO2:
                    return new OptionCO2Module(owner);
                case OptionFamilies.Module_Led_Intensity:
                    return new OptionLedIntensityModule(owner);
                case OptionFamilies.Module_Counting_People:
                    return new OptionCountingPeople(owner);
                case OptionFamilies.Module__IglassPush_Options:
                    return new OptionIglassPush(owner);
                case OptionFamilies.Module__SHJDimmer_option:
                    return new ModSHJDimmerOption(owner);
                case OptionFamilies.Signal_SimpleDuplineFastIO:
                    return new OptionSimpleDuplineFastIO(owner);
                case OptionFamilies.Module_Temdis:
                    return new OptionTemdisModule(owner);
                case OptionFamilies.Module_Temdis_ls2:
                    return new OptionLs2TemdisModule(owner);
                case OptionFamilies.Signal_ThermistorOptionCurve:
                    return new OptionThermistorModule(owner);
                case OptionFamilies.Module_Analogue_Out_FailState:
                    return new OptionAnalogueOutFailState(owner);
                case OptionFamilies.Module__IglassDimmer_Options:
                    return new OptionIglassDimmer(owner);
                case OptionFamilies.Module__IglassTemdis_Options:
                    return new OptionIglassTemdis(owner);
                case OptionFamilies.Module_Motor_Running_Time:
                    return new OptionMotorModule(owner);
                case OptionFamilies.Module__LightSwitch_Sgn_Numbers:
                    return new OptionModuleLightSwitchSgnNumber(owner);
                case OptionFamilies.Module_ModbusTcpIpConnectionOptions:
                    return new OptionModbusTcpIpConnections(owner);
                case OptionFamilies.Module_ModbusV5RtuConnectionOptions:
                    return new OptionModbusV5RtuConnections(owner);
                case OptionFamilies.Signal_CounterFxConsumedMode:
                    return new OptionSignalCounterFxConsumedMode(owner);
                case OptionFamilies.Signal_CounterWorkMode:
                    return new OptionCounterFxDigitalValConsumedMode(owner);
                case OptionFamilies.Signal_PirMovPres:
                    return new OptionSignalPirMovPre(owner);
                case OptionFamilies.Signal_SetpontPushConsumedMode:
                    return new OptionSignalTempSetpointsPushConsumedMode(owner);
                case OptionFamilies.Signal_LightGroupPushWorkMode:
                    return new OptionLightGroupPushCommandFxConsumedMode(owner);
                case OptionFamilies.Signal_LightGroupSwitchWorkMode:
                    return new OptionLightGroupSwitchCommandFxConsumedMode(owner);
                case OptionFamilies.Signal_OptionDoubleSingleValueOnSpinEdit:
                    return new OptionDoubleSingleValueOnSpinEdit(owner);
                case OptionFamilies.Module_Rele:
                    // OptionReleModule is built without arguments, and Owned then sets its Owner.
                    // The same holds for every Owned call below. A null owner is assigned as it
                    // is.
                    return Owned(new OptionReleModule(), owner);
                case OptionFamilies.Module_Dimmer:
                    return new OptionDimmerModule(owner);
                case OptionFamilies.Module_Dimmer_Wireless:
                    return new OptionDimmerWirelessModule(owner);
                case OptionFamilies.Module_DimmerDaliTypeEight:
                    return new OptionDimmerDaliTypeEightModule(owner);
                case OptionFamilies.Module_DimmerDaliMapping:
                    return new OptionDaliDimmerMapping(owner);
                case OptionFamilies.Module_DimmerDaliType8Mapping:
                    return new OptionDaliDimmerType8Mapping(owner);
                case OptionFamilies.Module_Diagnostic_Status:
                    return new OptionDiagnosticModuleRepeaterStatus(owner);
                case OptionFamilies.Module_LED_GuideLight:
                    return Owned(new OptionGuideLight(), owner);
                case OptionFamilies.Module_Led_Color:
                    return Owned(new OptionLedColor(), owner);
                case OptionFamilies.Module_ModbusRtuConnectionOptions:
                    return new OptionModbusRtuConnections(owner);
                case OptionFamilies.Module_Modbus_Master_RTU:
                    return new OptionModbusMasterRTUModule(owner);
                case OptionFamilies.Module_Modbus_Master_TCPIP:
                    return Owned(new OptionModbusMasterTCPIPModule(), owner);
                case OptionFamilies.Module_Pir_NoLed:
                    return Owned(new OptionPirNoLedModule(), owner);
                case OptionFamilies.Module_Pir_U:
                    return Owned(new OptionPirUModule(), owner);
                case OptionFamilies.Module_Pir_Wide_Range:
                    return Owned(new OptionPirWideRange(), owner);
                case OptionFamilies.Module_Blue_Led_Pir:
                    return Owned(new OptionPirBLueLedModule(), owner);
                case OptionFamilies.Module_Red_Led_Pir:
                    return Owned(new OptionPirRedLedModule(), owner);
                case OptionFamilies.Module_White_Led_Pir:
                    return Owned(new OptionPirWhiteLedModule(), owner);
                case OptionFamilies.Module_VmoduleModbus:
                    return Owned(new OptionVmoduleModbus(), owner);
                case OptionFamilies.Module_Switch_Wireless:
                    // Each of these families maps to exactly one class built from the owner. A new
                    // family therefore needs its own case here, otherwise GetOption throws for it.
                    return new ModSHxxXWLS4Option(owner);
                case OptionFamilies.Module_SBPSMWBAT_Wireless:
                    return new ModSBPSMWBATOption(owner);
                case OptionFamilies.Module__SBP2WREP230_option:
                    return new ModSBP2WREP230Option(owner);
                case OptionFamilies.Module_SBP2DIW48524_Wireless:
                    return new ModSBP2DIW48524Option(owner);
                case OptionFamilies.Module_SHDWEM16A230_Wireless:
                    return new ModSHDWEM16A230Option(owner);
                case OptionFamilies.Module_WindowsSensor_Wireless:
                    return new ModSHDWWISENXXOption(owner);
                case OptionFamilies.Module__SHDWRE16AE230_option:
                    return new ModSHDWRE16AE230Option(owner);
                case OptionFamilies.Module__SHJEM_option:
                    return new ModSHJEMOption(owner);
                case OptionFamilies.Module__SHJRE_option:
                    return new ModSHJREOption(owner);
                case OptionFamilies.Module_Switch_Temp_Wireless:
                    return new ModSHxxXWLS4XFTOption(owner);
                case OptionFamilies.Module__SHJWINS04xxx_Wireless:
                    return new ModSHJWINS04xxxOption(owner);

                // Settings of a signal consumed by a function.
                case OptionFamilies.Calendar_CalendarActivityV2:
                    // Every family from here down maps to one class built from the owner.
                    // Module_SMS sits among them and is built the same way.
                    return new OptionCalendarActivityV2(owner);
                case OptionFamilies.Signal_ConstantLightSetValue:
                    return new OptionConstantSetValueConsumedMode(owner);
                case OptionFamilies.Signal_DigitalTriggerAction:
                    return new OptionDigitalTriggerAction(owner);
                case OptionFamilies.Signal_DimmerLightSetValue:
                    return new OptionDimmerSetValueConsumedMode(owner);
                case OptionFamilies.Signal_HourCountingResetConsumedMode:
                    return new OptionSignalHourCountingResetConsumedMode(owner);
                case OptionFamilies.Signal_Led_Color_Options:
                    return new OptionLedColorConsumedMode(owner);
                case OptionFamilies.Signal_LightSetValue:
                    return new OptionLightSetValueConsumedMode(owner);
                case OptionFamilies.Signal_LightDaliSignalSequencePush:
                    return new OptionLightDaliSignalSequencePushFxConsumedMode(owner);
                case OptionFamilies.Signal_LightDaliSignalSequenceSwitch:
                    return new OptionLightDaliSignalSequenceSwitchFxConsumedMode(owner);
                case OptionFamilies.Signal_ModbusRegisterAddressInfo:
                    return new OptionModbusRegisterAddressInfoSignal(owner);
                case OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit:
                    return new OptionIntSingleValueOnSpinEdit(owner);
                case OptionFamilies.Signal_PushConsumedMode:
                    return new OptionSignalPushConsumedMode(owner);
                case OptionFamilies.Signal_PushSignalCommands:
                    return new OptionPushSignalCommandsFxConsumedMode(owner);
                case OptionFamilies.Signal_PushSignalCommandsProgramFx:
                    return new OptionPushSignalCommandsProgramFxConsumedMode(owner);
                case OptionFamilies.Signal_SwitchSignalCommands:
                    return new OptionSwitchSignalCommandsFxConsumedMode(owner);
                case OptionFamilies.Signal_SwitchSignalCommandsProgramFx:
                    return new OptionSwitchSignalCommandsProgramFxConsumedMode(owner);
                case OptionFamilies.Signal_TemdisInterfaceOptConsumeMode:
                    return new OptionIglassTemdisInterface(owner);
                case OptionFamilies.Signal_DimmerInterfaceOptConsumeMode:
                    return new OptionIglassDimmerInterface(owner);
                case OptionFamilies.Signal_RollerblindWindowWorkMode:
                    return new OptionRollerblindWindowWorkMode(owner);
                case OptionFamilies.Signal_PushButtonType2WorkMode:
                    return new OptionPushButtonType2WorkMode(owner);
                case OptionFamilies.Signal_PushButtonType2OnlyToggleWorkMode:
                    return new OptionPushButtonType2OnlyToggleWorkMode(owner);
                case OptionFamilies.Signal_DigitalInputAndFunctionType1WorkMode:
                    return new OptionDigitalInputAndFunctionType1WorkMode(owner);
                case OptionFamilies.Signal_DigitalInputAndFunctionType1OnlyToggleWorkMode:
                    return new OptionDigitalInputAndFunctionType1OnlyToggleWorkMode(owner);
                case OptionFamilies.Signal_ResetOptionsActionWorkMode:
                    return new OptionResetOptionsActionWorkMode(owner);
                case OptionFamilies.Signal_Temdis_Button_Options:
                    return new OptionTemdisPushButtonConsumedMode(owner);
                case OptionFamilies.Signal_SMS:
                    return new OptionSmsSignal(owner);
                case OptionFamilies.Signal_ConnectedOutputTypePidWorkMode:
                    return new OptionConnectedOutputTypePid(owner);
                case OptionFamilies.Module_SMS:
                    return new OptionSmsModule(owner);
                case OptionFamilies.Signal_LightDaliSignalCommandsPush:
                    return new OptionLightDaliSignalCommandsPushFxConsumedMode(owner);
                case OptionFamilies.Signal_LightDaliSignalCommandsSwitch:
                    return new OptionLightDaliSignalCommandsSwitchFxConsumedMode(owner);
                case OptionFamilies.Signal_LightDaliSignalFunctions:
                    return new OptionLightDaliSignalFunctionsFxConsumedMode(owner);
                case OptionFamilies.Signal_LightDaliSignalDisableAutomationsPush:
                    return new OptionLightDaliSignalDisableAutomationsPushFxConsumedMode(owner);
                case OptionFamilies.Signal_LightDaliSignalDisableAutomationsSwitch:
                    return new OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode(owner);

                default:
                    // Any family without a case ends here. The message appends the family by its
                    // enum member name, or by its number when the value has no name, so the caller
                    // can see which family was refused.
                    throw new NotSupportedException("No option is built for the family " + family);
            }
        }

        /// <summary>
        /// The work-mode choice of a signal: one choice for each mode the signal can work in, in
        /// the order given, the one at selectedIndex selected. affectsOtherOptions tells the
        /// editors that changing the mode changes the signal's other options.
        /// </summary>
        public static OptionExclusiveSelectionValued<SignalModalities> GetSignalOption(OptionFamilies family, IList<SignalModalities> modes,
            string displayName, BaseStringKey systemNameKey, int selectedIndex, bool affectsOtherOptions, IElement owner)
        {
            // ParameterSystemName takes the key's InnerKey, or null when no key is given, so a
            // null systemNameKey is accepted. Unlike the generic options, the display name comes
            // in already localized from the caller.
            var option = new OptionExclusiveSelectionValued<SignalModalities>(owner, family)
            {
                DisplayName = displayName,
                ParameterSystemName = systemNameKey == null ? null : systemNameKey.InnerKey,
                AffectsOtherOptions = affectsOtherOptions
            };

            // Choices follow the order of modes, each value being the mode itself and each label
            // the mode's Localize text.
            foreach (var mode in modes)
                option.AddOption(mode, mode.Localize());

            // The index is set after the choices exist and counts in the order of modes. For
            // example, with modes [A, B, C] and selectedIndex 2, the option starts on C.
            option.SelectedIndex = selectedIndex;
            return option;
        }

        /// <summary>
        /// How a function consumes a digital input: the work mode it starts in (event on, event
        /// off, toggle or level, with the short press selected) and which parts of the editor the
        /// user gets. The five flags are, in order: isOnEnabled offers the event on / event off
        /// choices; isOnToggleEnabled offers the energy-save reload and automation-disable
        /// choices, which only take effect in toggle mode with a short press; isStandardBehaviourSelectable
        /// offers the short / long / very-long press choice; isLevelEnabled hides the work-mode
        /// choice, so the signal keeps the given mode; isEventDiscreteNegativeEnabled hides the
        /// every-change choice. autoDisabledEnabled1GModes = false withholds the energy-save and
        /// automation choices whatever isOnToggleEnabled says (PIR and status inputs).
        /// The flags go through the property setters, so Reset comes back to them.
        /// </summary>
        public static OptionSignalPushConsumedMode GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes mode,
            bool isOnEnabled = true, bool isOnToggleEnabled = true, bool isStandardBehaviourSelectable = true,
            bool isLevelEnabled = false, bool isEventDiscreteNegativeEnabled = false, bool autoDisabledEnabled1GModes = true)
        {
            // Only two of the flags reach the constructor. The other three exist only through the
            // setters below, and the setters run last, so the values they set are the ones the
            // option ends with.
            var option = new OptionSignalPushConsumedMode(mode, isOnEnabled, isStandardBehaviourSelectable);
            option.IsEventOnOffEnabled = isOnEnabled;
            option.IsShortLongVeryLongEnabled = isStandardBehaviourSelectable;
            // Both flags must be true. For example, isOnToggleEnabled = true with
            // autoDisabledEnabled1GModes = false gives false. The five-flag overload always passes
            // true, so through it only isOnToggleEnabled decides.
            option.IsEnergySaveAndDisableAutomatisEnabled = isOnToggleEnabled && autoDisabledEnabled1GModes;
            option.HideWorkModeForSignals = isLevelEnabled;
            // Without this line the every-change choice keeps the option's own visibility, because
            // the constructor is not given isEventDiscreteNegativeEnabled.
            option.HideEveryChangeForSignals = isEventDiscreteNegativeEnabled;
            return option;
        }

        /// <summary>
        /// The same option for callers that name the five flags by the events of a rocker: the
        /// flags keep their places (isEventAvailable, isLevelAvailable, leftEvent, rightEvent,
        /// anyEvent stand for isOnEnabled, isOnToggleEnabled, isStandardBehaviourSelectable,
        /// isLevelEnabled, isEventDiscreteNegativeEnabled). Calls giving all five flags by position
        /// land here too, which comes to the same option.
        /// </summary>
        public static OptionSignalPushConsumedMode GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes mode,
            bool isEventAvailable, bool isLevelAvailable, bool leftEvent, bool rightEvent, bool anyEvent)
        {
            // Forwards the five flags unchanged and in the same order, adding
            // autoDisabledEnabled1GModes = true. With seven arguments the call can only bind to
            // the six-flag overload, so it never calls itself.
            return GetOptionPushSignalConsumedMode(mode, isEventAvailable, isLevelAvailable, leftEvent, rightEvent, anyEvent, true);
        }

        /// <summary>
        /// Builds a two-choice option whose name is the localized label. It holds false, then true,
        /// each with its own localized label.
        /// </summary>
        private static OptionExclusiveSelectionValued<bool> GetBoolSelection(OptionFamilies family, IElement owner,
            ModelLabels label, ModelLabels falseLabel, ModelLabels trueLabel)
        {
            var option = new OptionExclusiveSelectionValued<bool>(owner, family) { DisplayName = label.Localize() };
            option.AddOption(false, falseLabel.Localize());
            option.AddOption(true, trueLabel.Localize());
            // Index 0 is the false choice, which is why every yes/no option in the switch starts
            // on its false label.
            option.SelectedIndex = 0;
            return option;
        }

        /// <summary>
        /// Sets Owner on an option built without one and returns the same instance, so the switch
        /// can build, own and return it in one expression.
        /// </summary>
        private static Option Owned(Option option, IElement owner)
        {
            option.Owner = owner;
            return option;
        }
    }
}
