/*
 * Rebuilds one option object from its XML element, as one part of the InstallationDeserializer
 * class. ResumeOption walks the element children of an option element. It lets the base-parameters
 * block create the option through SubResumeBaseOptionProperties, then passes each later block to a
 * reader chosen by that block's tag. Before a typed reader runs, the current option is cast to the
 * class that block needs; a failed cast or a reader returning false drops the option. The option
 * list and instancing flag reach only the base reader, while the owner also reaches the Modbus
 * groups and wireless switch readers. The caller sees failures only as a null result, with a trace
 * or error entry written through _logger.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.DigitalTriggerAction;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.Model.Serializations.Common;

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationDeserializer : Deserializer<InstallationTags>
    {
        /// <summary>
        /// Rebuilds one option from its XML element by reading its child parameter blocks in
        /// document order. The base-parameters block must come first, because every later block is
        /// applied to the option it creates. The result is null when the element is not an option,
        /// when a block does not match the option's kind, when a block reader reports failure, or
        /// when any exception is thrown. The caller must therefore handle a null return.
        /// </summary>
        private Option ResumeOption(XPathNavigator optionNav, IList<Option> optionList, bool optionToInstance = false, IElement owner = null)
        {
            // Any element that is not an option tag yields null without reading its children.
            if (GetInstallationTag(optionNav.Name) != InstallationTags.option)
            {
                // The tag lookup runs on the element's own name before anything else. A caller may
                // therefore pass any navigator, such as a sibling parameter element, and get null
                // back without any child being read.
                return null;
            }

            // The working result for the whole loop. Example: with children ordered threshold
            // block, then base block, the threshold case casts null and keeps null. The flag is
            // still false, so the loop goes on, and the base block then creates the option, which
            // is returned without any threshold values.
            Option option = null;
            // A navigator that is not on a node also yields null.
            if (optionNav.IsNode)
            {
                // Selects the children that have the same node type as the option element, so only
                // element children are visited as parameter blocks.
                XPathNodeIterator optionsIter = optionNav.SelectChildren(optionNav.NodeType);
                // Set once the base block is reached. From then on, a null option means it was
                // discarded rather than not yet created.
                bool provv_flagBaseProperties = false;
                // The try wraps the whole loop. An exception from the tag lookup, the base reader
                // or any typed reader ends reading at that block, so no later block of the same
                // option is read.
                try
                {
                    // MoveNext visits the children in document order. An option element with no
                    // element children never enters the body, so option keeps its initial null and
                    // that null is returned.
                    while (optionsIter.MoveNext())
                    {
                        // Each block gets its own navigator copy, so a reader can move its cursor
                        // without disturbing the iterator's position.
                        XPathNavigator subOptionParameterNav = optionsIter.Current.Clone();
                        // The parent was already checked as an option tag. Here each child is
                        // matched by its own name, and the resulting tag alone decides which
                        // branch reads it.
                        InstallationTags parameterTag = GetInstallationTag(subOptionParameterNav.Name);
                        // After the base block, each typed branch casts the current option with
                        // as. That cast succeeds for the named class or any class derived from it,
                        // so one instance can accept every block whose class lies on its
                        // inheritance chain.
                        switch (parameterTag)
                        {
                            // A second base block would replace the option built so far, so any
                            // parameters already applied to the earlier instance are lost.
                            case InstallationTags.option_base_parameters:
                                // The flag is set before the base reader runs. If the base reader
                                // returns null, the check after the switch still sees the flag and
                                // stops the loop, so no later block runs against a missing option.
                                provv_flagBaseProperties = true;
                                // Every later case depends on this result. If this block comes
                                // after another parameter block, those earlier cases saw a null
                                // option and changed nothing.
                                option = SubResumeBaseOptionProperties(subOptionParameterNav, optionList, optionToInstance, owner);
                                break;
                            // The single-valued reader gets the option as its base type, even when
                            // it is still null. Any kind check for this block must happen inside
                            // that reader, and its false result is the only way this case discards
                            // the option.
                            case InstallationTags.option_singlevalued_parameters:
                                // The readers for the value-shape blocks return a success flag,
                                // and false discards the option just as a kind mismatch does.
                                if (!SubResumeOption_SingleValued(subOptionParameterNav, option))
                                    option = null;
                                break;
                            // The exclusive-selection block follows the same success-flag
                            // contract. A false result nulls the option, and if a base block was
                            // already read, the check after the switch ends the loop at once.
                            case InstallationTags.option_exclusiveselection_parameters:
                                if (!SubResumeOption_ExclusiveSelection(subOptionParameterNav, option))
                                    option = null;
                                break;
                            // The range-valued reader also receives the untyped option. When it
                            // returns true, this method keeps the option exactly as the reader
                            // left it, with no further check here.
                            case InstallationTags.option_rangevalued_parameters:
                                if (!SubResumeOption_RangeValued(subOptionParameterNav, option))
                                    option = null;
                                break;
                            // The two-range block has its own reader but the same contract as the
                            // range-valued block: true keeps the option, false drops it.
                            case InstallationTags.option_tworangevalued_parameters:
                                if (!SubResumeOption_TwoRangeValued(subOptionParameterNav, option))
                                    option = null;
                                break;
                            // The six-range block is the last one read through a success-flag
                            // reader. Every branch after it checks the class here and calls a
                            // reader whose result, if any, is ignored.
                            case InstallationTags.option_sixrangevalued_parameters:
                                if (!SubResumeOption_SixRangeValued(subOptionParameterNav, option))
                                    option = null;
                                break;
                            case InstallationTags.option_signalconsumedmode_parameters:
                                // Each typed block follows the same rule. The option built from
                                // the base block must be of the matching kind, otherwise it is
                                // discarded. The readers in these branches return nothing, so only
                                // a kind mismatch or an exception drops the option here.
                                OptionSignalPushConsumedMode optionSignalConsumedMode = option as OptionSignalPushConsumedMode;
                                if (optionSignalConsumedMode == null)
                                    option = null;
                                else
                                    SubResumeOption_SignalConsumedMode(subOptionParameterNav, optionSignalConsumedMode);
                                break;
                            // This block needs OptionSignalTempSetpointsPushConsumedMode rather
                            // than the push consumed mode class of the block above, and it has a
                            // separate reader. A block of one kind never reaches the other kind's
                            // reader.
                            case InstallationTags.option_signalconsumedmode_temp_setpoints_parameters:
                                OptionSignalTempSetpointsPushConsumedMode optionSignalTempSetpointsConsumedMode = option as OptionSignalTempSetpointsPushConsumedMode;
                                if (optionSignalTempSetpointsConsumedMode == null)
                                    option = null;
                                else
                                    SubResumeOption_SignalConsumedModeForTempSetPoint(subOptionParameterNav, optionSignalTempSetpointsConsumedMode);
                                break;
                            // The hour-counting-reset block needs
                            // OptionSignalHourCountingResetConsumedMode. An option created as, for
                            // example, OptionLedColorConsumedMode fails this cast and is
                            // discarded.
                            case InstallationTags.option_signalconsumedmode_HourCountingReset_parameters:
                                OptionSignalHourCountingResetConsumedMode optionSignalHourCountingResetConsumedMode = option as OptionSignalHourCountingResetConsumedMode;
                                if (optionSignalHourCountingResetConsumedMode == null)
                                    option = null;
                                else
                                    SubResumeOption_SignalConsumedModeForHourCountingReset(subOptionParameterNav, optionSignalHourCountingResetConsumedMode);
                                break;
                            // The LED color consumed mode block has its own class, separate from
                            // the plain OptionLedColor handled in a later branch. Each tag is tied
                            // to exactly one class check.
                            case InstallationTags.option_led_color_consumed_mode:
                                OptionLedColorConsumedMode optionLedColorConsumedMode = option as OptionLedColorConsumedMode;
                                if (optionLedColorConsumedMode == null)
                                    option = null;
                                else
                                    SubResumeOption_LedColorConsumedMode(subOptionParameterNav, optionLedColorConsumedMode);
                                break;
                            // The temdis push-button block is accepted only for
                            // OptionTemdisPushButtonConsumedMode, or a class derived from it, and
                            // is then passed to its dedicated reader.
                            case InstallationTags.option_temdis_push_button_consumed_mode:
                                //assegna i parametri a un oggetto di tipo OptionTemdisPushButtonConsumedMode
                                OptionTemdisPushButtonConsumedMode optionTemdisPushButtonConsumedMode = option as OptionTemdisPushButtonConsumedMode;
                                if (optionTemdisPushButtonConsumedMode == null)
                                    option = null;
                                else
                                    SubResumeOption_TemdisPushButtonConsumedMode(subOptionParameterNav, optionTemdisPushButtonConsumedMode);
                                break;
                            // Unlike the range-valued blocks above, the one-range block goes
                            // through a typed cast to OptionOneRangeValued and a reader with no
                            // success flag. A problem inside that reader can therefore only
                            // surface as an exception caught below.
                            case InstallationTags.option_range_one_valued:
                                OptionOneRangeValued optionOneRangeValued = option as OptionOneRangeValued;
                                if (optionOneRangeValued == null)
                                    option = null;
                                else
                                    SubResumeOption_OneRangeValued(subOptionParameterNav, optionOneRangeValued);
                                break;
                            // The threshold block is read only into an OptionThreshold. Any other
                            // class, or a null option because no base block came yet, leaves the
                            // result null.
                            case InstallationTags.option_threshold_parameters:
                                OptionThreshold optionThreshold = option as OptionThreshold;
                                if (optionThreshold == null)
                                    option = null;
                                else
                                    SubResumeOption_Threshold(subOptionParameterNav, optionThreshold);
                                break;
                            // The dimmer module branch uses braces, unlike most neighbours, but
                            // follows the same rule: the cast must give an OptionDimmerModule
                            // before the reader receives it.
                            case InstallationTags.option_dimmermodule_parameters:
                                OptionDimmerModule optionDimmerModule = option as OptionDimmerModule;
                                if (optionDimmerModule == null)
                                {
                                    option = null;
                                }
                                else
                                {
                                    SubResumeOption_DimmerModule(subOptionParameterNav, optionDimmerModule);
                                }

                                break;
                            // The DALI type eight block is checked against
                            // OptionDimmerDaliTypeEightModule and has its own reader. It is never
                            // routed through the dimmer module branch above, because branches are
                            // chosen by tag alone.
                            case InstallationTags.option_dimmer_dali_type_eight_module:
                                OptionDimmerDaliTypeEightModule optionDimmerDaliTypeEightModule =
                                    option as OptionDimmerDaliTypeEightModule;
                                if (optionDimmerDaliTypeEightModule == null)
                                {
                                    option = null;
                                }
                                else
                                {
                                    SubResumeOption_DimmerDaliTypeEight(subOptionParameterNav,
                                        optionDimmerDaliTypeEightModule);
                                }

                                break;
                            // The wireless dimmer block needs OptionDimmerWirelessModule. This
                            // reader gets no owner, unlike the wireless switch reader further
                            // down.
                            case InstallationTags.option_dimmerwirelessmodule_parameters:
                                OptionDimmerWirelessModule dimmerWirelessModule = option as OptionDimmerWirelessModule;
                                if (dimmerWirelessModule == null)
                                {
                                    option = null;
                                }
                                else
                                {
                                    SubResumeOption_DimmerWirelessModule(subOptionParameterNav, dimmerWirelessModule);
                                }

                                break;
                            // The PIR no-LED block is read only into an OptionPirNoLedModule, or a
                            // subclass of it.
                            case InstallationTags.option_pirmodule_noled_parameters:
                                OptionPirNoLedModule pirNoLedModule = option as OptionPirNoLedModule;
                                if (pirNoLedModule == null)
                                    option = null;
                                else
                                    SubResumeOption_Pir_NoLedModule(subOptionParameterNav, pirNoLedModule);
                                break;
                            // The PIR U module block requires OptionPirUModule, whatever the local
                            // variable is called, and passes the cast instance to
                            // SubResumeOption_Pir_UModule.
                            case InstallationTags.option_pirmodule_u_parameters:
                                OptionPirUModule pirWhiteLedsModule = option as OptionPirUModule;
                                if (pirWhiteLedsModule == null)
                                    option = null;
                                else
                                    SubResumeOption_Pir_UModule(subOptionParameterNav, pirWhiteLedsModule);
                                break;
                            // The Modbus V-module block needs OptionVmoduleModbus. It is separate
                            // from the Modbus master, connection and group blocks handled in later
                            // branches.
                            case InstallationTags.option_vmodule_modbus:
                                OptionVmoduleModbus vmoduleModule = option as OptionVmoduleModbus;
                                if (vmoduleModule == null)
                                    option = null;
                                else
                                    SubResumeOption_VmoduleModbus(subOptionParameterNav, vmoduleModule);
                                break;
                            // The register address info signal block is read only into an
                            // OptionModbusRegisterAddressInfoSignal.
                            case InstallationTags.option_modbus_register_address_info_signal:
                                OptionModbusRegisterAddressInfoSignal modbusRegisterAddressInfoSignal = option as OptionModbusRegisterAddressInfoSignal;
                                if (modbusRegisterAddressInfoSignal == null)
                                    option = null;
                                else
                                    SubResumeOption_ModbusRegisterAddressInfoSignal(subOptionParameterNav, modbusRegisterAddressInfoSignal);
                                break;
                            // The blue LED PIR block needs OptionPirBLueLedModule. The red and
                            // white LED variants are handled by their own branches further down.
                            case InstallationTags.option_pirumodule_blueled_parameters:
                                OptionPirBLueLedModule pirBLueLedModule = option as OptionPirBLueLedModule;
                                if (pirBLueLedModule == null)
                                    option = null;
                                else
                                    SubResumeOption_Pir_BlueModule(subOptionParameterNav, pirBLueLedModule);
                                break;
                            // The light switch sign number block passes an
                            // OptionModuleLightSwitchSgnNumber to a reader named without the usual
                            // underscore after SubResumeOption.
                            case InstallationTags.option_lightswitch_sign_number_parameters:
                                OptionModuleLightSwitchSgnNumber lightSwitchSgnNumberModule =
                                    option as OptionModuleLightSwitchSgnNumber;
                                if (lightSwitchSgnNumberModule == null)
                                    option = null;
                                else
                                    SubResumeOptionModuleLightSwitchSgnNumber(subOptionParameterNav,
                                        lightSwitchSgnNumberModule);
                                break;
                            // The LED intensity block is accepted only when the option built from
                            // the base block is an OptionLedIntensityModule.
                            case InstallationTags.option_lightswitch_led_intensity_module:
                                OptionLedIntensityModule optionLedIntensityModule =
                                    option as OptionLedIntensityModule;
                                if (optionLedIntensityModule == null)
                                    option = null;
                                else
                                    SubResumeOptionModuleLedIntensityModule(subOptionParameterNav,
                                        optionLedIntensityModule);
                                break;
                            // The plain LED color block needs OptionLedColor, which is a different
                            // class check from the LED color consumed mode block handled earlier.
                            case InstallationTags.option_lightswitch_led_color:
                                OptionLedColor optionLedColor = option as OptionLedColor;
                                if (optionLedColor == null)
                                    option = null;
                                else
                                    SubResumeOptionModuleLedColor(subOptionParameterNav,
                                        optionLedColor);
                                break;
                            // The thermistor block requires an OptionThermistorModule. This class
                            // check is the only validation made here before
                            // SubResumeOptionThermistorModule runs.
                            case InstallationTags.option_thermistor_parameters:
                                OptionThermistorModule optionLiveThermistorModule = option as OptionThermistorModule;
                                if (optionLiveThermistorModule == null)
                                    option = null;
                                else
                                    SubResumeOptionThermistorModule(subOptionParameterNav,
                                        optionLiveThermistorModule);
                                break;
                            // The Modbus groups block is the only branch that changes state
                            // outside the option itself: after reading the groups it may reset
                            // signal visibility on the owning module.
                            case InstallationTags.option_modbus_groups:
                                OptionModbusGroups optionModbusGroups = option as OptionModbusGroups;
                                if (optionModbusGroups == null)
                                    option = null;
                                else
                                {
                                    // The owner is passed in so the groups reader can resolve
                                    // entries against the element that holds this option.
                                    SubResumeOptionModbusGroups(subOptionParameterNav,
                                        optionModbusGroups, owner);

                                    // init default state
                                    IModule module = owner as IModule;
                                    // The visibility reset runs only when the owner is an IModule.
                                    // With the default null owner, or with an owner of another
                                    // IElement kind, the groups are read and no module signals are
                                    // touched.
                                    if (module != null)
                                    {
                                        // The reset comes after the groups reader has finished, so
                                        // it acts on the module as that reader left it. The helper
                                        // is fetched through GetInstance at each call, and the
                                        // "Undefined" argument is passed exactly as written.
                                        SignalVisibilityByOptionHelper.GetInstance().SetModuleSignalsVisibility(module, "Undefined");
                                    }
                                }
                                break;
                            // The RTU connections block needs OptionModbusRtuConnections, a
                            // separate class from the V5 connections class used by the next block.
                            case InstallationTags.option_modbus_rtu_connections:
                                OptionModbusRtuConnections optionModbusRtuconnections = option as OptionModbusRtuConnections;
                                if (optionModbusRtuconnections == null)
                                    option = null;
                                else
                                    SubResumeOptionModbusRtuConnections(subOptionParameterNav,
                                        optionModbusRtuconnections);
                                break;
                            // The V5 RTU connections block shares its required class with the
                            // master RTU connection block below, but each block is read by its own
                            // reader.
                            case InstallationTags.option_modbus_v5_rtu_connections:
                                OptionModbusV5RtuConnections optionModbusV5Rtuconnections =
                                    option as OptionModbusV5RtuConnections;
                                if (optionModbusV5Rtuconnections == null)
                                    option = null;
                                else
                                    SubResumeOptionModbusV5RtuConnections(subOptionParameterNav,
                                        optionModbusV5Rtuconnections);
                                break;
                            // The TCP/IP connections block is read only into an
                            // OptionModbusTcpIpConnections. The Modbus master TCP/IP module block
                            // is a different tag with a different class.
                            case InstallationTags.option_modbus_tcp_ip_connections:
                                OptionModbusTcpIpConnections optionModbusTcpIpConnections =
                                    option as OptionModbusTcpIpConnections;
                                if (optionModbusTcpIpConnections == null)
                                    option = null;
                                else
                                    SubResumeOptionModbusTcpIpConnections(subOptionParameterNav, optionModbusTcpIpConnections);
                                break;
                            // The CO2 module block requires OptionCO2Module before
                            // SubResumeOptionCO2Module is called.
                            case InstallationTags.option_co2_module:
                                OptionCO2Module optionCO2Module = option as OptionCO2Module;
                                if (optionCO2Module == null)
                                {
                                    option = null;
                                }
                                else
                                {
                                    SubResumeOptionCO2Module(subOptionParameterNav, optionCO2Module);
                                }
                                break;
                            // The repeater status block is accepted only for
                            // OptionDiagnosticModuleRepeaterStatus.
                            case InstallationTags.option_diagnostic_module_repeater_status:
                                OptionDiagnosticModuleRepeaterStatus optionDiagnosticModuleRepeaterStatus = option as OptionDiagnosticModuleRepeaterStatus;
                                if (optionDiagnosticModuleRepeaterStatus == null)
                                    option = null;
                                else
                                    SubResumeOptionDiagnosticModuleRepeaterStatus(subOptionParameterNav, optionDiagnosticModuleRepeaterStatus);
                                break;
                            // The counting people block needs OptionCountingPeople. Any other
                            // option kind drops the result and, after a base block, ends the loop.
                            case InstallationTags.option_counting_people:
                                OptionCountingPeople optionCountingPeople = option as OptionCountingPeople;
                                if (optionCountingPeople == null)
                                    option = null;
                                else
                                    SubResumeOptionCountingPeople(subOptionParameterNav, optionCountingPeople);
                                break;
                            // The tag option_buzzer_iglass requires OptionIglassPush and is read
                            // by SubResumeOptionBuzzerModule. Tag, class and reader carry
                            // different names, so trace this path by the tag.
                            case InstallationTags.option_buzzer_iglass:
                                OptionIglassPush optionBuzzerModule = option as OptionIglassPush;
                                if (optionBuzzerModule == null)
                                    option = null;
                                else
                                    SubResumeOptionBuzzerModule(subOptionParameterNav, optionBuzzerModule);
                                break;
                            // The iglass dimmer block needs OptionIglassDimmer. The iglass dimmer
                            // interface block handled later needs a different class.
                            case InstallationTags.option_dimmer_iglass:
                                OptionIglassDimmer optionIglassDimmer = option as OptionIglassDimmer;
                                if (optionIglassDimmer == null)
                                    option = null;
                                else
                                    SubResumeOptionIglassDimmer(subOptionParameterNav, optionIglassDimmer);
                                break;
                            // The iglass temdis block is read only into OptionIglassTemdis, which
                            // is distinct from OptionIglassTemdisInterface further down.
                            case InstallationTags.option_temdis_iglass:
                                OptionIglassTemdis optionIglassTemdis = option as OptionIglassTemdis;
                                if (optionIglassTemdis == null)
                                    option = null;
                                else
                                    SubResumeOptionIglassTemdis(subOptionParameterNav, optionIglassTemdis);
                                break;
                            // The rollerblind window work mode block requires
                            // OptionRollerblindWindowWorkMode.
                            case InstallationTags.option_rollerblind_window_workmode:
                                OptionRollerblindWindowWorkMode optionOptionRollerblindWindowWorkMode = option as OptionRollerblindWindowWorkMode;
                                if (optionOptionRollerblindWindowWorkMode == null)
                                    option = null;
                                else
                                    SubResumeOptionRollerblindWindowWorkMode(subOptionParameterNav, optionOptionRollerblindWindowWorkMode);
                                break;
                            // The type 1 digital input and function work mode has a separate
                            // only-toggle variant with its own class and reader, checked in a
                            // later branch.
                            case InstallationTags.option_digital_input_and_function_type_1workmode:
                                OptionDigitalInputAndFunctionType1WorkMode optionDigitalInputAndFunctionType1WorkMode = option as OptionDigitalInputAndFunctionType1WorkMode;
                                if (optionDigitalInputAndFunctionType1WorkMode == null)
                                    option = null;
                                else
                                    SubResumeOptionDigitalInputAndFunctionType1WorkMode(subOptionParameterNav, optionDigitalInputAndFunctionType1WorkMode);
                                break;
                            // The type 2 push-button work mode block needs
                            // OptionPushButtonType2WorkMode. Its only-toggle variant is matched by
                            // a separate tag.
                            case InstallationTags.option_push_button_type_2_workmode:
                                OptionPushButtonType2WorkMode optionPushButtonType2WorkMode = option as OptionPushButtonType2WorkMode;
                                if (optionPushButtonType2WorkMode == null)
                                    option = null;
                                else
                                    SubResumeOptionPushButtonType2WorkMode(subOptionParameterNav, optionPushButtonType2WorkMode);
                                break;
                            // The only-toggle type 1 block is accepted only for
                            // OptionDigitalInputAndFunctionType1OnlyToggleWorkMode, not for the
                            // non-toggle class above unless that class derives from it.
                            case InstallationTags.option_digital_input_and_function_type_1_only_toggle_workmode:
                                OptionDigitalInputAndFunctionType1OnlyToggleWorkMode optionDigitalInputAndFunctionType1OnlyToggleWorkMode = option as OptionDigitalInputAndFunctionType1OnlyToggleWorkMode;
                                if (optionDigitalInputAndFunctionType1OnlyToggleWorkMode == null)
                                    option = null;
                                else
                                    SubResumeOptionDigitalInputAndFunctionType1OnlyToggleWorkMode(subOptionParameterNav, optionDigitalInputAndFunctionType1OnlyToggleWorkMode);
                                break;
                            // The fast IO block needs OptionSimpleDuplineFastIO before its reader
                            // runs.
                            case InstallationTags.option_simple_dupline_fast_io:
                                OptionSimpleDuplineFastIO optionSimpleDuplineFastIO = option as OptionSimpleDuplineFastIO;
                                if (optionSimpleDuplineFastIO == null)
                                    option = null;
                                else
                                    SubResumeOptionSimpleDuplineFastIO(subOptionParameterNav, optionSimpleDuplineFastIO);
                                break;
                            // The PID connected output block is read only into an
                            // OptionConnectedOutputTypePid.
                            case InstallationTags.option_connected_output_type_pid:
                                OptionConnectedOutputTypePid optionConnectedOutputTypePid = option as OptionConnectedOutputTypePid;
                                if (optionConnectedOutputTypePid == null)
                                    option = null;
                                else
                                    SubResumeOptionConnectedOutputTypePid(subOptionParameterNav, optionConnectedOutputTypePid);
                                break;
                            // The only-toggle type 2 push-button block requires
                            // OptionPushButtonType2OnlyToggleWorkMode and uses its own reader.
                            case InstallationTags.option_push_button_type_2_only_toggle_workmode:
                                OptionPushButtonType2OnlyToggleWorkMode optionPushButtonType2OnlyToggleWorkMode = option as OptionPushButtonType2OnlyToggleWorkMode;
                                if (optionPushButtonType2OnlyToggleWorkMode == null)
                                    option = null;
                                else
                                    SubResumeOptionPushButtonType2OnlyToggleWorkMode(subOptionParameterNav, optionPushButtonType2OnlyToggleWorkMode);
                                break;
                            // The counter fx consumed mode block needs
                            // OptionSignalCounterFxConsumedMode. The analogue counter digital
                            // value block further down checks a different class.
                            case InstallationTags.option_signal_counter_fx_consumed_mode:
                                OptionSignalCounterFxConsumedMode optionSignalCounterFxConsumedMode = option as OptionSignalCounterFxConsumedMode;
                                if (optionSignalCounterFxConsumedMode == null)
                                    option = null;
                                else
                                    SubResumeOptionSignalCounterFxConsumedMode(subOptionParameterNav, optionSignalCounterFxConsumedMode);
                                break;
                            // The iglass dimmer interface block is accepted only for
                            // OptionIglassDimmerInterface.
                            case InstallationTags.option_iglass_dimmer_interface:
                                OptionIglassDimmerInterface optionIglassDimmerInterface = option as OptionIglassDimmerInterface;
                                if (optionIglassDimmerInterface == null)
                                    option = null;
                                else
                                    SubResumeOptionIglassDimmerInterface(subOptionParameterNav, optionIglassDimmerInterface);
                                break;
                            // The reset options action work mode block requires
                            // OptionResetOptionsActionWorkMode.
                            case InstallationTags.option_reset_options_action_workmode:
                                OptionResetOptionsActionWorkMode optionResetOptionsActionWorkMode = option as OptionResetOptionsActionWorkMode;
                                if (optionResetOptionsActionWorkMode == null)
                                    option = null;
                                else
                                    SubResumeOptionResetOptionsActionWorkMode(subOptionParameterNav, optionResetOptionsActionWorkMode);
                                break;
                            // The iglass temdis interface block needs OptionIglassTemdisInterface
                            // before its reader is called.
                            case InstallationTags.option_iglass_temdis_interface:
                                OptionIglassTemdisInterface optionIglassTemdisInterface = option as OptionIglassTemdisInterface;
                                if (optionIglassTemdisInterface == null)
                                    option = null;
                                else
                                    SubResumeOptionIglassTemdisInterface(subOptionParameterNav, optionIglassTemdisInterface);
                                break;
                            // The red LED PIR block is read only into an OptionPirRedLedModule.
                            case InstallationTags.option_pirumodule_redled_parameters:
                                OptionPirRedLedModule pirRedLedModule = option as OptionPirRedLedModule;
                                if (pirRedLedModule == null)
                                    option = null;
                                else
                                    SubResumeOption_Pir_RedModule(subOptionParameterNav, pirRedLedModule);
                                break;
                            // The wireless switch block passes the owner on to its reader together
                            // with the cast option. The owner is whatever the caller gave, and may
                            // be the default null.
                            case InstallationTags.option_switch_wireless:
                                OptionSwitchWireless optionSwitchWirelessModule = option as OptionSwitchWireless;
                                if (optionSwitchWirelessModule == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionSwitchWireless(subOptionParameterNav, optionSwitchWirelessModule, owner);
                                break;
                            // The mod_ tags each require the Mod...Option class of the same name.
                            // This one needs ModSHxxXWLS4Option.
                            case InstallationTags.mod_shxxxwls4_options:
                                ModSHxxXWLS4Option optionModSHxxXWLS4Option = option as ModSHxxXWLS4Option;
                                if (optionModSHxxXWLS4Option == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionModSHxxXWLS4Option(subOptionParameterNav, optionModSHxxXWLS4Option);
                                break;
                            // This block needs ModSHxxXWLS4XFTOption. It is a separate class check
                            // from the ModSHxxXWLS4Option block just above.
                            case InstallationTags.mod_shxxxwls4xft_options:
                                ModSHxxXWLS4XFTOption optionModSHxxXWLS4XFTOption = option as ModSHxxXWLS4XFTOption;
                                if (optionModSHxxXWLS4XFTOption == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionModSHxxXWLS4XFTOption(subOptionParameterNav, optionModSHxxXWLS4XFTOption);
                                break;
                            // This block needs ModSHDWEM16A230Option and is read by
                            // SubResume_OptionSHDWEM16A230Option; unlike some neighbours, that
                            // reader's name has no Mod in it.
                            case InstallationTags.mod_shdwem16a230_option:
                                ModSHDWEM16A230Option optionModSHDWEM16A230Option = option as ModSHDWEM16A230Option;
                                if (optionModSHDWEM16A230Option == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionSHDWEM16A230Option(subOptionParameterNav, optionModSHDWEM16A230Option);
                                break;
                            // This block is accepted only for ModSBP2DIW48524Option.
                            case InstallationTags.mod_sbp2diw48524_option:
                                ModSBP2DIW48524Option optionModSBP2DIW48524Option = option as ModSBP2DIW48524Option;
                                if (optionModSBP2DIW48524Option == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionSBP2DIW48524Option(subOptionParameterNav, optionModSBP2DIW48524Option);
                                break;
                            // This block needs ModSBP2WREP230Option before its reader runs.
                            case InstallationTags.mod_sbp2wrep230_option:
                                ModSBP2WREP230Option optionModSBP2WREP230Option = option as ModSBP2WREP230Option;
                                if (optionModSBP2WREP230Option == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionSBP2WREP230Option(subOptionParameterNav, optionModSBP2WREP230Option);
                                break;
                            // This block requires ModSHDWRE16AE230Option.
                            case InstallationTags.mod_shdwre16ae230_option:
                                ModSHDWRE16AE230Option optionModSHDWRE16AE230Option = option as ModSHDWRE16AE230Option;
                                if (optionModSHDWRE16AE230Option == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionSHDWRE16AE230Option(subOptionParameterNav, optionModSHDWRE16AE230Option);
                                break;
                            // This block needs ModSHDWWISENXXOption.
                            case InstallationTags.mod_shdwwisenxx_option:
                                ModSHDWWISENXXOption optionModSHDWWISENXXOption = option as ModSHDWWISENXXOption;
                                if (optionModSHDWWISENXXOption == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionSHDWWISENXXOption(subOptionParameterNav, optionModSHDWWISENXXOption);
                                break;
                            // This block is read only into a ModSHJDimmerOption. It is separate
                            // from the option_dimmer tags handled elsewhere.
                            case InstallationTags.mod_shjdimmer_option:
                                ModSHJDimmerOption modOptionSHJDimmer = option as ModSHJDimmerOption;
                                if (modOptionSHJDimmer == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionModSHJDimmerOption(subOptionParameterNav, modOptionSHJDimmer);
                                break;
                            // This block requires ModSHJEMOption.
                            case InstallationTags.mod_shjem_option:
                                ModSHJEMOption modOptionSHJEM = option as ModSHJEMOption;
                                if (modOptionSHJEM == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionModSHJEMOption(subOptionParameterNav, modOptionSHJEM);
                                break;
                            // This block needs ModSHJWINS04xxxOption.
                            case InstallationTags.mod_shjwins04xxx_option:
                                ModSHJWINS04xxxOption modOptionSHJWINS04xxx = option as ModSHJWINS04xxxOption;
                                if (modOptionSHJWINS04xxx == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionSHJWINS04xxxOption(subOptionParameterNav, modOptionSHJWINS04xxx);
                                break;
                            // This block is accepted only for ModSHJREOption.
                            case InstallationTags.mod_shjre_option:
                                ModSHJREOption modOptionSHJRE = option as ModSHJREOption;
                                if (modOptionSHJRE == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionModSHJREOption(subOptionParameterNav, modOptionSHJRE);
                                break;
                            // The white LED PIR block needs OptionPirWhiteLedModule. It is a
                            // separate check from the PIR U module block handled earlier.
                            case InstallationTags.option_pirumodule_whiteled_parameters:
                                OptionPirWhiteLedModule optionPirWhiteLedModule = option as OptionPirWhiteLedModule;
                                if (optionPirWhiteLedModule == null)
                                    option = null;
                                else
                                    SubResumeOption_Pir_WhiteModule(subOptionParameterNav, optionPirWhiteLedModule);
                                break;
                            // The wide range PIR block requires OptionPirWideRange before
                            // SubResumeOptionPirWideRange runs.
                            case InstallationTags.option_pir_wide_range_parameters:
                                OptionPirWideRange optionPirWideRangeModule = option as OptionPirWideRange;
                                if (optionPirWideRangeModule == null)
                                    option = null;
                                else
                                    SubResumeOptionPirWideRange(subOptionParameterNav, optionPirWideRangeModule);
                                break;
                            // This block needs ModSBPSMWBATOption and has its own reader.
                            case InstallationTags.mod_sbpsmwbat_option:
                                ModSBPSMWBATOption optionModuleSbpSMWBAT = option as ModSBPSMWBATOption;
                                if (optionModuleSbpSMWBAT == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionModSBPSMWBATOption(subOptionParameterNav,
                                        optionModuleSbpSMWBAT);
                                break;
                            // The rele module block is read only into an OptionReleModule.
                            case InstallationTags.option_relemodule_parameters:
                                OptionReleModule optionReleModule = option as OptionReleModule;
                                if (optionReleModule == null)
                                    option = null;
                                else
                                    SubResumeOption_ReleModule(subOptionParameterNav, optionReleModule);
                                break;
                            // The motor module block requires OptionMotorModule.
                            case InstallationTags.option_motormodule_parameters:
                                OptionMotorModule optionMotorModule = option as OptionMotorModule;
                                if (optionMotorModule == null)
                                    option = null;
                                else
                                    SubResumeOption_MotorModule(subOptionParameterNav, optionMotorModule);
                                break;
                            // For this block only the option's kind is checked, and no parameters
                            // are read from it.
                            case InstallationTags.option_smsmodule_parameters:
                                OptionSmsModule optionSmsModule = option as OptionSmsModule;
                                if (optionSmsModule == null)
                                    option = null;
                                break;
                            // The SMS receive command block needs OptionSmsCommandActionReceive,
                            // while the send block below checks OptionSmsCommandActionSend. A
                            // command option is filled only by the block matching its direction.
                            case InstallationTags.option_sms_command_receive:
                                OptionSmsCommandActionReceive optionSmsCommandActionReceive = option as OptionSmsCommandActionReceive;
                                if (optionSmsCommandActionReceive == null)
                                    option = null;
                                else
                                    SubResumeOption_SmsCommandActionReceive(subOptionParameterNav, optionSmsCommandActionReceive);
                                break;
                            // The SMS send command block is accepted only for
                            // OptionSmsCommandActionSend.
                            case InstallationTags.option_sms_command_send:
                                OptionSmsCommandActionSend optionSmsCommandActionSend = option as OptionSmsCommandActionSend;
                                if (optionSmsCommandActionSend == null)
                                    option = null;
                                else
                                    SubResumeOption_SmsCommandActionSend(subOptionParameterNav, optionSmsCommandActionSend);
                                break;
                            // The SMS signal block requires OptionSmsSignal. Unlike the SMS module
                            // block above, its reader reads parameters from the block.
                            case InstallationTags.option_smssignal_parameters:
                                OptionSmsSignal optionSmsSignal = option as OptionSmsSignal;
                                if (optionSmsSignal == null)
                                    option = null;
                                else
                                    SubResumeOption_SmsSignal(subOptionParameterNav, optionSmsSignal);
                                break;
                            // The temdis module block needs OptionTemdisModule. The LS2 variant
                            // below is matched by another tag and class.
                            case InstallationTags.option_temdismodule_parameters:
                                OptionTemdisModule optionTemdisModule = option as OptionTemdisModule;
                                if (optionTemdisModule == null)
                                {
                                    option = null;
                                }
                                else
                                {
                                    SubResumeOption_TemdisModule(subOptionParameterNav, optionTemdisModule);
                                }

                                break;
                            // The analogue module block casts to OptionAnalogueSignal, so the
                            // required class name differs from the tag name.
                            case InstallationTags.option_analoguemodule_parameters:
                                OptionAnalogueSignal optionAnalogueSignal = option as OptionAnalogueSignal;
                                if (optionAnalogueSignal == null)
                                    option = null;
                                else
                                    SubResumeOption_AnalogueModule(subOptionParameterNav, optionAnalogueSignal);
                                break;
                            // The LS2 temdis block requires OptionLs2TemdisModule before
                            // SubResumeOption_TemdisLs2Module runs.
                            case InstallationTags.option_temdis_ls2_module_parameters:
                                OptionLs2TemdisModule optionLs2TemdisModule = option as OptionLs2TemdisModule;
                                if (optionLs2TemdisModule == null)
                                {
                                    option = null;
                                }
                                else
                                {
                                    SubResumeOption_TemdisLs2Module(subOptionParameterNav, optionLs2TemdisModule);
                                }

                                break;
                            // The double spin-edit block needs OptionDoubleSingleValueOnSpinEdit.
                            // The int variant below uses a separate class and reader.
                            case InstallationTags.option_double_single_value_on_spinEdit:
                                OptionDoubleSingleValueOnSpinEdit optionDoubleSingleValueOnSpinEdit = option as OptionDoubleSingleValueOnSpinEdit;
                                if (optionDoubleSingleValueOnSpinEdit == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionDoubleSingleValueOnSpinEdit(subOptionParameterNav, optionDoubleSingleValueOnSpinEdit);
                                break;
                            // The int spin-edit block is read only into an
                            // OptionIntSingleValueOnSpinEdit.
                            case InstallationTags.option_int_single_value_on_spinEdit:
                                OptionIntSingleValueOnSpinEdit optionIntSingleValueOnSpinEdit = option as OptionIntSingleValueOnSpinEdit;
                                if (optionIntSingleValueOnSpinEdit == null)
                                    option = null;
                                else
                                    SubResumeOption_OptionIntSingleValueOnSpinEdit(subOptionParameterNav, optionIntSingleValueOnSpinEdit);
                                break;
                            // The guide light block requires OptionGuideLight.
                            case InstallationTags.option_guideligth:
                                OptionGuideLight optionGuideLight = option as OptionGuideLight;
                                if (optionGuideLight == null)
                                    option = null;
                                else
                                    SubResumeOption_GuideLigth(subOptionParameterNav, optionGuideLight);
                                break;
                            // The PIR movement block needs OptionSignalPirMovPre and uses a reader
                            // from the SubResume_ family rather than SubResumeOption_.
                            case InstallationTags.option_signal_pir_mov_pre:
                                OptionSignalPirMovPre optionPirMovPre = option as OptionSignalPirMovPre;
                                if (optionPirMovPre == null)
                                    option = null;
                                else
                                    SubResume_OptionSignalPirMovPre(subOptionParameterNav, optionPirMovPre);
                                break;
                            // The analogue output fail state block is accepted only for
                            // OptionAnalogueOutFailState.
                            case InstallationTags.option_analogue_out_fail_state:
                                OptionAnalogueOutFailState optionAnalogueOutFailState = option as OptionAnalogueOutFailState;
                                if (optionAnalogueOutFailState == null)
                                    option = null;
                                else
                                    SubResume_OptionAnalogueOutFailState(subOptionParameterNav, optionAnalogueOutFailState);
                                break;
                            // The analogue counter block needs
                            // OptionCounterFxDigitalValConsumedMode. It is separate from the
                            // signal counter fx block handled earlier.
                            case InstallationTags.option_analogue_counter_fxdigitalvalconsumedmode:
                                OptionCounterFxDigitalValConsumedMode optionAnalogueCounterFxDigiVal = option as OptionCounterFxDigitalValConsumedMode;
                                if (optionAnalogueCounterFxDigiVal == null)
                                    option = null;
                                else
                                    SubResume_OptionCounterFxDigitalValConsumedMode(subOptionParameterNav, optionAnalogueCounterFxDigiVal);
                                break;
                            // The master TCP/IP block requires OptionModbusMasterTCPIPModule and
                            // is read by SubResumeOption_TcpIpModule.
                            case InstallationTags.option_master_tcpip:
                                OptionModbusMasterTCPIPModule optionMasterTCPIP = option as OptionModbusMasterTCPIPModule;
                                if (optionMasterTCPIP == null)
                                    option = null;
                                else
                                    SubResumeOption_TcpIpModule(subOptionParameterNav, optionMasterTCPIP);
                                break;
                            // The light group switch command block needs
                            // OptionLightGroupSwitchCommandFxConsumedMode. The push variant below
                            // checks its own class.
                            case InstallationTags.option_light_group_switch_command_fx_consumedmode:
                                OptionLightGroupSwitchCommandFxConsumedMode optionLightGroupSwitchCommandFxConsumed = option as OptionLightGroupSwitchCommandFxConsumedMode;
                                if (optionLightGroupSwitchCommandFxConsumed == null)
                                    option = null;
                                else
                                    SubResume_OptionLightGroupSwitchCommandFxConsumedMode(subOptionParameterNav, optionLightGroupSwitchCommandFxConsumed);
                                break;
                            // The light group push command block is read only into an
                            // OptionLightGroupPushCommandFxConsumedMode.
                            case InstallationTags.option_light_group_push_command_fx_consumedmode:
                                OptionLightGroupPushCommandFxConsumedMode optionLightGroupPushCommandFxConsumed = option as OptionLightGroupPushCommandFxConsumedMode;
                                if (optionLightGroupPushCommandFxConsumed == null)
                                    option = null;
                                else
                                    SubResume_OptionLightGroupPushCommandFxConsumedMode(subOptionParameterNav, optionLightGroupPushCommandFxConsumed);
                                break;

                            // The DALI blocks that follow come in push and switch pairs. Each
                            // member of a pair has its own class, so a push option fed a switch
                            // block is discarded unless its class derives from the switch class.
                            case InstallationTags.option_light_dali_signal_commands_push_fx_consumedmode:
                                OptionLightDaliSignalCommandsPushFxConsumedMode optionLightDaliSignalCommandsPushFxConsumed = option as OptionLightDaliSignalCommandsPushFxConsumedMode;
                                if (optionLightDaliSignalCommandsPushFxConsumed == null)
                                    option = null;
                                else
                                    SubResume_OptionLightDaliSignalCommandsPushFxConsumedMode(subOptionParameterNav, optionLightDaliSignalCommandsPushFxConsumed);
                                break;
                            // The DALI functions block needs
                            // OptionLightDaliSignalFunctionsFxConsumedMode, and its reader name
                            // adds Commands to the block name.
                            case InstallationTags.option_light_dali_signal_functions_fx_consumedmode:
                                OptionLightDaliSignalFunctionsFxConsumedMode optionLightFunctionsPushFxConsumed = option as OptionLightDaliSignalFunctionsFxConsumedMode;
                                if (optionLightFunctionsPushFxConsumed == null)
                                    option = null;
                                else
                                    SubResume_OptionLightDaliSignalCommandsFunctionsFxConsumedMode(subOptionParameterNav, optionLightFunctionsPushFxConsumed);
                                break;

                            // The DALI switch commands block requires
                            // OptionLightDaliSignalCommandsSwitchFxConsumedMode.
                            case InstallationTags.option_light_dali_signal_commands_switch_fx_consumedmode:
                                OptionLightDaliSignalCommandsSwitchFxConsumedMode optionLightDaliSignalCommandsSwitchFxConsumed = option as OptionLightDaliSignalCommandsSwitchFxConsumedMode;
                                if (optionLightDaliSignalCommandsSwitchFxConsumed == null)
                                    option = null;
                                else
                                    SubResume_OptionLightDaliSignalCommandsSwitchFxConsumedMode(subOptionParameterNav, optionLightDaliSignalCommandsSwitchFxConsumed);
                                break;
                            // The DALI disable automations push block is accepted only for
                            // OptionLightDaliSignalDisableAutomationsPushFxConsumedMode.
                            case InstallationTags.option_light_dali_signal_disable_automations_push_fx_consumedmode:
                                OptionLightDaliSignalDisableAutomationsPushFxConsumedMode optionLightDaliSignalDisableAutomationsPushFxConsumed = option as OptionLightDaliSignalDisableAutomationsPushFxConsumedMode;
                                if (optionLightDaliSignalDisableAutomationsPushFxConsumed == null)
                                    option = null;
                                else
                                    SubResume_OptionLightDaliSignalDisableAutomationsPushFxConsumedMode(subOptionParameterNav, optionLightDaliSignalDisableAutomationsPushFxConsumed);
                                break;
                            // The DALI disable automations switch block needs
                            // OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode.
                            case InstallationTags.option_light_dali_signal_disable_automations_switch_fx_consumedmode:
                                OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode optionLightDaliSignalDisableAutomationSwitchFxConsumed = option as OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode;
                                if (optionLightDaliSignalDisableAutomationSwitchFxConsumed == null)
                                    option = null;
                                else
                                    SubResume_OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode(subOptionParameterNav, optionLightDaliSignalDisableAutomationSwitchFxConsumed);
                                break;
                            // The DALI sequence push block requires
                            // OptionLightDaliSignalSequencePushFxConsumedMode.
                            case InstallationTags.option_light_dali_signal_sequence_push_fx_consumedmode:
                                OptionLightDaliSignalSequencePushFxConsumedMode optionLightDaliSignalSequencePushFxConsumed = option as OptionLightDaliSignalSequencePushFxConsumedMode;
                                if (optionLightDaliSignalSequencePushFxConsumed == null)
                                    option = null;
                                else
                                    SubResume_OptionLightDaliSignalSequencePushFxConsumedMode(subOptionParameterNav, optionLightDaliSignalSequencePushFxConsumed);
                                break;
                            // The DALI sequence switch block is read only into an
                            // OptionLightDaliSignalSequenceSwitchFxConsumedMode.
                            case InstallationTags.option_light_dali_signal_sequence_switch_fx_consumedmode:
                                OptionLightDaliSignalSequenceSwitchFxConsumedMode optionLightDaliSignalSequenceSwitchFxConsumed = option as OptionLightDaliSignalSequenceSwitchFxConsumedMode;
                                if (optionLightDaliSignalSequenceSwitchFxConsumed == null)
                                    option = null;
                                else
                                    SubResume_OptionLightDaliSignalSequenceSwitchFxConsumedMode(subOptionParameterNav, optionLightDaliSignalSequenceSwitchFxConsumed);
                                break;
                            // The dimmer set value block needs OptionDimmerSetValueConsumedMode.
                            // The constant and light set value blocks below each check their own
                            // class.
                            case InstallationTags.option_dimmer_set_value_consumed_mode:
                                OptionDimmerSetValueConsumedMode optionDimmerSetValueConsumedMode = option as OptionDimmerSetValueConsumedMode;
                                if (optionDimmerSetValueConsumedMode == null)
                                    option = null;
                                else
                                    SubResume_OptionDimmerSetValueConsumedMode(subOptionParameterNav, optionDimmerSetValueConsumedMode);
                                break;
                            // The constant set value block requires
                            // OptionConstantSetValueConsumedMode.
                            case InstallationTags.option_constant_set_value_consumed_mode:
                                OptionConstantSetValueConsumedMode optionConstantSetValueConsumedMode = option as OptionConstantSetValueConsumedMode;
                                if (optionConstantSetValueConsumedMode == null)
                                    option = null;
                                else
                                    SubResume_OptionConstantSetValueConsumedMode(subOptionParameterNav, optionConstantSetValueConsumedMode);
                                break;
                            // The light set value block is accepted only for
                            // OptionLightSetValueConsumedMode.
                            case InstallationTags.option_light_set_value_consumed_mode:
                                OptionLightSetValueConsumedMode optionLightSetValueConsumedMode = option as OptionLightSetValueConsumedMode;
                                if (optionLightSetValueConsumedMode == null)
                                    option = null;
                                else
                                    SubResume_OptionLightSetValueConsumedMode(subOptionParameterNav, optionLightSetValueConsumedMode);
                                break;    
                            // The master RTU block needs OptionModbusMasterRTUModule and is read
                            // by SubResumeOption_RtuModule.
                            case InstallationTags.option_master_rtu:
                                OptionModbusMasterRTUModule optionMasterRTU = option as OptionModbusMasterRTUModule;
                                if (optionMasterRTU == null)
                                    option = null;
                                else
                                    SubResumeOption_RtuModule(subOptionParameterNav, optionMasterRTU);
                                break;
                            // This block needs the same option kind as the V5 RTU connections
                            // block, but it is read by a different reader.
                            case InstallationTags.option_master_rtu_connection:
                                OptionModbusV5RtuConnections optionConnection = option as OptionModbusV5RtuConnections;
                                if (optionConnection == null)
                                    option = null;
                                else
                                    SubResumeOption_EmConnections(subOptionParameterNav, optionConnection);
                                break;
                            // The push signal commands block requires
                            // OptionPushSignalCommandsFxConsumedMode. The program variant two
                            // branches below has its own class.
                            case InstallationTags.option_push_signal_commands_fx_consume_mode:
                                OptionPushSignalCommandsFxConsumedMode optionPushSignalCommandsFxConsumedMode = option as OptionPushSignalCommandsFxConsumedMode;
                                if (optionPushSignalCommandsFxConsumedMode == null)
                                    option = null;
                                else
                                    SubResume_OptionPushSignalCommandsFxConsumedMode(subOptionParameterNav, optionPushSignalCommandsFxConsumedMode);
                                break;

                            // The switch signal commands block needs
                            // OptionSwitchSignalCommandsFxConsumedMode.
                            case InstallationTags.option_switch_signal_commands_fx_consume_mode:
                                OptionSwitchSignalCommandsFxConsumedMode optionSwitchSignalCommandsFxConsumedMode = option as OptionSwitchSignalCommandsFxConsumedMode;
                                if (optionSwitchSignalCommandsFxConsumedMode == null)
                                    option = null;
                                else
                                    SubResume_OptionSwitchSignalCommandsFxConsumedMode(subOptionParameterNav, optionSwitchSignalCommandsFxConsumedMode);
                                break;
                            // The push program commands block is read only into an
                            // OptionPushSignalCommandsProgramFxConsumedMode.
                            case InstallationTags.option_push_signal_commands_program_fx_consumed_mode:
                                OptionPushSignalCommandsProgramFxConsumedMode optionPushSignalCommandsProgramFxConsumedMode = option as OptionPushSignalCommandsProgramFxConsumedMode;
                                if (optionPushSignalCommandsProgramFxConsumedMode == null)
                                    option = null;
                                else
                                    SubResume_OptionPushSignalCommandsProgramFxConsumedMode(subOptionParameterNav, optionPushSignalCommandsProgramFxConsumedMode);
                                break;

                            // The switch program commands block requires
                            // OptionSwitchSignalCommandsProgramFxConsumedMode.
                            case InstallationTags.option_switch_signal_commands_program_fx_consumed_mode:
                                OptionSwitchSignalCommandsProgramFxConsumedMode optionSwitchSignalCommandsProgramFxConsumedMode = option as OptionSwitchSignalCommandsProgramFxConsumedMode;
                                if (optionSwitchSignalCommandsProgramFxConsumedMode == null)
                                    option = null;
                                else
                                    SubResume_OptionSwitchSignalCommandsProgramFxConsumedMode(subOptionParameterNav, optionSwitchSignalCommandsProgramFxConsumedMode);
                                break;
                            // The digital trigger action block needs OptionDigitalTriggerAction
                            // before its reader runs.
                            case InstallationTags.option_digital_trigger_action:
                                OptionDigitalTriggerAction optionDigitalTriggerAction = option as OptionDigitalTriggerAction;
                                if (optionDigitalTriggerAction == null)
                                    option = null;
                                else
                                    SubResume_OptionDigitalTriggerAction(subOptionParameterNav, optionDigitalTriggerAction);
                                break;
                            // Older activity blocks are also loaded into the V2 activity option,
                            // through their own reader.
                            case InstallationTags.activity_parameters:
                                OptionCalendarActivityV2 optionCalendarActivity = option as OptionCalendarActivityV2;
                                if (optionCalendarActivity == null)
                                    option = null;
                                else
                                    SubResumeOption_CalendarActivity(subOptionParameterNav, optionCalendarActivity);
                                break;
                            // The V2 activity block checks the same class as the older activity
                            // block above but uses the V2 reader. Whichever of the two tags
                            // appears decides how the activity is read.
                            case InstallationTags.activityV2_parameters:
                                OptionCalendarActivityV2 optionCalendarActivityV2 = option as OptionCalendarActivityV2;
                                if (optionCalendarActivityV2 == null)
                                    option = null;
                                else
                                    SubResumeOption_CalendarV2Activity(subOptionParameterNav, optionCalendarActivityV2);
                                break;
                            // Because the default branch leaves option untouched, an option whose
                            // only extra block has an unlisted tag is returned as the base block
                            // built it.
                            default:
                                // An unknown block is only traced, and the option built so far is
                                // kept unchanged.
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + parameterTag.ToString() + ">.");
                                break;
                        }

                        // Stops reading once the base block has been seen and the option has been
                        // discarded, so no later block can bring it back. Before the base block
                        // the loop keeps going, and a base block that comes later can still create
                        // the option.
                        if (provv_flagBaseProperties && option == null)
                            break;
                    }
                }
                catch (Exception e)
                {
                    // Discarded here as well, so a half-filled option is never returned.
                    option = null;
                    // Only the exception message is logged; the block being read when it was
                    // thrown is not recorded.
                    _logger.Error(e.Message);
                }
            }

            // Returns null on a wrong tag, a navigator not on a node, no base block, a discarded
            // option or an exception; otherwise the option built from the base block and filled by
            // every later block.
            return option;
        }
    }
}
