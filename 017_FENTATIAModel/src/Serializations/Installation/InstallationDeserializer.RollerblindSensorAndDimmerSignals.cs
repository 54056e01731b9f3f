/*
 * Reads the signal-parameter sections of a saved installation from XML into function-item objects.
 * Each private method first checks that the navigator sits on its own element and then walks that
 * element's child elements. Each recognised tag goes to a property of the target object, mostly
 * through SubResumePropertyOption, and tags the method doesn't handle are logged. The bool readers
 * fill an object the caller already holds; they return false when the element is of another kind
 * or when a child throws. The two action readers instead build and return a new action, or null.
 * Sequence-dimmer actions are appended to their parent, while DALI actions are only merged into
 * existing actions with the same Order, so those parent actions must already exist.
 */
using FENTATIA.Extensions;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Options;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.DataAccess;
using System.Xml.XPath;

namespace FENTATIA.Model.Serializations.Installation
    {
    /// <summary>
    /// Classe che deserializza un UWP.Model.Core
    /// </summary>
    public partial class InstallationDeserializer : Deserializer<InstallationTags>
        {
        #region Private
        // sottofunzione comune a varie parti
        private bool SubResumeFI_Signal_RollerblindCompatibilityLuxOptions(XPathNavigator fiSsNav, FunctionItemRollerblindCompatibilityLuxOptions fisRollerCoo)
            {
            // The name check comes first, so passing any other element returns false at once and
            // leaves fisRollerCoo untouched; the false result alone tells the caller this was not
            // a lux-options section.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_rollerblind_compatibility_lux_options)
                {
                return false;
                }

            // Inside the try, only the catch sets ret to false, so an element with no children, or
            // with only unknown children, still counts as read.
            bool ret = true;
            XPathNodeIterator it = null;
            if (fiSsNav.IsNode)
                {
                // Passing the parent's own node type selects only children of that type; for an
                // element this means child elements, so text, whitespace and comments between them
                // are skipped.
                it = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                    {
                    // Children are applied in document order; if a tag appears twice, the later
                    // occurrence is handed to SubResumePropertyOption after the earlier one.
                    while (it.MoveNext() && ret)
                        {
                        // Current is cloned so each handler works on its own navigator, and
                        // anything it moves cannot shift the iterator's position.
                        XPathNavigator node = it.Current.Clone();
                        switch (GetInstallationTag(node.Name))
                            {
                            case InstallationTags.cloud_filter:
                                // Each recognised tag is handed to SubResumePropertyOption
                                // together with the option object fisRollerCoo already holds, so
                                // those options must exist before this method runs.
                                SubResumePropertyOption(node, InstallationTags.cloud_filter, fisRollerCoo.CloudFilter);
                                break;

                            case InstallationTags.lux_level_up:
                                SubResumePropertyOption(node, InstallationTags.lux_level_up, fisRollerCoo.LuxLevelUp);
                                break;

                            case InstallationTags.lux_level_down:
                                SubResumePropertyOption(node, InstallationTags.lux_level_down, fisRollerCoo.LuxLevelDown);
                                break;

                            default:
                                // Unknown tags are logged at info level and skipped instead of
                                // failing the read, so a file with extra elements still loads; the
                                // tag is resolved a second time only to build the message.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(node.Name).ToString() + ">.", "Serializzation", "Load");
                                break;
                            }
                        }
                    }
                catch (Exception exc)
                    {
                    // Any exception from a handler ends the loop here. Only its message is logged
                    // and the method returns false, while options filled from earlier children
                    // keep their new values.
                    _logger.Error(exc.Message);
                    ret = false;
                    }
                }
            else
                {
                // A navigator that is not on a node gives false without touching the target
                // object.
                ret = false;
                }

            return ret;
            }

        // sottofunzione comune a varie parti
        private bool SubResumeFI_Signal_RolleControlledOutOptions(XPathNavigator fiSsNav, FunctionItemRollerblindControlledOutOptions fisRollerCoo)
            {
            // Same guard as the lux reader: another element name means false and no change to
            // fisRollerCoo.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_rollerblind_controlled_out_options)
                {
                return false;
                }

            bool ret = true;
            XPathNodeIterator it = null;
            if (fiSsNav.IsNode)
                {
                // Only child elements are visited, in document order, each matched to one
                // travel-time or reverse-time option.
                it = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                    {
                    while (it.MoveNext() && ret)
                        {
                        XPathNavigator node = it.Current.Clone();
                        switch (GetInstallationTag(node.Name))
                            {
                            // Reverse time is a single option; the up and down travel times below
                            // are each split into a seconds option and a minutes option.
                            case InstallationTags.reverse_time:
                                SubResumePropertyOption(node, InstallationTags.reverse_time, fisRollerCoo.ReverseTime);
                                break;

                            case InstallationTags.up_time_seconds:
                                SubResumePropertyOption(node, InstallationTags.up_time_seconds, fisRollerCoo.UpTimeSeconds);
                                break;

                            // Each child fills only its own option, so a file that has
                            // up_time_seconds but no up_time_minutes leaves the minutes option
                            // with whatever value it held before.
                            case InstallationTags.up_time_minutes:
                                SubResumePropertyOption(node, InstallationTags.up_time_minutes, fisRollerCoo.UpTimeMinutes);
                                break;

                            case InstallationTags.down_time_seconds:
                                SubResumePropertyOption(node, InstallationTags.down_time_seconds, fisRollerCoo.DownTimeSeconds);
                                break;

                            case InstallationTags.down_time_minutes:
                                SubResumePropertyOption(node, InstallationTags.down_time_minutes, fisRollerCoo.DownTimeMinutes);
                                break;

                            default:
                                // Unrecognised tags are logged and skipped, and the loop goes on
                                // with the next child.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(node.Name).ToString() + ">.", "Serializzation", "Load");
                                break;
                            }
                        }
                    }
                catch (Exception exc)
                    {
                    // A throw while reading any of the five options stops the remaining ones from
                    // being read; options already read stay set and the result is false.
                    _logger.Error(exc.Message);
                    ret = false;
                    }
                }
            else
                {
                ret = false;
                }

            return ret;
            }

        // sottofunzione comune a varie parti
        private bool SubResumeFI_Signal_RollerWindSpeed(XPathNavigator fiSsNav, FunctionItemSignalRollerblindWindSpeed fisRollerWS)
            {
            // Returns false at once for any element other than the wind-speed parameters, leaving
            // fisRollerWS unchanged.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_rollerwindspeed_parameters)
                {
                return false;
                }

            bool ret = true;
            XPathNodeIterator it = null;
            if (fiSsNav.IsNode)
                {
                // Only child elements are selected, so every case below is matched on an element
                // name.
                it = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                    {
                    while (it.MoveNext() && ret)
                        {
                        XPathNavigator node = it.Current.Clone();
                        switch (GetInstallationTag(node.Name))
                            {
                            // High-speed settings: a delay option and a level-threshold option on
                            // fisRollerWS.
                            case InstallationTags.option_high_speed_delay:
                                SubResumePropertyOption(node, InstallationTags.option_high_speed_delay, fisRollerWS.HighSpeedDelay);
                                break;

                            case InstallationTags.option_high_speed_level_threshold:
                                SubResumePropertyOption(node, InstallationTags.option_high_speed_level_threshold, fisRollerWS.HighSpeedLevelThreshold);
                                break;

                            // Low-speed off and on events, then the low-speed delay and threshold,
                            // each to its own option on fisRollerWS.
                            case InstallationTags.option_event_low_speed_off:
                                SubResumePropertyOption(node, InstallationTags.option_event_low_speed_off, fisRollerWS.EventLowSpeedOff);
                                break;

                            case InstallationTags.option_event_low_speed_on:
                                SubResumePropertyOption(node, InstallationTags.option_event_low_speed_on, fisRollerWS.EventLowSpeedOn);
                                break;

                            case InstallationTags.option_low_speed_delay:
                                SubResumePropertyOption(node, InstallationTags.option_low_speed_delay, fisRollerWS.LowSpeedDelay);
                                break;

                            case InstallationTags.option_low_speed_level_threshold:
                                SubResumePropertyOption(node, InstallationTags.option_low_speed_level_threshold, fisRollerWS.LowSpeedLevelThreshold);
                                break;
                            // The two low-speed tilt event tags are recognised but dropped:
                            // nothing is set on fisRollerWS and, unlike unknown tags, nothing is
                            // logged.
                            case InstallationTags.option_event_low_speed_tilt_on:
                                break;
                            case InstallationTags.option_event_low_speed_tilt_off:
                                break;
                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(node.Name).ToString() + ">.", "Serializzation", "Load");
                                break;
                            }
                        }
                    }
                catch (Exception exc)
                    {
                    // On a throw, the message is logged, reading stops and false is returned;
                    // earlier options keep what they were given.
                    _logger.Error(exc.Message);
                    ret = false;
                    }
                }
            else
                {
                ret = false;
                }

            return ret;
            }

        // sottofunzione comune a varie parti
        private bool SubResumeFI_Signal_RollerControlledOutput(XPathNavigator fiSsNav, FunctionItemSignalRollerblindControlledOutput fisRollerCOut)
            {
            // Guard: any element other than the controlled-output parameters returns false with
            // fisRollerCOut untouched.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_rollercontrolledoutput_parameters)
                {
                return false;
                }

            bool ret = true;
            XPathNodeIterator it = null;
            if (fiSsNav.IsNode)
                {
                // Children are the individual option elements; each maps one to one onto a
                // property of fisRollerCOut.
                it = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                    {
                    while (it.MoveNext() && ret)
                        {
                        XPathNavigator node = it.Current.Clone();
                        switch (GetInstallationTag(node.Name))
                            {
                            // Seven tags are handled, six flags and one serial time, all passed
                            // through SubResumePropertyOption with the option object already held
                            // by fisRollerCOut.
                            case InstallationTags.option_issequence:
                                SubResumePropertyOption(node, InstallationTags.option_issequence, fisRollerCOut.IsSequence);
                                break;
                            case InstallationTags.option_isfullupdownenabled:
                                SubResumePropertyOption(node, InstallationTags.option_isfullupdownenabled, fisRollerCOut.IsFullUpDownEnabled);
                                break;
                            case InstallationTags.option_isfullupdownresetenabled:
                                SubResumePropertyOption(node, InstallationTags.option_isfullupdownresetenabled, fisRollerCOut.IsFullUpDownResetEnabled);
                                break;
                            case InstallationTags.option_issafeconditionsettoup:
                                SubResumePropertyOption(node, InstallationTags.option_issafeconditionsettoup, fisRollerCOut.IsSafeConditionSetToUP);
                                break;
                            case InstallationTags.option_istiltenable:
                                SubResumePropertyOption(node, InstallationTags.option_istiltenable, fisRollerCOut.IsTiltEnable);
                                break;
                            case InstallationTags.option_isfulltiltenable:
                                SubResumePropertyOption(node, InstallationTags.option_isfulltiltenable, fisRollerCOut.IsFullTiltEnable);
                                break;
                            // The serial time is read like the flags; how its text is interpreted
                            // is left to SubResumePropertyOption and the option it receives.
                            case InstallationTags.option_serialtime:
                                SubResumePropertyOption(node, InstallationTags.option_serialtime, fisRollerCOut.SerialTime);
                                break;
                            default:
                                // Any tag outside these seven is only logged, so it neither fails
                                // the read nor changes fisRollerCOut.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(node.Name).ToString() + ">.", "Serializzation", "Load");
                                break;
                            }
                        }
                    }
                catch (Exception exc)
                    {
                    // A throw ends the read with false; flags read before it stay set.
                    _logger.Error(exc.Message);
                    ret = false;
                    }
                }
            else
                {
                ret = false;
                }

            return ret;
            }

        // sottofunzione comune a varie parti
        private bool SubResumeFI_Signal_FourDoubleRange(XPathNavigator fiSsNav, FunctionItemSignalWithFourDoubleRange fisFourDR)
            {
            // Guard: any other element name returns false and fisFourDR is left as it was.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_fourdoublerange_parameters)
                {
                return false;
                }

            bool ret = true;
            XPathNodeIterator it = null;
            if (fiSsNav.IsNode)
                {
                // Child elements hold both the four range options and the four enable flags, in
                // any order.
                it = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                    {
                    while (it.MoveNext() && ret)
                        {
                        XPathNavigator node = it.Current.Clone();
                        switch (GetInstallationTag(node.Name))
                            {
                            // The four range values go through SubResumePropertyOption like the
                            // other options, while the four enable flags below are plain bool
                            // properties set directly.
                            case InstallationTags.option_range_one:
                                SubResumePropertyOption(node, InstallationTags.option_range_one, fisFourDR.RangeOne);
                                break;
                            case InstallationTags.option_range_two:
                                SubResumePropertyOption(node, InstallationTags.option_range_two, fisFourDR.RangeTwo);
                                break;
                            case InstallationTags.option_range_three:
                                SubResumePropertyOption(node, InstallationTags.option_range_three, fisFourDR.RangeTree);
                                break;
                            case InstallationTags.option_range_four:
                                SubResumePropertyOption(node, InstallationTags.option_range_four, fisFourDR.RangeFour);
                                break;
                            case InstallationTags.is_range_one_enable:
                                // Convert.ToBoolean accepts "true" or "false" in any letter case;
                                // any other text, including an empty element, throws
                                // FormatException. The catch turns that into a false return and
                                // skips the children after it.
                                fisFourDR.IsRangeOneEnabled = Convert.ToBoolean(node.Value);
                                break;
                            case InstallationTags.is_range_two_enable:
                                fisFourDR.IsRangeTwoEnabled = Convert.ToBoolean(node.Value);
                                break;
                            case InstallationTags.is_range_three_enable:
                                fisFourDR.IsRangeTreeEnabled = Convert.ToBoolean(node.Value);
                                break;
                            case InstallationTags.is_range_four_enable:
                                fisFourDR.IsRangeFourEnabled = Convert.ToBoolean(node.Value);
                                break;

                            // Unknown tags are logged and skipped without changing any range or
                            // flag.
                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(node.Name).ToString() + ">.", "Serializzation", "Load");
                                break;
                            }
                        }
                    }
                catch (Exception exc)
                    {
                    // After a throw, ranges and flags set from earlier children keep their values
                    // even though the method reports false.
                    _logger.Error(exc.Message);
                    ret = false;
                    }
                }
            else
                {
                ret = false;
                }

            return ret;
            }

        // sottofunzione comune a varie parti
        private bool SubResumeFI_Signal_MotionDetection(XPathNavigator fiSsNav, FunctionItemSignalMotionDetection fisMDet)
            {
            // Guard: any element other than the motion-detection parameters returns false and
            // leaves fisMDet unchanged.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_motiondetection_parameters)
                {
                return false;
                }

            bool ret = true;
            XPathNodeIterator it = null;
            if (fiSsNav.IsNode)
                {
                // Only child elements are visited, each mapped to one option on fisMDet.
                it = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                    {
                    while (it.MoveNext() && ret)
                        {
                        XPathNavigator node = it.Current.Clone();
                        switch (GetInstallationTag(node.Name))
                            {
                            // The PIR switch-on option and the retrigger-only-if-dimmer-off option
                            // come first, followed by three day and night event options.
                            case InstallationTags.allow_pir_to_switch_on:
                                SubResumePropertyOption(node, InstallationTags.allow_pir_to_switch_on, fisMDet.AllowPirToSwitchOn);
                                break;
                            case InstallationTags.pir_retriggers_only_if_dimmer_is_off:
                                SubResumePropertyOption(node, InstallationTags.pir_retriggers_only_if_dimmer_is_off, fisMDet.PirRetriggersOnlyIfDimmerIsOff);
                                break;
                            // event_on_night_begin and event_on_night_end are also read by the
                            // luxmeter reader; here they fill fisMDet's own options, depending
                            // only on which reader was called for the enclosing element.
                            case InstallationTags.event_on_night_begin:
                                SubResumePropertyOption(node, InstallationTags.event_on_night_begin, fisMDet.EventOnNightBegin);
                                break;
                            case InstallationTags.event_on_night_end:
                                SubResumePropertyOption(node, InstallationTags.event_on_night_end, fisMDet.EventOnNightEnd);
                                break;
                            case InstallationTags.event_on_all_day:
                                SubResumePropertyOption(node, InstallationTags.event_on_all_day, fisMDet.EventOnAllDay);
                                break;

                            default:
                                // Tags not listed are logged at info level and otherwise ignored.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(node.Name).ToString() + ">.", "Serializzation", "Load");
                                break;
                            }
                        }
                    }
                catch (Exception exc)
                    {
                    // The catch logs only the message and turns the result to false, stopping at
                    // the failing child.
                    _logger.Error(exc.Message);
                    ret = false;
                    }
                }
            else
                {
                ret = false;
                }

            return ret;
            }
        // sottofunzione comune a varie parti
        private bool SubResumeFI_Signal_MotionDetectionCompatibility(XPathNavigator fiSsNav, FunctionItemSignalMotionDetectionCompatibility fisLux)
            {
            // Guard: any other element name returns false; the parameter named fisLux here
            // receives the motion-detection compatibility values.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_motion_detection_compatibility)
                {
                return false;
                }

            bool ret = true;
            XPathNodeIterator it = null;
            if (fiSsNav.IsNode)
                {
                // Child elements are read in document order, each to one option on fisLux.
                it = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                    {
                    while (it.MoveNext() && ret)
                        {
                        XPathNavigator node = it.Current.Clone();
                        switch (GetInstallationTag(node.Name))
                            {
                            case InstallationTags.use_auto_scenarios:
                                SubResumePropertyOption(node, InstallationTags.use_auto_scenarios, fisLux.UseAutoScenarios);
                                break;
                            // allow_pir_to_switch_on is shared with the motion-detection reader;
                            // here it fills the compatibility object's own option.
                            case InstallationTags.allow_pir_to_switch_on:
                                SubResumePropertyOption(node, InstallationTags.allow_pir_to_switch_on, fisLux.AllowPirToSwitchOn);
                                break;
                            // The two scenario tags fill two separate options, Scenario1 and
                            // Scenario2, independently of use_auto_scenarios.
                            case InstallationTags.scenario1:
                                SubResumePropertyOption(node, InstallationTags.scenario1, fisLux.Scenario1);
                                break;
                            case InstallationTags.scenario2:
                                SubResumePropertyOption(node, InstallationTags.scenario2, fisLux.Scenario2);
                                break;

                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(node.Name).ToString() + ">.", "Serializzation", "Load");
                                break;
                            }
                        }
                    }
                catch (Exception exc)
                    {
                    // A throw logs the message and returns false, keeping options already filled.
                    _logger.Error(exc.Message);
                    ret = false;
                    }
                }
            else
                {
                ret = false;
                }

            return ret;
            }

        // sottofunzione comune a varie parti
        private bool SubResumeFI_Signal_Luxmeter(XPathNavigator fiSsNav, FunctionItemSignalLuxmeter fisLux)
            {
            // Guard: any element other than the luxmeter parameters returns false and fisLux stays
            // unchanged.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_luxmeter_parameters)
                {
                return false;
                }

            bool ret = true;
            XPathNodeIterator it = null;
            if (fiSsNav.IsNode)
                {
                // Only child elements are read, each to one luxmeter option, except for the offset
                // rule below.
                it = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                    {
                    while (it.MoveNext() && ret)
                        {
                        XPathNavigator node = it.Current.Clone();
                        switch (GetInstallationTag(node.Name))
                            {
                            case InstallationTags.is_pir_disable_during_day:
                                SubResumePropertyOption(node, InstallationTags.is_pir_disable_during_day, fisLux.IsPirEnabledDuringDay);
                                break;
                            // Night begin and end events, fail state, night threshold, on-delay
                            // and hysteresis each map to the option of the same meaning on fisLux.
                            case InstallationTags.event_on_night_begin:
                                SubResumePropertyOption(node, InstallationTags.event_on_night_begin, fisLux.EventOnNightBegin);
                                break;
                            case InstallationTags.event_on_night_end:
                                SubResumePropertyOption(node, InstallationTags.event_on_night_end, fisLux.EventOnNightEnd);
                                break;
                            case InstallationTags.fail_state:
                                SubResumePropertyOption(node, InstallationTags.fail_state, fisLux.FailState);
                                break;
                            case InstallationTags.night_level_threshold:
                                SubResumePropertyOption(node, InstallationTags.night_level_threshold, fisLux.NightLevelThreshold);
                                break;
                            case InstallationTags.delay_on:
                                SubResumePropertyOption(node, InstallationTags.delay_on, fisLux.DelayOn);
                                break;
                            case InstallationTags.hysteresis:
                                SubResumePropertyOption(node, InstallationTags.hysteresis, fisLux.Hysteresys);
                                break;
                            case InstallationTags.luxmeter_offset:
                                // The offset is applied only when the owning function's part
                                // number differs from this single literal. For that part number
                                // the element is consumed without being applied or logged, so the
                                // offset option keeps its earlier value. OwnerFunction and its
                                // PartNumber must be non-null here, or the exception is caught and
                                // the read returns false.
                                if (!fisLux.OwnerFunction.PartNumber.Equals("FN__LGT005"))
                                    {
                                    SubResumePropertyOption(node, InstallationTags.luxmeter_offset, fisLux.LuxmeterOffset);
                                    }
                                break;

                            default:
                                // Unknown tags are logged and skipped.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(node.Name).ToString() + ">.", "Serializzation", "Load");
                                break;
                            }
                        }
                    }
                catch (Exception exc)
                    {
                    // Any throw, including one from the part-number check, ends the read with
                    // false.
                    _logger.Error(exc.Message);
                    ret = false;
                    }
                }
            else
                {
                ret = false;
                }

            return ret;
            }

        // sottofunzione comune a varie parti
        private bool SubResumeFI_Signal_SequenceDimmer(XPathNavigator fiSsNav, FunctionItemSignalSequenceDimmer fisSeqDimmer)
            {
            // Guard: any other element name returns false and no action is added to fisSeqDimmer.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_sequncedimmer_parameters)
                {
                return false;
                }

            bool ret = true;
            XPathNodeIterator it = null;
            if (fiSsNav.IsNode)
                {
                it = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                    {
                    // Unlike the readers above, this loop doesn't test ret; ret only turns false
                    // in the catch, which leaves the loop anyway, so the outcome is the same.
                    while (it.MoveNext())
                        {
                        XPathNavigator node = it.Current.Clone();
                        switch (GetInstallationTag(node.Name))
                            {
                            // Three plain options come first: intelligent sequence, sequence
                            // recycle and the recycle timer.
                            case InstallationTags.enable_intelligent_sequence:
                                SubResumePropertyOption(node, InstallationTags.enable_intelligent_sequence, fisSeqDimmer.EnableIntelligentSequence);
                                break;
                            case InstallationTags.sequence_recycle:
                                SubResumePropertyOption(node, InstallationTags.sequence_recycle, fisSeqDimmer.SequenceRecycle);
                                break;
                            case InstallationTags.recycler_timer:
                                SubResumePropertyOption(node, InstallationTags.recycler_timer, fisSeqDimmer.RecycleTimer);
                                break;

                            // dimmer_actions holds one child element per action; each is parsed
                            // into a new action and appended in document order.
                            case InstallationTags.dimmer_actions:
                                XPathNodeIterator inode = node.SelectChildren(node.NodeType);
                                while (inode.MoveNext())
                                    {
                                    // A child with another tag, or one that fails to parse, comes
                                    // back null and is skipped, so one bad action doesn't stop the
                                    // rest from loading.
                                    FunctionItemSignalSequenceDimmer.SequenceDimmerAction action = SubResumeFI_Signal_SequenceDimmer_Action(inode.Current.Clone());
                                    if (action != null)
                                        {
                                        // Actions are appended to whatever fisSeqDimmer already
                                        // holds; this method doesn't clear them first.
                                        fisSeqDimmer.AddSequenceAction(action);
                                        }
                                    }
                                break;

                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(node.Name).ToString() + ">.", "Serializzation", "Load");
                                break;
                            }
                        }
                    }
                catch (Exception exc)
                    {
                    // An exception outside the action parser ends the read with false; actions
                    // already appended stay in fisSeqDimmer.
                    _logger.Error(exc.Message);
                    ret = false;
                    }
                }
            else
                {
                ret = false;
                }

            return ret;
            }

        // sottofunzione comune a varie parti
        private bool SubResumeFI_Signal_SequenceDimmerDali(XPathNavigator fiSsNav, FunctionItemSignalSequenceDimmerForDali fisSeqDimmer)
            {
            // Guard: any element other than the DALI sequence parameters returns false and no
            // action is touched.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_sequncedimmer_dali_parameters)
                {
                return false;
                }

            bool ret = true;
            XPathNodeIterator it = null;
            if (fiSsNav.IsNode)
                {
                // The only handled child is dimmer_dali_actions; any other child is logged and
                // skipped.
                it = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                    {
                    while (it.MoveNext())
                        {
                        XPathNavigator node = it.Current.Clone();
                        switch (GetInstallationTag(node.Name))
                            {
                            // Each child of dimmer_dali_actions is parsed into a temporary action,
                            // which only carries its values into the matching existing action.
                            case InstallationTags.dimmer_dali_actions:
                                XPathNodeIterator inode = node.SelectChildren(node.NodeType);
                                while (inode.MoveNext())
                                    {
                                    // The parent is passed so the temporary action is built from
                                    // the parent's owner function, ordinal counter and name.
                                    SequenceDimmerForDaliAction action = SubResumeFI_Signal_SequenceDimmerDali_Action(inode.Current.Clone(), fisSeqDimmer);
                                    if (action != null)
                                        {
                                        // Matching is by Order. For example, a parsed action with
                                        // Order 2 updates the first existing action whose Order is
                                        // 2. If none has that Order, the parsed values are dropped
                                        // and nothing is added, so fisSeqDimmer.Actions must
                                        // already hold the actions before loading.
                                        List<SequenceDimmerForDaliAction> actions = fisSeqDimmer.Actions.Where(p => p.Order == action.Order).ToList();
                                        if (actions.Any())
                                            {
                                            // FirstOrDefault cannot give null here because Any was
                                            // checked; when several actions share an Order, only
                                            // the first is updated.
                                            SequenceDimmerForDaliAction source = actions.FirstOrDefault();
                                            source.Delay.CurrentValue = action.Delay.CurrentValue;
                                            // For each option, the existing action takes both the
                                            // parsed CurrentValue and, through ResetUId, the UId
                                            // of the parsed option.
                                            source.Delay.ResetUId(action.Delay.UId);

                                            // The chained assignment also stores the level into
                                            // the temporary action's LevelSetCurrentValue before
                                            // copying it to the existing action; the temporary
                                            // action is then not kept.
                                            source.LevelSet.CurrentValue = action.LevelSetCurrentValue = action.LevelSet.CurrentValue;
                                            source.LevelSet.ResetUId(action.LevelSet.UId);

                                            source.SelectedOption.CurrentValue = action.SelectedOption.CurrentValue;
                                            source.SelectedOption.ResetUId(action.SelectedOption.UId);

                                            source.ColorSet.CurrentValue = action.ColorSet.CurrentValue;
                                            source.ColorSet.ResetUId(action.ColorSet.UId);

                                            // The label generator part number is a plain string
                                            // and is copied directly, with no UId to carry over.
                                            source.LabelGeneratorPartNumber = action.LabelGeneratorPartNumber;
                                            }
                                        }
                                    }
                                break;

                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(node.Name).ToString() + ">.", "Serializzation", "Load");
                                break;
                            }
                        }
                    }
                catch (Exception exc)
                    {
                    // A throw logs the message and returns false; existing actions already updated
                    // keep the values copied into them.
                    _logger.Error(exc.Message);
                    ret = false;
                    }
                }
            else
                {
                ret = false;
                }

            return ret;
            }

        /// <summary>
        /// Builds a new sequence-dimmer action from one action element and returns null when the
        /// element has another tag or when any child fails to parse. Values are read with
        /// ValueAsInt, which throws on non-integer text: an order of "2" sets Order to 2, while
        /// "2.5" makes the whole action null. Children missing from the element leave the values
        /// the new action had after AddAvailablesOptions.
        /// </summary>
        private FunctionItemSignalSequenceDimmer.SequenceDimmerAction SubResumeFI_Signal_SequenceDimmer_Action(XPathNavigator fiSsNav)
            {
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_sequncedimmer_action_parameters)
                {
                return null;
                }

            FunctionItemSignalSequenceDimmer.SequenceDimmerAction sdAction = null;
            XPathNodeIterator it = null;
            if (fiSsNav.IsNode)
                {
                it = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                    {
                    // The action is created inside the try, so a failure in its constructor or in
                    // AddAvailablesOptions also yields null.
                    sdAction = new FunctionItemSignalSequenceDimmer.SequenceDimmerAction();
                    sdAction.AddAvailablesOptions();

                    while (it.MoveNext())
                        {
                        XPathNavigator node = it.Current.Clone();
                        switch (GetInstallationTag(node.Name))
                            {
                            case InstallationTags.order:
                                // Unlike the DALI reader, these values are plain integers set
                                // directly on the action, not options passed through
                                // SubResumePropertyOption.
                                sdAction.Order = node.ValueAsInt;
                                break;
                            case InstallationTags.percentage:
                                sdAction.SetPercentage = node.ValueAsInt;
                                break;
                            case InstallationTags.delay:
                                sdAction.Delay = node.ValueAsInt;
                                break;
                            case InstallationTags.delay_min:
                                sdAction.DelayMin = node.ValueAsInt;
                                break;
                            case InstallationTags.selected_option:
                                sdAction.SelectedOption = node.ValueAsInt;
                                break;
                            case InstallationTags.label_generator_part_number:
                                // Value returns the element's text, so an empty element gives an
                                // empty part number rather than an error.
                                sdAction.LabelGeneratorPartNumber = node.Value;
                                break;

                            default:
                                // Unknown tags inside an action are logged and skipped; the action
                                // is still returned.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(node.Name).ToString() + ">.", "Serializzation", "Load");
                                break;
                            }
                        }
                    }
                catch (Exception exc)
                    {
                    _logger.Error(exc.Message);
                    // On any failure the partly filled action is dropped and the caller receives
                    // null, which it skips.
                    sdAction = null;
                    }
                }
            else
                {
                sdAction = null;
                }

            return sdAction;
            }

        /// <summary>
        /// Builds the temporary DALI action that SubResumeFI_Signal_SequenceDimmerDali uses to
        /// carry values into an existing action. The action is constructed from fisSeqDimmer's
        /// owner function, ordinal counter and name, then filled from the child elements. It
        /// returns null for another tag or when any child throws.
        /// </summary>
        private SequenceDimmerForDaliAction SubResumeFI_Signal_SequenceDimmerDali_Action(XPathNavigator fiSsNav, FunctionItemSignalSequenceDimmerForDali fisSeqDimmer)
            {
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_sequncedimmer_for_dali_action_parameters)
                {
                return null;
                }

            SequenceDimmerForDaliAction sdAction = null;
            XPathNodeIterator it = null;
            if (fiSsNav.IsNode)
                {
                it = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                    {
                    // Created inside the try, so a constructor failure also gives null; if the
                    // element has no order child, Order keeps the value left after construction,
                    // and the caller matches on that value.
                    sdAction = new SequenceDimmerForDaliAction(fisSeqDimmer.OwnerFunction, fisSeqDimmer.OrdinalCounter, fisSeqDimmer.Name);

                    while (it.MoveNext())
                        {
                        XPathNavigator node = it.Current.Clone();
                        switch (GetInstallationTag(node.Name))
                            {
                            case InstallationTags.order:
                                // Order is a plain int, while the remaining values go into options
                                // through SubResumePropertyOption, so the caller can copy each
                                // option's CurrentValue and UId.
                                sdAction.Order = node.ValueAsInt;
                                break;
                            case InstallationTags.delay:
                                SubResumePropertyOption(node, InstallationTags.delay, sdAction.Delay);
                                break;
                            case InstallationTags.level_set:
                                SubResumePropertyOption(node, InstallationTags.level_set, sdAction.LevelSet);
                                break;
                            case InstallationTags.selected_option:
                                SubResumePropertyOption(node, InstallationTags.selected_option, sdAction.SelectedOption);
                                break;
                            case InstallationTags.color_set:
                                SubResumePropertyOption(node, InstallationTags.color_set, sdAction.ColorSet);
                                break;
                            case InstallationTags.label_generator_part_number:
                                // The part number is the element text, copied as is.
                                sdAction.LabelGeneratorPartNumber = node.Value;
                                break;
                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(node.Name).ToString() + ">.", "Serializzation", "Load");
                                break;
                            }
                        }
                    }
                catch (Exception exc)
                    {
                    _logger.Error(exc.Message);
                    // Any failure drops the action and returns null, so the caller updates nothing
                    // for this element.
                    sdAction = null;
                    }
                }
            else
                {
                sdAction = null;
                }

            return sdAction;
            }

        // sottofunzione comune a varie parti
        private bool SubResumeFI_Signal_CarHeatingTemperature(XPathNavigator fiSsNav, FunctionItemSignalCarHeatingTemperature fisCarHeating)
            {
            // Guard: any element other than the heating temperature parameters returns false and
            // fisCarHeating is not changed.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_carheating_temperature_parameters)
                {
                return false;
                }

            bool ret = true;
            XPathNodeIterator it = null;
            if (fiSsNav.IsNode)
                {
                it = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                    {
                    // As in the sequence-dimmer readers, the loop doesn't test ret; a throw leaves
                    // the loop through the catch either way.
                    while (it.MoveNext())
                        {
                        XPathNavigator node = it.Current.Clone();
                        switch (GetInstallationTag(node.Name))
                            {
                            // Low and high temperature thresholds, then short and long times, each
                            // mapped to its own option on fisCarHeating.
                            case InstallationTags.temperature_low:
                                SubResumePropertyOption(node, InstallationTags.temperature_low, fisCarHeating.TemperatureLow);
                                break;
                            case InstallationTags.temperature_high:
                                SubResumePropertyOption(node, InstallationTags.temperature_high, fisCarHeating.TemperatureHigh);
                                break;
                            case InstallationTags.time_short:
                                SubResumePropertyOption(node, InstallationTags.time_short, fisCarHeating.TimeShort);
                                break;
                            case InstallationTags.time_long:
                                SubResumePropertyOption(node, InstallationTags.time_long, fisCarHeating.TimeLong);
                                break;

                            default:
                                // Unknown tags are logged at info level and skipped.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(node.Name).ToString() + ">.", "Serializzation", "Load");
                                break;
                            }
                        }
                    }
                catch (Exception exc)
                    {
                    // A throw logs its message and returns false, keeping options already read.
                    _logger.Error(exc.Message);
                    ret = false;
                    }
                }
            else
                {
                ret = false;
                }

            return ret;
            }
        #endregion
        }
    }
