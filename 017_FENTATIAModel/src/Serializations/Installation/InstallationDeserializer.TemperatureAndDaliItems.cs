/*
 * Reads option blocks of a saved installation, walked with an XPathNavigator, into function-item
 * objects: temperature preset thresholds, temperature safe functions, heating and cooling
 * regulation, system time and date, a DALI colour table, a DALI dimmer time span and DALI light
 * options. Each method takes a navigator on one options element and a target object the caller has
 * already built, and checks that the element's name maps to the expected tag. It then visits the
 * element's child elements in document order and fills matching parts of the target, mostly
 * through SubResumePropertyOption. It returns false if the name does not match, if the navigator
 * is not on a node, or if reading a child throws. The methods share only the class's _logger and
 * its tag lookup, so they can be called in any order.
 */
using System;
using System.ServiceModel.Channels;
using System.Xml.XPath;
using FENTATIA.Extensions;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationDeserializer : Deserializer<InstallationTags>
    {
        /// <summary>
        /// Fills a preset-threshold item from one options element. It returns true when the element
        /// has the threshold-options tag and every child was read without an exception. A child
        /// with an unknown tag is logged and skipped, and does not make the result false. The
        /// target is filled in place, so after a false result it can already hold values from the
        /// children read before the failure.
        /// </summary>
        private bool SubResumeFI_Valued_PreSetThreshold(XPathNavigator fiNav, FunctionItemTemperaturePresetThresholds fiResumed)
        {
            // This name check runs before anything else and returns false without touching
            // fiResumed, so a mismatched element changes nothing. It sits outside the try block,
            // so an exception thrown by the lookup goes to the caller instead of being logged.
            if (GetInstallationTag(fiNav.Name, "") != InstallationTags.function_item_temperature_zone_threshold_options) return false;

            // ret starts true. Only the catch block below, or a navigator that is not on a node,
            // sets it to false.
            bool ret = true;
            // navIt is assigned only in the node branch. The whole child walk uses this one
            // iterator.
            XPathNodeIterator navIt = null;

            // When fiNav is not a node, the else branch sets ret to false and no child is read, so
            // the result is false while fiResumed is unchanged.
            if (fiNav.IsNode)
            {
                // Passing the parent's own node type selects the children of that type. For an
                // element navigator these are the child elements, so text and comment nodes
                // between options are never visited. This call is also outside the try block.
                navIt = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    // Children are visited in document order. The catch block sits outside the
                    // loop, so the first exception ends the walk and the children after the
                    // failing one are not read.
                    while (navIt.MoveNext() && ret)
                    {
                        // The clone gives the callee a navigator of its own. The callee can move
                        // it while reading a value without shifting the iterator, which would
                        // otherwise skip or repeat a sibling.
                        var optNav = navIt.Current.Clone();
                        // The child's element name goes through the same lookup used for the
                        // parent. The InstallationTags value it returns selects the switch case.
                        var tag = GetInstallationTag(optNav.Name, "");

                        switch (tag)
                        {
                            // Each option case passes three things to SubResumePropertyOption: the
                            // cloned navigator, the tag it matched, and the one property object of
                            // fiResumed tied to that tag. If a tag appears twice in the input, the
                            // same target is handed over twice.
                            case InstallationTags.option_heat_manual: SubResumePropertyOption(optNav, InstallationTags.option_heat_manual, fiResumed.HeatManual); break;
                            case InstallationTags.option_heat_t1: SubResumePropertyOption(optNav, InstallationTags.option_heat_t1, fiResumed.HeatT1); break;
                            case InstallationTags.option_heat_t2: SubResumePropertyOption(optNav, InstallationTags.option_heat_t2, fiResumed.HeatT2); break;
                            case InstallationTags.option_heat_t3: SubResumePropertyOption(optNav, InstallationTags.option_heat_t3, fiResumed.HeatT3); break;
                            case InstallationTags.option_cool_manual: SubResumePropertyOption(optNav, InstallationTags.option_cool_manual, fiResumed.CoolManual); break;
                            case InstallationTags.option_cool_t1: SubResumePropertyOption(optNav, InstallationTags.option_cool_t1, fiResumed.CoolT1); break;
                            case InstallationTags.option_cool_t2: SubResumePropertyOption(optNav, InstallationTags.option_cool_t2, fiResumed.CoolT2); break;
                            case InstallationTags.option_cool_t3: SubResumePropertyOption(optNav, InstallationTags.option_cool_t3, fiResumed.CoolT3); break;
                            // The four limit tags, high and low for heat and for cool, follow the
                            // same route as the setpoints above. Only the destination property
                            // changes.
                            case InstallationTags.option_heat_limit_high: SubResumePropertyOption(optNav, InstallationTags.option_heat_limit_high, fiResumed.HeatLimitHigh); break;
                            case InstallationTags.option_heat_limit_low: SubResumePropertyOption(optNav, InstallationTags.option_heat_limit_low, fiResumed.HeatLimitLow); break;
                            case InstallationTags.option_cool_limit_high: SubResumePropertyOption(optNav, InstallationTags.option_cool_limit_high, fiResumed.CoolLimitHigh); break;
                            case InstallationTags.option_cool_limit_low: SubResumePropertyOption(optNav, InstallationTags.option_cool_limit_low, fiResumed.CoolLimitLow); break;
                            // The shared-setpoints option is a single tag, not split into heat and
                            // cool.
                            case InstallationTags.option_use_shared_setpoints: SubResumePropertyOption(optNav, InstallationTags.option_use_shared_setpoints, fiResumed.UseSharedSetpoints); break;
                            // The eight offset tags mirror the eight setpoint tags: heat then
                            // cool, and within each, manual then t1 to t3. Each offset goes to its
                            // own Offset property.
                            case InstallationTags.option_heat_manual_offset: SubResumePropertyOption(optNav, InstallationTags.option_heat_manual_offset, fiResumed.HeatManualOffset); break;
                            case InstallationTags.option_heat_t1_offset: SubResumePropertyOption(optNav, InstallationTags.option_heat_t1_offset, fiResumed.HeatT1Offset); break;
                            case InstallationTags.option_heat_t2_offset: SubResumePropertyOption(optNav, InstallationTags.option_heat_t2_offset, fiResumed.HeatT2Offset); break;
                            case InstallationTags.option_heat_t3_offset: SubResumePropertyOption(optNav, InstallationTags.option_heat_t3_offset, fiResumed.HeatT3Offset); break;
                            case InstallationTags.option_cool_manual_offset: SubResumePropertyOption(optNav, InstallationTags.option_cool_manual_offset, fiResumed.CoolManualOffset); break;
                            case InstallationTags.option_cool_t1_offset: SubResumePropertyOption(optNav, InstallationTags.option_cool_t1_offset, fiResumed.CoolT1Offset); break;
                            case InstallationTags.option_cool_t2_offset: SubResumePropertyOption(optNav, InstallationTags.option_cool_t2_offset, fiResumed.CoolT2Offset); break;
                            case InstallationTags.option_cool_t3_offset: SubResumePropertyOption(optNav, InstallationTags.option_cool_t3_offset, fiResumed.CoolT3Offset); break;

                            // The two linked-setpoint flags, one for cool and one for heat, go
                            // through SubResumePropertyOption. The enable flags below are
                            // converted directly instead.
                            case InstallationTags.set_values_are_linked_together_cool: SubResumePropertyOption(optNav, InstallationTags.set_values_are_linked_together_cool, fiResumed.SetValuesAreLinkedTogetherCool); break;
                            case InstallationTags.set_values_are_linked_together_heat: SubResumePropertyOption(optNav, InstallationTags.set_values_are_linked_together_heat, fiResumed.SetValuesAreLinkedTogetherHeat); break;

                            // The enable flags are plain booleans assigned from the element text.
                            // Convert.ToBoolean accepts "True" or "False" in any letter case, with
                            // surrounding whitespace ignored, so " true " gives true. Text such as
                            // "1" or "yes" throws FormatException, which reaches the catch block
                            // and makes the method return false. If a flag appears more than once,
                            // its last value stays.
                            case InstallationTags.enable_cool_off: fiResumed.EnableCoolOff = Convert.ToBoolean(optNav.Value); break;
                            case InstallationTags.enable_cool_t1: fiResumed.EnableCoolT1 = Convert.ToBoolean(optNav.Value); break;
                            case InstallationTags.enable_cool_t2: fiResumed.EnableCoolT2 = Convert.ToBoolean(optNav.Value); break;
                            case InstallationTags.enable_cool_t3: fiResumed.EnableCoolT3 = Convert.ToBoolean(optNav.Value); break;
                            case InstallationTags.enable_heat_off: fiResumed.EnableHeatOff = Convert.ToBoolean(optNav.Value); break;
                            case InstallationTags.enable_heat_t1: fiResumed.EnableHeatT1 = Convert.ToBoolean(optNav.Value); break;
                            case InstallationTags.enable_heat_t2: fiResumed.EnableHeatT2 = Convert.ToBoolean(optNav.Value); break;
                            case InstallationTags.enable_heat_t3: fiResumed.EnableHeatT3 = Convert.ToBoolean(optNav.Value); break;

                            // Unrecognised children are logged at info level with the enum name of
                            // their tag, then skipped. They leave ret true, so a file with extra
                            // elements still loads.
                            default:
                                _logger.AddInfo(string.Format("PARAMETRI SERIALIZZATI, NON GESTITI: <{0}>.", tag.ToString()), "Serializzation", "Load");
                                break;
                        }
                    };
                }
                catch (Exception ex) { _logger.Error(ex.Message); ret = false; }
            }
            else ret = false;

            // True means the element matched, was a node, and no child threw. On an exception the
            // logger gets only the exception message, not the name of the child that caused it.
            return ret;
        }

        /// <summary>
        /// Fills a safe-function item in the same way: tag check, then a walk over the child
        /// elements in document order, with unknown tags logged. The result is false on a tag
        /// mismatch, on a navigator that is not a node, or on the first exception, and the children
        /// before the failure stay applied.
        /// </summary>
        private bool SubResumeFI_Valued_TempSafe(XPathNavigator fiNav, FunctionItemTemperatureSafeFunction fiResumed)
        {
            // A name that maps to any other tag returns false at once and leaves fiResumed
            // untouched. This lookup is outside the try block.
            if (GetInstallationTag(fiNav.Name, "") != InstallationTags.function_item_temperature_safe_function_options) return false;

            bool ret = true;
            XPathNodeIterator navIt = null;

            if (fiNav.IsNode)
            {
                // Selects children of the parent's own node type, so for an element these are its
                // child elements.
                navIt = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    // The first exception leaves the loop through the catch block, so later
                    // children are not read.
                    while (navIt.MoveNext() && ret)
                    {
                        // The clone keeps the iterator's position independent of how the callee
                        // moves its navigator.
                        var optNav = navIt.Current.Clone();
                        var tag = GetInstallationTag(optNav.Name, "");

                        switch (tag)
                        {
                            // These two mode-enable flags go through SubResumePropertyOption. The
                            // Enable flags in the preset-threshold reader are parsed with
                            // Convert.ToBoolean instead.
                            case InstallationTags.is_heatingmode_enabled: SubResumePropertyOption(optNav, InstallationTags.is_heatingmode_enabled, fiResumed.IsHeatingModeEnabled); break;
                            case InstallationTags.is_coolingmode_enabled: SubResumePropertyOption(optNav, InstallationTags.is_coolingmode_enabled, fiResumed.IsCoolingModeEnabled); break;

                            // The heat safe-mode, on-time and off-time options come first, then
                            // the same three for cool. Each tag maps to exactly one property.
                            case InstallationTags.option_heat_safe_mode: SubResumePropertyOption(optNav, InstallationTags.option_heat_safe_mode, fiResumed.HeatSafeMode); break;
                            case InstallationTags.option_heat_time_on: SubResumePropertyOption(optNav, InstallationTags.option_heat_time_on, fiResumed.HeatTimeOn); break;
                            case InstallationTags.option_heat_time_off: SubResumePropertyOption(optNav, InstallationTags.option_heat_time_off, fiResumed.HeatTimeOff); break;
                            case InstallationTags.option_cool_safe_mode: SubResumePropertyOption(optNav, InstallationTags.option_cool_safe_mode, fiResumed.CoolSafeMode); break;
                            case InstallationTags.option_cool_time_on: SubResumePropertyOption(optNav, InstallationTags.option_cool_time_on, fiResumed.CoolTimeOn); break;
                            case InstallationTags.option_cool_time_off: SubResumePropertyOption(optNav, InstallationTags.option_cool_time_off, fiResumed.CoolTimeOff); break;

                            // Unknown children are logged and skipped, and the result stays true.
                            default:
                                _logger.AddInfo(string.Format("PARAMETRI SERIALIZZATI, NON GESTITI: <{0}>.", tag.ToString()), "Serializzation", "Load");
                                break;
                        }
                    };
                }
                catch (Exception ex) { _logger.Error(ex.Message); ret = false; }
            }
            else ret = false;

            // False here means a mismatch, a navigator that is not a node, or an exception logged
            // during the walk.
            return ret;
        }

        /// <summary>
        /// Fills a cooling-regulation item from six tags: range minimum, range maximum and
        /// setpoint, then the energy-save versions of the same three. The heating reader below
        /// handles these same six tags and adds four more.
        /// </summary>
        private bool SubResumeFI_TemperatureRegulationCoolingOption(XPathNavigator fiNav, FunctionItemTemperatureRegulationCoolingOption fiResumed)
        {
            // Only an element with the cooling-option tag is accepted. The heating reader uses a
            // different tag, so the same element is never accepted by both.
            if (GetInstallationTag(fiNav.Name, "") != InstallationTags.function_item_temperature_regulation_cooling_option) return false;

            bool ret = true;
            XPathNodeIterator navIt = null;

            if (fiNav.IsNode)
            {
                // Selects the child elements when fiNav is on an element.
                navIt = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (navIt.MoveNext() && ret)
                    {
                        // The clone keeps the iterator's position independent of the callee.
                        var optNav = navIt.Current.Clone();
                        var tag = GetInstallationTag(optNav.Name, "");

                        switch (tag)
                        {
                            // The normal range and setpoint go to the three plain Temperature
                            // properties.
                            case InstallationTags.temperature_range_min: SubResumePropertyOption(optNav, InstallationTags.temperature_range_min, fiResumed.TemperatureRangeMin); break;
                            case InstallationTags.temperature_range_max: SubResumePropertyOption(optNav, InstallationTags.temperature_range_max, fiResumed.TemperatureRangeMax); break;
                            case InstallationTags.temperature_setpoint: SubResumePropertyOption(optNav, InstallationTags.temperature_setpoint, fiResumed.TemperatureSetpoint); break;

                            // The energy-save tags go to their own properties, separate from the
                            // normal range above.
                            case InstallationTags.energy_save_temperature_range_min: SubResumePropertyOption(optNav, InstallationTags.energy_save_temperature_range_min, fiResumed.EnergySaveTemperatureRangeMin); break;
                            case InstallationTags.energy_save_temperature_range_max: SubResumePropertyOption(optNav, InstallationTags.energy_save_temperature_range_max, fiResumed.EnergySaveTemperatureRangeMax); break;
                            case InstallationTags.energy_save_temperature_setpoint: SubResumePropertyOption(optNav, InstallationTags.energy_save_temperature_setpoint, fiResumed.EnergySaveTemperatureSetpoint); break;

                            // Unknown children are logged and skipped, and the result stays true.
                            default:
                                _logger.AddInfo(string.Format("PARAMETRI SERIALIZZATI, NON GESTITI: <{0}>.", tag.ToString()), "Serializzation", "Load");
                                break;
                        }
                    };
                }
                catch (Exception ex) { _logger.Error(ex.Message); ret = false; }
            }
            else ret = false;

            // True only when the tag matched and no child threw.
            return ret;
        }

        /// <summary>
        /// Fills a heating-regulation item. It uses the same six range and setpoint tags as the
        /// cooling reader, plus antifreeze temperature, output percentage on sensor failure, and
        /// two flags. The walk, the logging and the result rules match the other readers.
        /// </summary>
        private bool SubResumeFI_TemperatureRegulationHeatingOption(XPathNavigator fiNav, FunctionItemTemperatureRegulationHeatingOption fiResumed)
        {
            // A mismatched element returns false before fiResumed is touched.
            if (GetInstallationTag(fiNav.Name, "") != InstallationTags.function_item_temperature_regulation_heating_option) return false;

            bool ret = true;
            XPathNodeIterator navIt = null;

            if (fiNav.IsNode)
            {
                navIt = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (navIt.MoveNext() && ret)
                    {
                        // The clone keeps the iterator's position independent of the callee.
                        var optNav = navIt.Current.Clone();
                        var tag = GetInstallationTag(optNav.Name, "");

                        switch (tag)
                        {
                            // These six cases mirror the cooling reader, but the values land in
                            // the heating item's properties.
                            case InstallationTags.temperature_range_min: SubResumePropertyOption(optNav, InstallationTags.temperature_range_min, fiResumed.TemperatureRangeMin); break;
                            case InstallationTags.temperature_range_max: SubResumePropertyOption(optNav, InstallationTags.temperature_range_max, fiResumed.TemperatureRangeMax); break;
                            case InstallationTags.temperature_setpoint: SubResumePropertyOption(optNav, InstallationTags.temperature_setpoint, fiResumed.TemperatureSetpoint); break;

                            case InstallationTags.energy_save_temperature_range_min: SubResumePropertyOption(optNav, InstallationTags.energy_save_temperature_range_min, fiResumed.EnergySaveTemperatureRangeMin); break;
                            case InstallationTags.energy_save_temperature_range_max: SubResumePropertyOption(optNav, InstallationTags.energy_save_temperature_range_max, fiResumed.EnergySaveTemperatureRangeMax); break;
                            case InstallationTags.energy_save_temperature_setpoint: SubResumePropertyOption(optNav, InstallationTags.energy_save_temperature_setpoint, fiResumed.EnergySaveTemperatureSetpoint); break;

                            // These two tags exist only in the heating reader. The cooling reader
                            // would log them as unhandled.
                            case InstallationTags.antifreeze_temperature: SubResumePropertyOption(optNav, InstallationTags.antifreeze_temperature, fiResumed.AntifreezeTemperature); break;
                            case InstallationTags.heat_output_percentage_on_sensor_fail: SubResumePropertyOption(optNav, InstallationTags.heat_output_percentage_on_sensor_fail, fiResumed.HeatOutputPercentageOnSensorFail); break;

                            // The tag is_antifreeze_enabled fills IsAntifreeze, and is_heat_safely
                            // fills IsHeatSafety. Tag names and property names differ here, so
                            // searching by one name will not find the other.
                            case InstallationTags.is_antifreeze_enabled: SubResumePropertyOption(optNav, InstallationTags.is_antifreeze_enabled, fiResumed.IsAntifreeze); break;
                            case InstallationTags.is_heat_safely: SubResumePropertyOption(optNav, InstallationTags.is_heat_safely, fiResumed.IsHeatSafety); break;

                            // Unknown children are logged and skipped, and the result stays true.
                            default:
                                _logger.AddInfo(string.Format("PARAMETRI SERIALIZZATI, NON GESTITI: <{0}>.", tag.ToString()), "Serializzation", "Load");
                                break;
                        }
                    };
                }
                catch (Exception ex) { _logger.Error(ex.Message); ret = false; }
            }
            else ret = false;

            // True only when the tag matched, fiNav was a node and no child threw.
            return ret;
        }

        /// <summary>
        /// Fills a system-options item from just two tags, time and date. The reading pattern is
        /// the same, so any other child is logged and skipped.
        /// </summary>
        private bool SubResumeFI_SystemFunctionOptions(XPathNavigator fiNav, FunctionItemSystemFunctionOptions fiResumed)
        {
            // The tag check is outside the try block, and a mismatch returns false.
            if (GetInstallationTag(fiNav.Name, "") != InstallationTags.function_item_system_function_options) return false;

            bool ret = true;
            XPathNodeIterator navIt = null;

            if (fiNav.IsNode)
            {
                navIt = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (navIt.MoveNext() && ret)
                    {
                        // The clone keeps the iterator's position independent of the callee.
                        var optNav = navIt.Current.Clone();
                        var tag = GetInstallationTag(optNav.Name, "");

                        switch (tag)
                        {
                            // Time and date are read independently, so an element with only one of
                            // them still returns true and leaves the other property as it was.
                            case InstallationTags.system_time: SubResumePropertyOption(optNav, InstallationTags.system_time, fiResumed.SystemTime); break;
                            case InstallationTags.system_date: SubResumePropertyOption(optNav, InstallationTags.system_date, fiResumed.SystemDate); break;

                            // Unknown children are logged and skipped, and the result stays true.
                            default:
                                _logger.AddInfo(string.Format("PARAMETRI SERIALIZZATI, NON GESTITI: <{0}>.", tag.ToString()), "Serializzation", "Load");
                                break;
                        }
                    };
                }
                catch (Exception ex) { _logger.Error(ex.Message); ret = false; }
            }
            else ret = false;

            // False means a mismatch, a navigator that is not a node, or a logged exception.
            return ret;
        }

        /// <summary>
        /// Fills a DALI colour-table item from up to eight time tags and eight colour tags,
        /// numbered 1 to 8. The number in each tag selects the property with the same number. Times
        /// and colours are read independently, so a slot can receive a time without a colour.
        /// </summary>
        private bool SubResumeFI_LightDaliColorTableOptions(XPathNavigator fiNav, FunctionItemLightDaliColorTableOptions fiResumed)
        {
            // A mismatched element returns false before fiResumed is touched.
            if (GetInstallationTag(fiNav.Name, "") != InstallationTags.function_item_light_dali_color_table_options) return false;

            bool ret = true;
            XPathNodeIterator navIt = null;

            if (fiNav.IsNode)
            {
                navIt = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (navIt.MoveNext() && ret)
                    {
                        // The clone keeps the iterator's position independent of the callee.
                        var optNav = navIt.Current.Clone();
                        var tag = GetInstallationTag(optNav.Name, "");

                        switch (tag)
                        {
                            // Time tags 1 to 8 go to RtcTime1 to RtcTime8 in that order. For
                            // example, rtc_time_3 fills RtcTime3.
                            case InstallationTags.rtc_time_1: SubResumePropertyOption(optNav, InstallationTags.rtc_time_1, fiResumed.RtcTime1); break;
                            case InstallationTags.rtc_time_2: SubResumePropertyOption(optNav, InstallationTags.rtc_time_2, fiResumed.RtcTime2); break;
                            case InstallationTags.rtc_time_3: SubResumePropertyOption(optNav, InstallationTags.rtc_time_3, fiResumed.RtcTime3); break;
                            case InstallationTags.rtc_time_4: SubResumePropertyOption(optNav, InstallationTags.rtc_time_4, fiResumed.RtcTime4); break;
                            case InstallationTags.rtc_time_5: SubResumePropertyOption(optNav, InstallationTags.rtc_time_5, fiResumed.RtcTime5); break;
                            case InstallationTags.rtc_time_6: SubResumePropertyOption(optNav, InstallationTags.rtc_time_6, fiResumed.RtcTime6); break;
                            case InstallationTags.rtc_time_7: SubResumePropertyOption(optNav, InstallationTags.rtc_time_7, fiResumed.RtcTime7); break;
                            case InstallationTags.rtc_time_8: SubResumePropertyOption(optNav, InstallationTags.rtc_time_8, fiResumed.RtcTime8); break;

                            // Colour tags 1 to 8 go to RtcColor1 to RtcColor8 in the same way.
                            // Input order does not matter, because each tag names its slot.
                            case InstallationTags.rtc_color_1: SubResumePropertyOption(optNav, InstallationTags.rtc_color_1, fiResumed.RtcColor1); break;
                            case InstallationTags.rtc_color_2: SubResumePropertyOption(optNav, InstallationTags.rtc_color_2, fiResumed.RtcColor2); break;
                            case InstallationTags.rtc_color_3: SubResumePropertyOption(optNav, InstallationTags.rtc_color_3, fiResumed.RtcColor3); break;
                            case InstallationTags.rtc_color_4: SubResumePropertyOption(optNav, InstallationTags.rtc_color_4, fiResumed.RtcColor4); break;
                            case InstallationTags.rtc_color_5: SubResumePropertyOption(optNav, InstallationTags.rtc_color_5, fiResumed.RtcColor5); break;
                            case InstallationTags.rtc_color_6: SubResumePropertyOption(optNav, InstallationTags.rtc_color_6, fiResumed.RtcColor6); break;
                            case InstallationTags.rtc_color_7: SubResumePropertyOption(optNav, InstallationTags.rtc_color_7, fiResumed.RtcColor7); break;
                            case InstallationTags.rtc_color_8: SubResumePropertyOption(optNav, InstallationTags.rtc_color_8, fiResumed.RtcColor8); break;

                            // Unknown children, including slot numbers beyond the eight listed,
                            // are logged and skipped.
                            default:
                                _logger.AddInfo(string.Format("PARAMETRI SERIALIZZATI, NON GESTITI: <{0}>.", tag.ToString()), "Serializzation", "Load");
                                break;
                        }
                    };
                }
                catch (Exception ex) { _logger.Error(ex.Message); ret = false; }
            }
            else ret = false;

            // True only when the tag matched and no child threw.
            return ret;
        }

        /// <summary>
        /// Fills a DALI dimmer time-span item. It reads two sets of four values, an A set and a B
        /// set, plus a single delay. The A set goes to the Night properties and the B set to the
        /// Day properties.
        /// </summary>
        private bool SubResumeFI_TimeSpanForDimmerDali(XPathNavigator fiNav, FunctionItemValuedTimeSpanForDimmerDali fiResumed)
        {
            // A mismatched element returns false before fiResumed is touched.
            if (GetInstallationTag(fiNav.Name, "") != InstallationTags.function_item_valued_time_span_for_dimmer_dali) return false;

            bool ret = true;
            XPathNodeIterator navIt = null;

            if (fiNav.IsNode)
            {
                navIt = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (navIt.MoveNext() && ret)
                    {
                        // The clone keeps the iterator's position independent of the callee.
                        var optNav = navIt.Current.Clone();
                        var tag = GetInstallationTag(optNav.Name, "");

                        switch (tag)
                        {
                            // The case labels carry an _a or _b suffix, but the tag passed on is
                            // the shared one without a suffix: enable_automation_signal_checkes,
                            // level_set, color_set or option. Only the destination property
                            // separates night from day. For example, level_set_a fills
                            // LevelSetANight with the tag level_set.
                            case InstallationTags.enable_automation_signal_checkes_a: SubResumePropertyOption(optNav, InstallationTags.enable_automation_signal_checkes, fiResumed.EnableAutomationSignalCheckEsANight); break;
                            case InstallationTags.level_set_a: SubResumePropertyOption(optNav, InstallationTags.level_set, fiResumed.LevelSetANight); break;
                            case InstallationTags.color_set_a: SubResumePropertyOption(optNav, InstallationTags.color_set, fiResumed.ColorSetANight); break;
                            case InstallationTags.option_a: SubResumePropertyOption(optNav, InstallationTags.option, fiResumed.OptionANight); break;

                            // The B set repeats the same four shared tags, but its values go to
                            // the Day properties.
                            case InstallationTags.enable_automation_signal_checkes_b: SubResumePropertyOption(optNav, InstallationTags.enable_automation_signal_checkes, fiResumed.EnableAutomationSignalCheckEsBDay); break;
                            case InstallationTags.level_set_b: SubResumePropertyOption(optNav, InstallationTags.level_set, fiResumed.LevelSetBDay); break;
                            case InstallationTags.color_set_b: SubResumePropertyOption(optNav, InstallationTags.color_set, fiResumed.ColorSetBDay); break;
                            case InstallationTags.option_b: SubResumePropertyOption(optNav, InstallationTags.option, fiResumed.OptionBDay); break;

                            // delay_time_span is the only tag here with no A and B versions, and
                            // it passes its own tag unchanged.
                            case InstallationTags.delay_time_span: SubResumePropertyOption(optNav, InstallationTags.delay_time_span, fiResumed.DelayTimeSpan); break;

                            // Unknown children are logged and skipped, and the result stays true.
                            default:
                                _logger.AddInfo(string.Format("PARAMETRI SERIALIZZATI, NON GESTITI: <{0}>.", tag.ToString()), "Serializzation", "Load");
                                break;
                        }
                    };
                }
                catch (Exception ex) { _logger.Error(ex.Message); ret = false; }
            }
            else ret = false;

            // False means a mismatch, a navigator that is not a node, or a logged exception.
            return ret;
        }

        /// <summary>
        /// Fills a DALI light-options item from 17 tags: two enable flags, then five scenes with a
        /// level, a colour and an option each. The walk, the logging and the result rules match the
        /// other readers.
        /// </summary>
        private bool SubResumeFI_LightDaliOptions(XPathNavigator fiNav, FunctionItemLightDaliOptions fiResumed)
        {
            // A mismatched element returns false before fiResumed is touched.
            if (GetInstallationTag(fiNav.Name, "") != InstallationTags.function_item_light_dali_options) return false;

            bool ret = true;
            XPathNodeIterator navIt = null;

            if (fiNav.IsNode)
            {
                navIt = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (navIt.MoveNext() && ret)
                    {
                        // The clone keeps the iterator's position independent of the callee.
                        var optNav = navIt.Current.Clone();
                        var tag = GetInstallationTag(optNav.Name, "");

                        switch (tag)
                        {
                            // The colour-temperature and lux enable flags go through
                            // SubResumePropertyOption, not Convert.ToBoolean.
                            case InstallationTags.enable_color_temperature_control: SubResumePropertyOption(optNav, InstallationTags.enable_color_temperature_control, fiResumed.EnableColorTemperatureControl); break;
                            case InstallationTags.enable_lux_control: SubResumePropertyOption(optNav, InstallationTags.enable_lux_control, fiResumed.EnableLuxControl); break;

                            // Scene tags are grouped by scene number. Scene n's level, colour and
                            // option go to Scene{n}LevelSet, Scene{n}ColorSet and Scene{n}Option.
                            // For example, scene_4_option fills Scene4Option.
                            case InstallationTags.scene_1_level_set: SubResumePropertyOption(optNav, InstallationTags.scene_1_level_set, fiResumed.Scene1LevelSet); break;
                            case InstallationTags.scene_1_color_set: SubResumePropertyOption(optNav, InstallationTags.scene_1_color_set, fiResumed.Scene1ColorSet); break;
                            case InstallationTags.scene_1_option: SubResumePropertyOption(optNav, InstallationTags.scene_1_option, fiResumed.Scene1Option); break;

                            case InstallationTags.scene_2_level_set: SubResumePropertyOption(optNav, InstallationTags.scene_2_level_set, fiResumed.Scene2LevelSet); break;
                            case InstallationTags.scene_2_color_set: SubResumePropertyOption(optNav, InstallationTags.scene_2_color_set, fiResumed.Scene2ColorSet); break;
                            case InstallationTags.scene_2_option: SubResumePropertyOption(optNav, InstallationTags.scene_2_option, fiResumed.Scene2Option); break;

                            case InstallationTags.scene_3_level_set: SubResumePropertyOption(optNav, InstallationTags.scene_3_level_set, fiResumed.Scene3LevelSet); break;
                            case InstallationTags.scene_3_color_set: SubResumePropertyOption(optNav, InstallationTags.scene_3_color_set, fiResumed.Scene3ColorSet); break;
                            case InstallationTags.scene_3_option: SubResumePropertyOption(optNav, InstallationTags.scene_3_option, fiResumed.Scene3Option); break;

                            case InstallationTags.scene_4_level_set: SubResumePropertyOption(optNav, InstallationTags.scene_4_level_set, fiResumed.Scene4LevelSet); break;
                            case InstallationTags.scene_4_color_set: SubResumePropertyOption(optNav, InstallationTags.scene_4_color_set, fiResumed.Scene4ColorSet); break;
                            case InstallationTags.scene_4_option: SubResumePropertyOption(optNav, InstallationTags.scene_4_option, fiResumed.Scene4Option); break;

                            case InstallationTags.scene_5_level_set: SubResumePropertyOption(optNav, InstallationTags.scene_5_level_set, fiResumed.Scene5LevelSet); break;
                            case InstallationTags.scene_5_color_set: SubResumePropertyOption(optNav, InstallationTags.scene_5_color_set, fiResumed.Scene5ColorSet); break;
                            case InstallationTags.scene_5_option: SubResumePropertyOption(optNav, InstallationTags.scene_5_option, fiResumed.Scene5Option); break;

                            // Unknown children, including any scene number above five, are logged
                            // and skipped.
                            default:
                                _logger.AddInfo(string.Format("PARAMETRI SERIALIZZATI, NON GESTITI: <{0}>.", tag.ToString()), "Serializzation", "Load");
                                break;
                        }
                    };
                }
                catch (Exception ex) { _logger.Error(ex.Message); ret = false; }
            }
            else ret = false;

            // True only when the tag matched, fiNav was a node and every child was read without an
            // exception.
            return ret;
        }
    }
}
