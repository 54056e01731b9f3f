using NLog;
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.DigitalTriggerAction;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using FENTATIA.ObjectModel.OptionModels.FireDamper;
using FENTATIA.ObjectModel.OptionModels.LoRaModels;
using FENTATIA.UI.Interfaces;
using FENTATIA.UI.Options;
using FENTATIA.UI.Options.CarParkDisplayModuleOptions;
using FENTATIA.UI.Options.CarParkIndicatorModuleOptions;
using FENTATIA.UI.Options.CarParkLaneModuleOptions;
using FENTATIA.UI.Options.CarParkCounterModuleOptions;
using FENTATIA.UI.Options.DigitalTriggerAction;
using FENTATIA.UI.Options.WirelessModule;

namespace FENTATIA.UI.Helpers
{
    /// <summary>
    /// Maps each option model type to the UI control that edits it. Each call builds a new control
    /// and binds it to the given option before returning it.
    /// </summary>
    public static class OptionEditorHelper
    {
        /// <summary>
        /// This is shared by both factory methods. Only GetEditor writes to it.
        /// </summary>
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Returns a new editor already bound to sb. Throws for calendar activity options and for
        /// any option type that has no branch below. The caller gets a control that is ready to
        /// show and is not shared with any other option.
        /// </summary>
        public static IEditor GetEditor(Option sb)
        {
            IEditor ret = null;
            // The branches are tested from top to bottom and the first match wins. Because "is"
            // also matches derived types, a new option class that derives from one already listed
            // must be tested above its base class, or it gets the base class's editor.
            if (sb is OptionSimpleDuplineFastIO)
            {
                // Each editor is bound right after construction, so a caller never receives an
                // unbound control. The same construct, Bind, return pattern is repeated in every
                // branch.
                var duplineEd = new SimpleDuplineFastIO();
                duplineEd.Bind(sb as OptionSimpleDuplineFastIO);
                ret = duplineEd;
            }
            else if (sb is OptionSingleValued<bool>)
            {
                var editor = new SingleValuedBool();
                editor.Bind(sb as OptionSingleValued<bool>);
                ret = editor;
            }
            else if (sb is OptionSingleValued<int>)
            {
                var editor = new SingleValuedInt();
                editor.Bind(sb as OptionSingleValued<int>);
                ret = editor;
            }
            else if (sb is OptionSmsModule)
            {
                var editor = new SmsModule();
                editor.Bind(sb as OptionSmsModule);
                ret = editor;
            }
            else if (sb is OptionDimmerModule)
            {
                var editor = new DimmerModule();
                editor.Bind(sb as OptionDimmerModule);
                ret = editor;
            }
            else if (sb is OptionReleModule)
            {
                var editor = new ReleModule();
                editor.Bind(sb as OptionReleModule);
                ret = editor;
            }
            else if (sb is OptionTemdisModule)
            {
                var editor = new TemdisModule();
                editor.Bind(sb as OptionTemdisModule);
                ret = editor;
            }
            else if (sb is OptionRangeValued<Double>)
            {
                var editor = new RangeValuedDouble();
                editor.Bind(sb as OptionRangeValued<Double>);
                ret = editor;
            }
            else if (sb is OptionTwoRangeValued<Double>)
            {
                var editor = new TwoSliderRangeValuedDouble();
                editor.Bind(sb as OptionTwoRangeValued<Double>);
                ret = editor;
            }
            else if (sb is OptionExclusiveSelection)
            {
                var editor = new ExclusiveSelection();
                editor.Bind(sb as OptionExclusiveSelection);
                ret = editor;
            }
            else if (sb is OptionAnalogueSignal)
            {
                if (sb.Owner != null)
                {
                    // A non-null Owner is expected to implement IModule. The part-number checks
                    // below read module without testing it for null.
                    var module = sb.Owner as IModule;
                    // The part numbers are compared with ordinal, case-sensitive string equality.
                    // The helper checks on the module or on PartNumber are joined with the part
                    // list by "||", so any one match is enough.
                    if (module.PartNumber == PartNumbersString.SH2INDI424.ToString() ||
                        module.PartNumber == PartNumbersString.SHPINCNT4.ToString() ||
                        module.PartNumber == PartNumbersString.SHPINCNTS04.ToString() ||
                        module.PartNumber == PartNumbersString.SHJWINS04230.ToString() ||
                        module.PartNumber == PartNumbersString.SHJWINS04115.ToString() ||
                        module.IsDriverDct() ||
                        module.PartNumber.IsVModuleModbus() ||
                        module.PartNumber.IsOldDriverDctRtu() ||
                        module.IsLoRa())
                    {
                        var editor = new CounterScaleCounter();
                        editor.Bind(sb as OptionAnalogueSignal);
                        ret = editor;
                    }
                    else if (module.PartNumber == PartNumbersString.G34396470230.ToString())
                    {
                        var editor = new DuplineAnalogueOutputOptionModule();
                        editor.Bind(sb as OptionAnalogueSignal);
                        ret = editor;
                    }
                    else
                    {
                        var editor = new AnalogueConversionTypeModule();
                        editor.Bind(sb as OptionAnalogueSignal);
                        ret = editor;
                    }
                }
                else
                {
                    var editor = new AnalogueConversionTypeModule();
                    editor.Bind(sb as OptionAnalogueSignal);
                    ret = editor;
                }
            }
            //Nel caso di opzione calendario attività
            //throw exception.
            else if (sb is OptionCalendarActivityV2)
            {
                throw new Exception(
                    "Richiesto editor per calendar activity: non disponibile!");
            }
            else if (sb is OptionSmsSignal)
            {
                var editor = new SmsSignal();
                editor.Bind(sb as OptionSmsSignal);
                ret = editor;
            }
            else if (sb is OptionPirUModule)
            {
                var editor = new PirUModule();
                editor.Bind(sb as OptionPirUModule);
                ret = editor;
            }
            else if (sb is OptionPirBLueLedModule)
            {
                var editor = new PirModule();
                editor.Bind(sb as OptionPirBLueLedModule);
                ret = editor;
            }
            else if (sb is OptionPirRedLedModule)
            {
                var editor = new PirRedLedModule();
                editor.Bind(sb as OptionPirRedLedModule);
                ret = editor;
            }
            else if (sb is OptionPirWhiteLedModule)
            {
                var editor = new PirWhiteLedModule();
                editor.Bind(sb as OptionPirWhiteLedModule);
                ret = editor;
            }
            else if (sb is OptionGuideLight)
            {
                var editor = new LedGuideLightModule();
                editor.Bind(sb as OptionGuideLight);
                ret = editor;
            }
            else if (sb is OptionModbusMasterRTUModule)
            {
                var editor = new ModbusMasterRTUModule();
                editor.Bind(sb as OptionModbusMasterRTUModule);
                ret = editor;
            }
            else if (sb is OptionPirNoLedModule)
            {
                var editor = new PirNoLedModule();
                editor.Bind(sb as OptionPirNoLedModule);
                ret = editor;
            }
            else if (sb is OptionModbusMasterTCPIPModule)
            {
                var editor = new ModbusMasterTCPIPModule();
                editor.Bind(sb as OptionModbusMasterTCPIPModule);
                ret = editor;
            }
            else if (sb is OptionSignalPushConsumedMode)
            {
                var editor = new SignalPushConsumedMode();
                editor.Bind(sb as OptionSignalPushConsumedMode);
                ret = editor;
            }
            else if (sb is OptionSixRangeValued<Double>)
            {
                var editor = new Dimmer010UserCurve();
                editor.Bind(sb as OptionSixRangeValued<Double>);
                ret = editor;
            }
            else if (sb is OptionIntSingleValueOnSpinEdit)
            {
                IntSingleValueOnSpinEditWorkMode editor = new IntSingleValueOnSpinEditWorkMode();
                editor.Bind(sb as OptionIntSingleValueOnSpinEdit);
                ret = editor;
            }
            else if (sb is OptionDimmerRele)
            {
                DimmerReleSignalToAdd editor = new DimmerReleSignalToAdd();
                editor.Bind(sb as OptionDimmerRele);
                ret = editor;
            }
            else if (sb is OptionMotorModule)
            {
                MotorModule editor = new MotorModule();
                editor.Bind(sb as OptionMotorModule);
                ret = editor;
            }
            else if (sb is OptionAnalogueOutFailState)
            {
                AnalogueOutModule editor = new AnalogueOutModule();
                editor.Bind(sb as OptionAnalogueOutFailState);
                ret = editor;
            }
            else if (sb is OptionSingleValued<Double>)
            {
                SingleValuedDouble editor = new SingleValuedDouble();
                editor.Bind(sb as OptionSingleValued<Double>);
                ret = editor;
            }
            else if (sb is OptionSmsCommandAction)
            {
                SmsCommandAction editor = new SmsCommandAction();
                editor.Bind(sb as OptionSmsCommandAction);
                ret = editor;
            }
            else if (sb is ModSHxxXWLS4Option)
            {
                var editor = new SHxxXWLS4OptionModule();
                editor.Bind(sb as ModSHxxXWLS4Option);
                ret = editor;
            }
            else if (sb is ModSBP2DIW48524Option)
            {
                var editor = new SBP2DIW48524OptionModule();
                editor.Bind(sb as ModSBP2DIW48524Option);
                ret = editor;
            }
            else if (sb is ModSBP2WREP230Option)
            {
                var editor = new SBP2WREP230OptionModule();
                editor.Bind(sb as ModSBP2WREP230Option);
                ret = editor;
            }
            else if (sb is ModSHxxXWLS4XFTOption)
            {
                var editor = new SHxxXWLS4XFTOptionModule();
                editor.Bind(sb as ModSHxxXWLS4XFTOption);
                ret = editor;
            }
            else if (sb is ModSHDWWISENXXOption)
            {
                var editor = new SHDWWISENXXOptionModule();
                editor.Bind(sb as ModSHDWWISENXXOption);
                ret = editor;
            }
            else if (sb is ModSHDWEM16A230Option)
            {
                var editor = new SHDWEM16A230OptionModule();
                editor.Bind(sb as ModSHDWEM16A230Option);
                ret = editor;
            }
            else if (sb is ModSHDWRE16AE230Option)
            {
                var editor = new SHDWRE16AE230OptionModule();
                editor.Bind(sb as ModSHDWRE16AE230Option);
                ret = editor;
            }
            else if (sb is ModSHJEMOption)
            {
                var editor = new SHJEMOptionModule();
                editor.Bind(sb as ModSHJEMOption);
                ret = editor;
            }
            else if (sb is ModSHJREOption)
            {
                var editor = new SHJREOptionModule();
                editor.Bind(sb as ModSHJREOption);
                ret = editor;
            }
            else if (sb is ModSHJDimmerOption)
            {
                var editor = new SHJDimmerOptionModule();
                editor.Bind(sb as ModSHJDimmerOption);
                ret = editor;
            }
            else if (sb is ModSBPSMWBATOption)
            {
                var editor = new SBPSMWBATOptionModule();
                editor.Bind(sb as ModSBPSMWBATOption);
                ret = editor;
            }
            else if (sb is ModSHJWINS04xxxOption)
            {
                // The editor class here is named OptionSHJWINS04xxxModule even though it is a
                // view. The model type is ModSHJWINS04xxxOption.
                var editor = new OptionSHJWINS04xxxModule();
                editor.Bind(sb as ModSHJWINS04xxxOption);
                ret = editor;
            }
            else if (sb is OptionSwitchWireless)
            {
                var editor = new SwichWirelessModule();
                editor.Bind(sb as OptionSwitchWireless);
                ret = editor;
            }
            else if (sb is OptionCO2Module)
            {
                var editor = new CO2Module();
                editor.Bind(sb as OptionCO2Module);
                ret = editor;
            }
            else if (sb is OptionThermistorModule)
            {
                var editor = new ThermistorOptionModule();
                editor.Bind(sb as OptionThermistorModule);
                ret = editor;
            }
            else if (sb is OptionRollerblindWindowWorkMode)
            {
                var editor = new RollerblindWindowWorkMode();
                editor.Bind(sb as OptionRollerblindWindowWorkMode);
                ret = editor;
            }
            else if (sb is OptionModuleLightSwitchSgnNumber)
            {
                var editor = new LightSwitchSignalsNumber();
                editor.Bind(sb as OptionModuleLightSwitchSgnNumber);
                ret = editor;
            }
            else if (sb is OptionLedIntensityModule)
            {
                var editor = new SwitchLedIntensityModule();
                editor.Bind(sb as OptionLedIntensityModule);
                ret = editor;
            }
            else if (sb is OptionSignalTempSetpointsPushConsumedMode)
            {
                var editor = new SignalTemperatureSetpointConsumedMode();
                editor.Bind(sb as OptionSignalTempSetpointsPushConsumedMode);
                ret = editor;
            }
            else if (sb is OptionSignalPirMovPre)
            {
                var editor = new PirMovementPresence();
                editor.Bind(sb as OptionSignalPirMovPre);
                ret = editor;
            }
            else if (sb is OptionIglassPush)
            {
                var editor = new IglassPushModule();
                editor.Bind(sb as OptionIglassPush);
                ret = editor;
            }
            else if (sb is OptionIglassDimmer)
            {
                var editor = new IglassDimmerModule();
                editor.Bind(sb as OptionIglassDimmer);
                ret = editor;
            }
            else if (sb is OptionOneRangeValued)
            {
                OneSliderRangeValuedDouble editor = new OneSliderRangeValuedDouble();
                editor.Bind(sb as OptionOneRangeValued);
                ret = editor;
            }
            else if (sb is OptionIglassDimmerInterface)
            {
                IglassDimmerInterfaceOptModule editor = new IglassDimmerInterfaceOptModule();
                editor.Bind(sb as OptionIglassDimmerInterface);
                ret = editor;
            }
            else if (sb is OptionIglassTemdisInterface)
            {
                IglassTemdisInterfaceOptModule editor = new IglassTemdisInterfaceOptModule();
                editor.Bind(sb as OptionIglassTemdisInterface);
                ret = editor;
            }
            else if (sb is OptionIglassTemdis)
            {
                IglassTemdisModule editor = new IglassTemdisModule();
                editor.Bind(sb as OptionIglassTemdis);
                ret = editor;
            }
            else if (sb is OptionDaliDimmerMapping)
            {
                OptionModuleDaliMapping editor = new OptionModuleDaliMapping();
                editor.Bind(sb as OptionDaliDimmerMapping);
                ret = editor;
            }
            else if (sb is OptionDaliDimmerType8Mapping)
            {
                OptionModuleDaliType8Mapping editor = new OptionModuleDaliType8Mapping();
                editor.Bind(sb as OptionDaliDimmerType8Mapping);
                ret = editor;
            }
            else if (sb is OptionCounterFxDigitalValConsumedMode)
            {
                CounterFxDigitalValConsumedMode editor = new CounterFxDigitalValConsumedMode();
                editor.Bind(sb as OptionCounterFxDigitalValConsumedMode);
                ret = editor;
            }
            else if (sb is OptionSignalCounterFxConsumedMode)
            {
                CounterFxConsumedMode editor = new CounterFxConsumedMode();
                editor.Bind(sb as OptionSignalCounterFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionCountingPeople)
            {
                PeopleCountingModule editor = new PeopleCountingModule();
                editor.Bind(sb as OptionCountingPeople);
                ret = editor;
            }
            else if (sb is OptionResetOptionsActionWorkMode)
            {
                ResetOptionsActionWorkMode editor = new ResetOptionsActionWorkMode();
                editor.Bind(sb as OptionResetOptionsActionWorkMode);
                ret = editor;
            }
            else if (sb is OptionDigitalInputAndFunctionType1WorkMode)
            {
                DigitalInputAndFunctionType1WorkMode editor = new DigitalInputAndFunctionType1WorkMode();
                editor.Bind(sb as OptionDigitalInputAndFunctionType1WorkMode);
                ret = editor;
            }
            else if (sb is OptionPushButtonType2WorkMode)
            {
                PushButtonType2WorkMode editor = new PushButtonType2WorkMode();
                editor.Bind(sb as OptionPushButtonType2WorkMode);
                ret = editor;
            }
            else if (sb is OptionDigitalInputAndFunctionType1OnlyToggleWorkMode)
            {
                DigitalInputAndFunctionType1OnlyToggleWorkMode editor = new DigitalInputAndFunctionType1OnlyToggleWorkMode();
                editor.Bind(sb as OptionDigitalInputAndFunctionType1OnlyToggleWorkMode);
                ret = editor;
            }
            else if (sb is OptionPushButtonType2OnlyToggleWorkMode)
            {
                PushButtonType2OnlyToggleWorkMode editor = new PushButtonType2OnlyToggleWorkMode();
                editor.Bind(sb as OptionPushButtonType2OnlyToggleWorkMode);
                ret = editor;
            }
            else if (sb is OptionConnectedOutputTypePid)
            {
                ConnectedOutputTypePid editor = new ConnectedOutputTypePid();
                editor.Bind(sb as OptionConnectedOutputTypePid);
                ret = editor;
            }
            else if (sb is OptionPirWideRange)
            {
                PirWideRangeModule editor = new PirWideRangeModule();
                editor.Bind(sb as OptionPirWideRange);
                ret = editor;
            }
            else if (sb is OptionDoubleSingleValueOnSpinEdit)
            {
                DoubleSingleValueOnSpinEditWorkMode editor = new DoubleSingleValueOnSpinEditWorkMode();
                editor.Bind(sb as OptionDoubleSingleValueOnSpinEdit);
                ret = editor;
            }
            else if (sb is OptionSignalHourCountingResetConsumedMode)
            {
                SignalHourCountingResetConsumedMode editor = new SignalHourCountingResetConsumedMode();
                editor.Bind(sb as OptionSignalHourCountingResetConsumedMode);
                ret = editor;
            }
            else if (sb is OptionDiagnosticModuleRepeaterStatus)
            {
                DiagnosticModuleRepeaterStatus editor = new DiagnosticModuleRepeaterStatus();
                editor.Bind(sb as OptionDiagnosticModuleRepeaterStatus);
                ret = editor;
            }
            else if (sb is OptionVmoduleModbus)
            {
                OptionVModuleModbus editor = new OptionVModuleModbus();
                editor.Bind(sb as OptionVmoduleModbus);
                ret = editor;
            }
            else if (sb is OptionModbusRegisterAddressInfoSignal)
            {
                ModbusRegisterAddressInfoSignal editor = new ModbusRegisterAddressInfoSignal();
                editor.Bind(sb as OptionModbusRegisterAddressInfoSignal);
                ret = editor;
            }
            else if (sb is OptionLedColor)
            {
                SwitchLedColorModule editor = new SwitchLedColorModule();
                editor.Bind(sb as OptionLedColor);
                ret = editor;
            }
            else if (sb is OptionModbusRtuConnections)
            {
                OptionModbusRtuConnectionsModule editor = new OptionModbusRtuConnectionsModule();
                editor.Bind(sb as OptionModbusRtuConnections);
                ret = editor;
            }
            else if (sb is OptionModbusV5RtuConnections)
            {
                OptionModbusV5RtuConnectionsModule editor = new OptionModbusV5RtuConnectionsModule();
                editor.Bind(sb as OptionModbusV5RtuConnections);
                ret = editor;
            }
            else if (sb is OptionModbusTcpIpConnections)
            {
                OptionModbusTcpIpConnectionsModule editor = new OptionModbusTcpIpConnectionsModule();
                editor.Bind(sb as OptionModbusTcpIpConnections);
                ret = editor;
            }
            else if (sb is OptionModbusGroups)
            {
                OptionModbusGroupsModule editor = new OptionModbusGroupsModule();
                editor.Bind(sb as OptionModbusGroups);
                ret = editor;
            }
            else if (sb is OptionLightGroupPushCommandFxConsumedMode)
            {
                OptionLightGroupPushCommandConsumedMode editor = new OptionLightGroupPushCommandConsumedMode();
                editor.Bind(sb as OptionLightGroupPushCommandFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionLightGroupSwitchCommandFxConsumedMode)
            {
                OptionLightGroupSwitchCommandConsumedMode editor = new OptionLightGroupSwitchCommandConsumedMode();
                editor.Bind(sb as OptionLightGroupSwitchCommandFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionLightDaliSignalSequenceSwitchFxConsumedMode)
            {
                OptionLightDaliSignalSequenceSwitchConsumedMode editor = new OptionLightDaliSignalSequenceSwitchConsumedMode();
                editor.Bind(sb as OptionLightDaliSignalSequenceSwitchFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionLightDaliSignalSequencePushFxConsumedMode)
            {
                OptionLightDaliSignalSequencePushConsumedMode editor = new OptionLightDaliSignalSequencePushConsumedMode();
                editor.Bind(sb as OptionLightDaliSignalSequencePushFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionLightDaliSignalCommandsPushFxConsumedMode)
            {
                OptionLightDaliSignalCommandsPushConsumedMode editor = new OptionLightDaliSignalCommandsPushConsumedMode();
                editor.Bind(sb as OptionLightDaliSignalCommandsPushFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionLightDaliSignalCommandsSwitchFxConsumedMode)
            {
                OptionLightDaliSignalCommandsSwitchConsumedMode editor = new OptionLightDaliSignalCommandsSwitchConsumedMode();
                editor.Bind(sb as OptionLightDaliSignalCommandsSwitchFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionLightDaliSignalFunctionsFxConsumedMode)
            {
                OptionLightDaliSignalCommandsConsumedMode editor = new OptionLightDaliSignalCommandsConsumedMode();
                editor.Bind(sb as OptionLightDaliSignalFunctionsFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionLightDaliSignalDisableAutomationsPushFxConsumedMode)
            {
                OptionLightDaliSignalDisableAutomationsPushConsumedMode editor = new OptionLightDaliSignalDisableAutomationsPushConsumedMode();
                editor.Bind(sb as OptionLightDaliSignalDisableAutomationsPushFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode)
            {
                OptionLightDaliSignalDisableAutomationsSwitchConsumedMode editor = new OptionLightDaliSignalDisableAutomationsSwitchConsumedMode();
                editor.Bind(sb as OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionConstantSetValueConsumedMode)
            {
                OptionConstantLightSetValueConsumedMode editor = new OptionConstantLightSetValueConsumedMode();
                editor.Bind(sb as OptionConstantSetValueConsumedMode);
                ret = editor;
            }
            else if (sb is OptionDimmerSetValueConsumedMode)
            {
                OptionDimmerLightSetValueConsumedMode editor = new OptionDimmerLightSetValueConsumedMode();
                editor.Bind(sb as OptionDimmerSetValueConsumedMode);
                ret = editor;
            }
            else if (sb is OptionLs2TemdisModule)
            {
                Ls2TemdisModule editor = new Ls2TemdisModule();
                editor.Bind(sb as OptionLs2TemdisModule);
                ret = editor;
            }
            else if (sb is OptionTemdisPushButtonConsumedMode)
            {
                UcOptionTemdisPushButtonConsumedMode editor = new UcOptionTemdisPushButtonConsumedMode();
                editor.Bind(sb as OptionTemdisPushButtonConsumedMode);
                ret = editor;
            }
            else if (sb is OptionLedColorConsumedMode)
            {
                UcOptionLedColorConsumedMode editor = new UcOptionLedColorConsumedMode();
                editor.Bind(sb as OptionLedColorConsumedMode);
                ret = editor;
            }
            else if (sb is OptionPushSignalCommandsFxConsumedMode)
            {
                OptionPushSignalCommandsConsumedMode editor = new OptionPushSignalCommandsConsumedMode();
                editor.Bind(sb as OptionPushSignalCommandsFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionSwitchSignalCommandsFxConsumedMode)
            {
                OptionSwitchSignalCommandsConsumedMode editor = new OptionSwitchSignalCommandsConsumedMode();
                editor.Bind(sb as OptionSwitchSignalCommandsFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionPushSignalCommandsProgramFxConsumedMode)
            {
                OptionPushSignalCommandsProgramConsumedMode editor = new OptionPushSignalCommandsProgramConsumedMode();
                editor.Bind(sb as OptionPushSignalCommandsProgramFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionSwitchSignalCommandsProgramFxConsumedMode)
            {
                OptionSwitchSignalCommandsProgramConsumedMode editor = new OptionSwitchSignalCommandsProgramConsumedMode();
                editor.Bind(sb as OptionSwitchSignalCommandsProgramFxConsumedMode);
                ret = editor;
            }
            else if (sb is OptionDigitalTriggerAction)
            {
                UcOptionDigitalTriggerActionView editor = new UcOptionDigitalTriggerActionView();
                editor.Bind(sb as OptionDigitalTriggerAction);
                ret = editor;
            }
            else
            {
                // Only the option family goes into the log, not the CLR type name of the option
                // that had no editor.
                logger.Error("Richiesto editor non presente per opzione: " +
                    sb.OptionFamily.ToString());
                throw new Exception("Editor non trovato!");
            }
            // ret is never null here. Every branch above either assigns a newly bound editor or
            // throws.
            return ret;
        }

        /// <summary>
        /// Builds the editor view for the option models that use a view model: the car-park
        /// modules, the LoRa module and the fire-damper module. Binding goes through the view's
        /// ViewModel rather than the control itself. An unknown option type throws without logging
        /// anything.
        /// </summary>
        internal static IEditableView GetEditorView(OptionBase optionBase)
        {
            // Every branch either assigns a new bound view or throws, so this null is never
            // returned.
            IEditableView editor = null;
            // These types are tested in order, first match wins. A class deriving from one of them
            // must be tested above it.
            if (optionBase is CarParkCounterModuleOptions)
            {
                UcCarParkCounterModuleOptions editorView = new UcCarParkCounterModuleOptions();
                // The view is expected to have created its ViewModel in its constructor, since
                // Bind is called on it straight away. The option is passed as OptionBase, and the
                // view model receives it through that base type.
                editorView.ViewModel.Bind(optionBase);
                editor = editorView;
            }
            else if (optionBase is CarParkIndicatorModuleOptions)
            {
                UcCarParkIndicatorModuleOptions editorView = new UcCarParkIndicatorModuleOptions();
                editorView.ViewModel.Bind(optionBase);
                editor = editorView;
            }
            else if (optionBase is CarParkLaneModuleOptions)
            {
                UcCarParkLaneModuleOptions editorView = new UcCarParkLaneModuleOptions();
                editorView.ViewModel.Bind(optionBase);
                editor = editorView;
            }
            else if (optionBase is CarParkDisplayModuleOptions)
            {
                UcCarParkDisplayModuleOptions editorView = new UcCarParkDisplayModuleOptions();
                editorView.ViewModel.Bind(optionBase);
                editor = editorView;
            }
            else if(optionBase is LoRaModuleOptions)
            {
                UcLoRaModuleOptions editorView = new UcLoRaModuleOptions();
                editorView.ViewModel.Bind(optionBase);
                editor = editorView;
            }
            else if (optionBase is FireDamperModuleOptions)
            {
                UcFireDamperModuleOptions editorView = new UcFireDamperModuleOptions();
                editorView.ViewModel.Bind(optionBase);
                editor = editorView;
            }
            else
            {
                // A null optionBase also lands here, since every "is" test fails for null. Nothing
                // here dereferences it, so this exception is the one raised.
                throw new Exception("Editor non trovato!");
            }

            // The returned view is new and already bound. It is not cached or reused between
            // calls.
            return editor;
        }


    }
}
