/*
 * Restores the settings of several signal types from an XML installation document read through
 * XPathNavigator. Each SubResumeFI_Signal_* method first checks that the navigator sits on its own
 * parameters element. It then walks that element's child elements and maps each child name to an
 * InstallationTags value. Each recognised child is handed to SubResumePropertyOption along with
 * the matching Option of the target signal. The single-option overload wraps the Option in a
 * one-element list and delegates to the list overload, which passes the first child tagged option
 * to ResumeOption. Unknown children are logged and skipped; an exception during the walk is logged
 * and makes the method return false.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System;
using FENTATIA.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Options;
using NLog;

namespace FENTATIA.Model.Serializations.Installation
{
    /// <summary>
    /// Classe gestione serializzazione per installation.
    /// </summary>
    public partial class InstallationDeserializer : Deserializer<InstallationTags>
    {
        #region private methods

        /// <summary>
        /// Ripristino da serializzazione per signal di tipo sequenza opzioni
        /// </summary>
        /// <param name="fiSsNav"></param>
        /// <param name="fisSeq"></param>
        private bool SubResumeFI_Signal_SequenceControl(XPathNavigator fiSsNav, FunctionItemSignalSequenceControlledOutput fisSeq)
        {
            // A name mismatch returns false before anything is logged or read. A false result
            // therefore covers both a wrong element and a failed restore, and the caller cannot
            // tell them apart.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_sequence_controlledoutput_parameters) return false;

            // Starts true, so an element with no children, or with only unknown children, still
            // counts as restored.
            bool ret = true;
            XPathNodeIterator iterFIS = null;

            // When the navigator does not report itself as a node, the method returns false
            // without reading anything.
            if (fiSsNav.IsNode)
            {
                // Passing the current node's own type selects only children of that type. On an
                // element this means element children, so text, whitespace and comment nodes
                // between the parameter tags are never visited.
                iterFIS = fiSsNav.SelectChildren(fiSsNav.NodeType);
                try
                {
                    while (iterFIS.MoveNext())
                    {
                        // The iterator's Current is repositioned on each MoveNext, so a clone is
                        // taken to keep a navigator fixed on this child while the nested restore
                        // runs.
                        XPathNavigator curFISSeq = iterFIS.Current.Clone();

                        InstallationTags sType = GetInstallationTag(curFISSeq.Name);

                        // Child order does not matter: each child is matched on its own. A
                        // repeated tag simply calls the restore again for the same option.
                        switch (sType)
                        {
                            case InstallationTags.sequence_reset:
                                {
                                    // The tag is passed again because the callee checks the
                                    // element name against it. Here that check always passes,
                                    // since the switch has already matched the same tag.
                                    SubResumePropertyOption(curFISSeq, InstallationTags.sequence_reset, fisSeq.SequenceReset);
                                    break;
                                }
                            case InstallationTags.enable_retrigger_energy_save:
                                {
                                    SubResumePropertyOption(curFISSeq, InstallationTags.enable_retrigger_energy_save,
                                        fisSeq.EnableRetriggerEnergySave);
                                    break;
                                }
                            case InstallationTags.recycler_timer:
                                {
                                    SubResumePropertyOption(curFISSeq, InstallationTags.recycler_timer, fisSeq.RecycleTimer);
                                    break;
                                }
                            case InstallationTags.sequence_recycle:
                                {
                                    SubResumePropertyOption(curFISSeq, InstallationTags.sequence_recycle, fisSeq.SequenceRecycle);
                                    break;
                                }
                            default:
                                // Unrecognised children are only logged at info level. The loop
                                // goes on and the result stays true, so extra tags in a file do
                                // not fail the load.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + sType.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }

                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                    ret = false;
                }
            }
            else ret = false;

            return ret;
        }

        /// <summary>
        /// Ripristino da serializzazione per signal di tipo booleano con range 1 opzioni
        /// </summary>
        /// <param name="fiSsNav"></param>
        /// <param name="fBoolOpt"></param>
        private bool SubResumeFI_Signal_OneBoolOption(XPathNavigator fiSsNav, FunctionItemSignalWithOneBoolOption fBoolOpt)
        {
            // Same contract as the sequence method: false without logging when the element is not
            // the one-bool-option parameters element.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_one_bool_opt_parameters) return false;

            bool ret = true;
            XPathNodeIterator iterFIS = null;

            if (fiSsNav.IsNode)
            {
                // Only element children are selected, because the node type of the current element
                // is reused as the filter.
                iterFIS = fiSsNav.SelectChildren(fiSsNav.NodeType);

                try
                {
                    while (iterFIS.MoveNext())
                    {
                        XPathNavigator curFISBoolOpt = iterFIS.Current.Clone();

                        InstallationTags sType = GetInstallationTag(curFISBoolOpt.Name);

                        switch (sType)
                        {
                            case InstallationTags.is_range_one_enable:
                                {
                                    // This flag is read straight from the element text rather than
                                    // through an Option. Convert.ToBoolean accepts "True" or
                                    // "false" in any letter case and ignores surrounding
                                    // whitespace. Text such as "1" or "0" throws FormatException,
                                    // which the catch below turns into a false result.
                                    fBoolOpt.IsRangeOneEnabled = Convert.ToBoolean(curFISBoolOpt.Value);
                                    break;
                                }
                            case InstallationTags.option_one:
                                {
                                    // Restores the option that goes with the range flag. The flag
                                    // and the option are set independently, so either one can
                                    // appear without the other.
                                    SubResumePropertyOption(curFISBoolOpt, InstallationTags.option_one, fBoolOpt.OptionOne);
                                    break;
                                }

                            default:
                                // An unknown child leaves both the flag and the option untouched
                                // and does not change the result.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + sType.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }

                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                    ret = false;
                }
            }
            else ret = false;

            return ret;
        }

        /// <summary>
        /// Ripristino serializzazione signale per controllo rilevamento pioggia tapparelle motorizzate
        /// </summary>
        /// <param name="fiSsNav"></param>
        /// <param name="fBoolOpt"></param>
        private bool SubResumeFI_Signal_SignalRainSensorOptions(XPathNavigator fiSsNav, FunctionItemSignalRainSensor fBoolOpt)
        {
            // Accepts only the roller blind rain element; any other element returns false at once.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_rollerblind_rain) return false;

            bool ret = true;
            XPathNodeIterator iterFIS = null;

            if (fiSsNav.IsNode)
            {
                // Element children are selected; each holds one of the five rain options.
                iterFIS = fiSsNav.SelectChildren(fiSsNav.NodeType);

                try
                {
                    while (iterFIS.MoveNext())
                    {
                        XPathNavigator curFISBoolOpt = iterFIS.Current.Clone();

                        InstallationTags sType = GetInstallationTag(curFISBoolOpt.Name);

                        switch (sType)
                        {
                            case InstallationTags.starting_rain_position:
                                // The start and stop positions are separate options with separate
                                // tags. A file carrying only one of them restores just that one
                                // and leaves the other as it was.
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.starting_rain_position, fBoolOpt.StartRainingPosition);
                                break;

                            case InstallationTags.stopping_rain_position:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.stopping_rain_position, fBoolOpt.StopRainingPosition);
                                break;

                            case InstallationTags.override_other_automations:
                                // The tag name and the property name differ, override against
                                // overwrite, so the pairing here is the only link between them.
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.override_other_automations, fBoolOpt.OverwriteOtherAutomations);
                                break;
                            case InstallationTags.delay_off:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.delay_off, fBoolOpt.DelayOff);
                                break;
                            case InstallationTags.delay_on:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.delay_on, fBoolOpt.DelayOn);
                                break;

                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + sType.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }

                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                    ret = false;
                }
            }
            else ret = false;

            return ret;
        }

        /// <summary>
        /// Ripristino serializzazione signal per controllo protezione tapparelle vento motorizzate 
        /// </summary>
        /// <param name="fiSsNav"></param>
        /// <param name="fBoolOpt"></param>
        private bool SubResumeFI_Signal_SignalCompatibilityRollerblindWindSpeed(XPathNavigator fiSsNav, FunctionItemSignalCompatibilityRollerblindWindSpeed fBoolOpt)
        {
            // Accepts only the roller blind wind speed element.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_rollerblind_wind_speed) return false;

            bool ret = true;
            XPathNodeIterator iterFIS = null;

            if (fiSsNav.IsNode)
            {
                iterFIS = fiSsNav.SelectChildren(fiSsNav.NodeType);

                try
                {
                    while (iterFIS.MoveNext())
                    {
                        XPathNavigator curFISBoolOpt = iterFIS.Current.Clone();

                        InstallationTags sType = GetInstallationTag(curFISBoolOpt.Name);

                        switch (sType)
                        {
                            // The six wind options form two groups, down and up, each holding an
                            // enabled flag, a threshold and a time. Each is restored from its own
                            // tag, so one group can be loaded without the other.
                            case InstallationTags.wind_speed_down_cloud_time:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.wind_speed_down_cloud_time, fBoolOpt.WindSpeedDownCloudTime);
                                break;

                            case InstallationTags.wind_speed_down_enabled:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.wind_speed_down_enabled, fBoolOpt.WindSpeedDownEnabled);
                                break;

                            case InstallationTags.wind_speed_down_threshold:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.wind_speed_down_threshold, fBoolOpt.WindSpeedDownThreshold);
                                break;

                            case InstallationTags.wind_speed_up_cloud_time:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.wind_speed_up_cloud_time, fBoolOpt.WindSpeedUpCloudTime);
                                break;

                            case InstallationTags.wind_speed_up_enabled:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.wind_speed_up_enabled, fBoolOpt.WindSpeedUpEnabled);
                                break;

                            case InstallationTags.wind_speed_up_threshold:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.wind_speed_up_threshold, fBoolOpt.WindSpeedUpThreshold);
                                break;
                            // Unknown children are only logged, so a wind element missing some of
                            // its six tags still returns true.
                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + sType.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                    ret = false;
                }
            }
            else ret = false;

            return ret;
        }

        /// <summary>
        /// Ripristino serializzazione signale per analisi presenze in stanza
        /// </summary>
        /// <param name="fiSsNav"></param>
        /// <param name="fBoolOpt"></param>
        private bool SubResumeFI_Signal_SignalRoomPresence(XPathNavigator fiSsNav, FunctionItemSignalRoomPresence fBoolOpt)
        {
            // Accepts only the room presence element.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_room_presence) return false;

            bool ret = true;
            XPathNodeIterator iterFIS = null;

            if (fiSsNav.IsNode)
            {
                iterFIS = fiSsNav.SelectChildren(fiSsNav.NodeType);

                try
                {
                    while (iterFIS.MoveNext())
                    {
                        XPathNavigator curFISBoolOpt = iterFIS.Current.Clone();

                        InstallationTags sType = GetInstallationTag(curFISBoolOpt.Name);

                        switch (sType)
                        {
                            // The on-side options come first: automation check, level, colour and
                            // option. They mirror the off-side options below, each with its own
                            // tag. Order in the file does not matter, since each child is matched
                            // by name.
                            case InstallationTags.enable_automation_signal_check_es_on:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.enable_automation_signal_check_es_on, fBoolOpt.EnableAutomationSignalCheckEsOn);
                                break;

                            case InstallationTags.level_set_on:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.level_set_on, fBoolOpt.LevelSetOn);
                                break;

                            case InstallationTags.color_set_on:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.color_set_on, fBoolOpt.ColorSetOn);
                                break;

                            case InstallationTags.option_on:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.option_on, fBoolOpt.OptionOn);
                                break;


                            // Off-side counterparts of the four on-side options, each restored
                            // into its own property.
                            case InstallationTags.enable_automation_signal_check_es_off:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.enable_automation_signal_check_es_off, fBoolOpt.EnableAutomationSignalCheckEsOff);
                                break;

                            case InstallationTags.level_set_off:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.level_set_off, fBoolOpt.LevelSetOff);
                                break;

                            case InstallationTags.color_set_off:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.color_set_off, fBoolOpt.ColorSetOff);
                                break;

                            case InstallationTags.option_off:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.option_off, fBoolOpt.OptionOff);
                                break;
                            // An unknown tag here does not stop the remaining on or off options
                            // from being restored.
                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + sType.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                    ret = false;
                }
            }
            else ret = false;

            return ret;
        }

        /// <summary>
        /// Ripristino serializzazione signal per luce corridoio
        /// </summary>
        /// <param name="fiSsNav"></param>
        /// <param name="fBoolOpt"></param>
        private bool SubResumeFI_Signal_SignalCorridorLight(XPathNavigator fiSsNav, FunctionItemSignalCorridorLight fBoolOpt)
        {
            // Accepts only the corridor light element, which has just two known children.
            if (GetInstallationTag(fiSsNav.Name) != InstallationTags.function_item_signal_corridor_light) return false;

            bool ret = true;
            XPathNodeIterator iterFIS = null;

            if (fiSsNav.IsNode)
            {
                iterFIS = fiSsNav.SelectChildren(fiSsNav.NodeType);

                try
                {
                    while (iterFIS.MoveNext())
                    {
                        XPathNavigator curFISBoolOpt = iterFIS.Current.Clone();

                        InstallationTags sType = GetInstallationTag(curFISBoolOpt.Name);

                        switch (sType)
                        {
                            // Colour and level are restored from separate tags; a missing one
                            // leaves its option unchanged.
                            case InstallationTags.color_set:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.color_set, fBoolOpt.ColorSet);
                                break;

                            case InstallationTags.level_set:
                                SubResumePropertyOption(curFISBoolOpt, InstallationTags.level_set, fBoolOpt.LevelSet);
                                break;

                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + sType.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                    ret = false;
                }
            }
            else ret = false;

            return ret;
        }

        /// <summary>
        /// Ripristina serializzazione opzione
        /// </summary>
        /// <param name="pathNavigator">Posizione serializzazione opzione</param>
        /// <param name="propertyTag">valore tag proprietà opzione</param>
        /// <param name="option">riferimento opzione da ripristinare</param>
        private void SubResumePropertyOption(XPathNavigator pathNavigator, InstallationTags propertyTag, Option option)
        {
            // A null target is logged and ignored rather than thrown, so the calling loop goes on
            // with the next child.
            if (option == null)
            {
                // The null-conditional access keeps the message from throwing, since option is
                // null here. The family part of the message therefore comes out empty.
                _logger.Error($"Errore in deserializzazione opzione [ SerializationTag<{ propertyTag }> - optionFamily<{option?.OptionFamily.ToString()}> ]: option nulla.");
                return;
            }
            // Guards against being called on the wrong element. The mismatch is only logged, and
            // the void return means the caller's result stays true.
            if (propertyTag != this.GetInstallationTag(pathNavigator.Name))
            {
                _logger.Error($"Errore in deserializzazione opzione [ SerializationTag<{ propertyTag }> - optionFamily<{ option.OptionFamily }> ]: posizione tag errata <{ this.GetInstallationTag(pathNavigator.Name).ToString() }> .");
                return;
            }

            // Wraps the single option in a one-element list to reuse the list overload. Its null
            // and tag checks repeat the ones above and pass.
            SubResumePropertyOption(pathNavigator, propertyTag, new List<Option>() { option });
        }

        /// <summary>
        /// Ripristina serializzazione lista opzioni.
        /// </summary>
        /// <param name="pathNavigator">Posizione serializzazione lista opzioni</param>
        /// <param name="propertyTag">valore tag proprietà lista opzioni</param>
        /// <param name="options">Lista opzioni da ripristinare</param>
        private void SubResumePropertyOption(XPathNavigator pathNavigator, InstallationTags propertyTag, List<Option> options)
        {
            // A null list is logged and nothing is restored; the method has no return value to
            // report it.
            if (options == null)
            {
                _logger.Error($"Errore in deserializzazione lista opzioni [ SerializationTag<{ propertyTag }> ]: option list nulla.");
                return;
            }
            // The element name must match the expected property tag. Otherwise the mismatch and
            // the name actually found are logged, and nothing is read.
            if (propertyTag != this.GetInstallationTag(pathNavigator.Name))
            {
                _logger.Error($"Errore in deserializzazione lista opzioni [ SerializationTag<{ propertyTag }> ]: posizione tag errata <{ this.GetInstallationTag(pathNavigator.Name).ToString() }> .");
                return;
            }

            //Ho trovato il tag della proprietà cerco il bambino
            XPathNodeIterator parentIterator = null;
            // Holds a clone of the current child, so it keeps its position while the iterator
            // moves.
            XPathNavigator curOpt = null;
            bool _optFound = false;

            // Again only element children of the property element are visited.
            parentIterator = pathNavigator.SelectChildren(pathNavigator.NodeType);
            while (parentIterator.MoveNext())
            {
                curOpt = parentIterator.Current.Clone();

                //Cerco il tag option
                InstallationTags sType = this.GetInstallationTag(curOpt.Name);
                // Only children tagged option are restored; any other child is skipped. For
                // children foo, option, option, foo is skipped, the first option goes to
                // ResumeOption and the second is never read. If no option child exists, nothing is
                // restored and nothing is logged.
                if (sType == InstallationTags.option)
                {
                    _optFound = true;
                    // ResumeOption receives the option element together with the whole target
                    // list.
                    ResumeOption(curOpt, options);

                }
                // The flag is set only inside the branch above, so the loop ends right after the
                // first option child is handled.
                if (_optFound) break;
            }

        }

        #endregion
    }
}
