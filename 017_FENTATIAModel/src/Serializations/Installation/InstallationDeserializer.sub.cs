/*
 * Reads the nested XML parameter blocks of several kinds of option back into option objects that
 * already exist. Each method first checks that the navigator is on its own parent tag and returns
 * at once if not, so a caller can offer the same node to several methods in turn. It then walks
 * the child elements, maps each child name to an InstallationTags value, and writes the child's
 * text into the matching property as a bool, int or double. Unknown tags are only traced, and an
 * exception ends that block's loop and is logged, keeping any values already written. The
 * six-range method also fills a dictionary of BACnet map templates, keyed by option UId and
 * reached through DeserializationHelper.
 */
using System;
using System.Xml.XPath;
using NLog;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationDeserializer : Deserializer<InstallationTags>
    {
    	#region Metodi di supporto per deserializzazione (particolarmente complessi)

        /// <summary>
        /// Gestisce gli elementi con valori a sei fasce, che possono ricevere sia double, sia int o sia bool.
        /// </summary>
        /// <param name="nav">L'<see cref="XPathNavigator"/> dell'opzione.</param>
        /// <param name="resumed">L'<see cref="Option"/> dell'opzione.</param>
        private bool SubResumeOption_SixRangeValued(XPathNavigator nav, Option resumed)
        {
            // Only the six-range parameters element is handled here. Returning false for any other
            // name tells the caller that this node was not consumed, so it can try other handlers.
            if (this.GetInstallationTag(nav.Name, "") != InstallationTags.option_sixrangevalued_parameters)
            {                
                return false;
            }

            // The iterator is created only after the IsNode check below. result is this method's
            // return value.
            XPathNodeIterator ni = null;
            // result stays true unless the navigator is not on a node or reading one of the
            // children throws.
            bool result = true;

            if (nav.IsNode)
            {
                // Passing the parent's own NodeType selects only children of that kind. For an
                // element parent this means child elements, so text and comment nodes between them
                // are never visited.
                ni = nav.SelectChildren(nav.NodeType);
                // A single try wraps the whole loop. The first child whose value fails to convert
                // stops every later child, and values assigned before it stay on the option.
                try
                {
                    while (ni.MoveNext() && result)
                    {
                        // Clone gives a navigator that does not depend on the iterator's Current,
                        // which the iterator may reposition on the next MoveNext.
                        XPathNavigator pirNav = ni.Current.Clone();

                        // Each child is routed by its tag name alone, so the order of the band
                        // elements in the XML does not affect the result.
                        InstallationTags pirOptiontag = GetInstallationTag(pirNav.Name, "");
                        switch (pirOptiontag)
                        {
                            // The option's generic argument picks the conversion. double and int
                            // use the navigator's typed XML readers. bool uses Convert.ToBoolean
                            // on the text, which accepts "True" or "False" in any case and throws
                            // on other text such as "1" or "".
                            case InstallationTags.option_current_value_one:

                                // Only three type arguments are recognised. An option built on any
                                // other type matches no branch, and the value is dropped without a
                                // log entry or a false result.
                                if (resumed is OptionSixRangeValued<double>)
                                {
                                    (resumed as OptionSixRangeValued<double>).One.CurrentValue = pirNav.ValueAsDouble;
                                }
                                else if (resumed is OptionSixRangeValued<int>)
                                {
                                    (resumed as OptionSixRangeValued<int>).One.CurrentValue = pirNav.ValueAsInt;
                                }
                                else if (resumed is OptionSixRangeValued<bool>)
                                {
                                    (resumed as OptionSixRangeValued<bool>).One.CurrentValue = Convert.ToBoolean(pirNav.Value);
                                }

                                // After the value is assigned, control goes back to the loop for
                                // the next sibling element.
                                break;
                            // This is the same three-way type dispatch as band one, writing the
                            // band held in Two. An int option with text "2.5" throws here, because
                            // ValueAsInt does not round.
                            case InstallationTags.option_current_value_two:

                                if (resumed is OptionSixRangeValued<double>)
                                {
                                    (resumed as OptionSixRangeValued<double>).Two.CurrentValue = pirNav.ValueAsDouble;
                                }
                                else if (resumed is OptionSixRangeValued<int>)
                                {
                                    (resumed as OptionSixRangeValued<int>).Two.CurrentValue = pirNav.ValueAsInt;
                                }
                                else if (resumed is OptionSixRangeValued<bool>)
                                {
                                    (resumed as OptionSixRangeValued<bool>).Two.CurrentValue = Convert.ToBoolean(pirNav.Value);
                                }
                                break;
                            // The third band is stored in the property named Tree. The tag
                            // option_current_value_tree writes that property and nothing else.
                            case InstallationTags.option_current_value_tree:

                                if (resumed is OptionSixRangeValued<double>)
                                {
                                    (resumed as OptionSixRangeValued<double>).Tree.CurrentValue = pirNav.ValueAsDouble;
                                }
                                else if (resumed is OptionSixRangeValued<int>)
                                {
                                    (resumed as OptionSixRangeValued<int>).Tree.CurrentValue = pirNav.ValueAsInt;
                                }
                                else if (resumed is OptionSixRangeValued<bool>)
                                {
                                    (resumed as OptionSixRangeValued<bool>).Tree.CurrentValue = Convert.ToBoolean(pirNav.Value);
                                }
                                // Leaves the switch. The while condition then advances to the next
                                // child.
                                break;
                            // Fourth band: same dispatch. For a double option, text "18.5" becomes
                            // 18.5. A comma decimal such as "18,5" throws, because XML number
                            // parsing does not depend on culture.
                            case InstallationTags.option_current_value_four:

                                if (resumed is OptionSixRangeValued<double>)
                                {
                                    (resumed as OptionSixRangeValued<double>).Four.CurrentValue = pirNav.ValueAsDouble;
                                }
                                else if (resumed is OptionSixRangeValued<int>)
                                {
                                    (resumed as OptionSixRangeValued<int>).Four.CurrentValue = pirNav.ValueAsInt;
                                }
                                else if (resumed is OptionSixRangeValued<bool>)
                                {
                                    (resumed as OptionSixRangeValued<bool>).Four.CurrentValue = Convert.ToBoolean(pirNav.Value);
                                }
                                break;
                            // Fifth band: same dispatch as the others, writing Five.
                            case InstallationTags.option_current_value_five:

                                if (resumed is OptionSixRangeValued<double>)
                                {
                                    (resumed as OptionSixRangeValued<double>).Five.CurrentValue = pirNav.ValueAsDouble;
                                }
                                else if (resumed is OptionSixRangeValued<int>)
                                {
                                    (resumed as OptionSixRangeValued<int>).Five.CurrentValue = pirNav.ValueAsInt;
                                }
                                else if (resumed is OptionSixRangeValued<bool>)
                                {
                                    (resumed as OptionSixRangeValued<bool>).Five.CurrentValue = Convert.ToBoolean(pirNav.Value);
                                }
                                break;
                            // Sixth band: same dispatch, writing Six. A missing band element
                            // leaves that band's CurrentValue as it was before this call.
                            case InstallationTags.option_current_value_six:

                                if (resumed is OptionSixRangeValued<double>)
                                {
                                    (resumed as OptionSixRangeValued<double>).Six.CurrentValue = pirNav.ValueAsDouble;
                                }
                                else if (resumed is OptionSixRangeValued<int>)
                                {
                                    (resumed as OptionSixRangeValued<int>).Six.CurrentValue = pirNav.ValueAsInt;
                                }
                                else if (resumed is OptionSixRangeValued<bool>)
                                {
                                    (resumed as OptionSixRangeValued<bool>).Six.CurrentValue = Convert.ToBoolean(pirNav.Value);
                                }
                                // The BACnet tags below share the same parent element as the six
                                // bands, but they write to the shared template dictionary instead
                                // of the option.
                                break;


                            // tags specifici del BacnetObjectMap relativo :
                            case InstallationTags.bacnet_visibility:
                                // inserisco l'oggetto temporaneo che serve a memorizzare i valori "letti"

                                if(!DeserializationHelper.DictionaryOldBacnetMapReloaded.ContainsKey(resumed.UId))
                                    DeserializationHelper.DictionaryOldBacnetMapReloaded.Add(resumed.UId, new OldBacnetObjectMapReloadTemplate(resumed.UId, resumed.Provider.UId, resumed.Name));

                                // The template for this option is created on first use from the
                                // option's UId, its provider's UId and its Name. Visibility and
                                // instance number can therefore arrive in either order and still
                                // update the same entry. This path reads resumed.Provider.UId, so
                                // the option needs a provider by this point.
                                DeserializationHelper.DictionaryOldBacnetMapReloaded[resumed.UId].IsVisible = Convert.ToBoolean(pirNav.Value);

                                // Only visibility is set here. Any instance number already stored
                                // for this option is kept.
                                break;
                            // Same lazy creation of the template as in the visibility case, so
                            // this element may also come first.
                            case InstallationTags.bacnet_instance_number:
                                // inserisco l'oggetto temporaneo che serve a memorizzare i valori "letti"

                                if (!DeserializationHelper.DictionaryOldBacnetMapReloaded.ContainsKey(resumed.UId))
                                    DeserializationHelper.DictionaryOldBacnetMapReloaded.Add(resumed.UId, new OldBacnetObjectMapReloadTemplate(resumed.UId, resumed.Provider.UId, resumed.Name));
    
                                // The value is read with ValueAsInt and stored as a Nullable<int>.
                                // Non-integer text throws and ends the loop through the catch
                                // below, which also makes the method return false.
                                DeserializationHelper.DictionaryOldBacnetMapReloaded[resumed.UId].InstanceNumber = new Nullable<int>(pirNav.ValueAsInt);

                                // Leaves the switch. The template entry stays in the dictionary
                                // for later use outside this method.
                                break;

                            // Unknown tags do not change result. Extra child elements are traced
                            // and skipped, and the rest of the block is still read.
                            default:
                                // The trace message shows the enum value that GetInstallationTag
                                // returned, not the raw XML element name.
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + pirOptiontag.ToString() + ">.");
                                break;
                        }

                    }
                }
                catch (Exception exx)
                {
                    // Any conversion or dictionary failure becomes a false return. Only the
                    // exception message is logged, without a stack trace.
                    result = false;
                    _logger.Error(exx.Message);
                }
            }
            else
            {
                // A navigator that is not on a node yields false and leaves the option untouched.
                result = false;
            }

            // true means the element was the six-range parameters block and every visited child
            // was read without an exception.
            return result;
        }


        /// <summary>
        /// Ipotesi: il padre è il parametro che vuole supportare la modalità di spinta SC. 
        /// </summary>        
        /// <param name="pirNav"></param>
        /// <param name="scModeOpt"></param>
        private void SubResumeOption_SignalConsumedMode(XPathNavigator pirNav, OptionSignalPushConsumedMode scModeOpt)
        {
            // Any other element name returns without touching the option. This method has no
            // return value, so the caller cannot tell a skipped node from a handled one.
            if (GetInstallationTag(pirNav.Name, "") != InstallationTags.option_signalconsumedmode_parameters)
            {
                // The early return also skips the node check and the loop below.
                return;
            }

            // The iterator is only assigned when the navigator is on a node. Otherwise the method
            // does nothing.
            XPathNodeIterator ni = null;
            if (pirNav.IsNode)
            {
                // Only children of the parent's node type are enumerated, which for an element
                // parent means child elements.
                ni = pirNav.SelectChildren(pirNav.NodeType);
                // One try covers the whole loop. A failed conversion abandons the remaining flags
                // and keeps the flags already set.
                try
                {
                    while (ni.MoveNext())
                    {
                        // The iterator's Current is cloned so that reading this child is
                        // independent of the iterator moving on.
                        XPathNavigator scOptNav = ni.Current.Clone();

                        InstallationTags nativeOptiontag = GetInstallationTag(scOptNav.Name, "");

                        // Each recognised flag tag writes one boolean property directly. Tags may
                        // appear in any order, and a repeated tag overwrites the earlier value.
                        switch (nativeOptiontag)
                        {
                            // Each flag's text goes through Convert.ToBoolean. For example, "true"
                            // or "TRUE" sets IsEventOff, while "yes" or an empty element throws
                            // and ends the loop.
                            case InstallationTags.is_event_off:
                                scModeOpt.IsEventOff = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_event_on:
                                scModeOpt.IsEventOn = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_level:
                                scModeOpt.IsLevel = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_every_change:
                                scModeOpt.IsEveryChange = Convert.ToBoolean(scOptNav.Value);
                                break;
                            // is_long and is_verylong write IsLong and IsVeryLong on this option
                            // type. The temperature blocks further down map the same tags to
                            // differently named properties.
                            case InstallationTags.is_long:
                                scModeOpt.IsLong = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_short:
                                scModeOpt.IsShort = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_short_rise:
                                scModeOpt.IsShortRise = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_toggle:
                                scModeOpt.IsToggle = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_verylong:
                                scModeOpt.IsVeryLong = Convert.ToBoolean(scOptNav.Value);
                                break;

                            // The following tags hold enabling flags, not modes. They are parsed
                            // the same way.
                            case InstallationTags.is_event_on_off_enabled:
                                scModeOpt.IsEventOnOffEnabled = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_energysave_reload_enabled:
                                scModeOpt.IsEnergySaveReloadEnabled = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_automation_disabled_enabled:
                                // The tag is_automation_disabled_enabled writes
                                // IsAutomationDisableEnabled. The property name differs slightly
                                // from the tag name.
                                scModeOpt.IsAutomationDisableEnabled = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_energysave_automatism_enabled:
                                // is_energysave_automatism_enabled is stored in
                                // IsEnergySaveAndDisableAutomatisEnabled. Search by tag, not by
                                // property name, when tracing this value.
                                scModeOpt.IsEnergySaveAndDisableAutomatisEnabled = Convert.ToBoolean(scOptNav.Value);
                                break;
                            // The hide flags are read like the other booleans.
                            case InstallationTags.hide_workmode_for_signals:
                                scModeOpt.HideWorkModeForSignals = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.hide_everychange_for_signals:
                                scModeOpt.HideEveryChangeForSignals = Convert.ToBoolean(scOptNav.Value);
                                break;
                                
                            // This flag sits after the hide flags but is independent of them. Its
                            // position in the switch has no effect on the result.
                            case InstallationTags.is_short_long_verylong_enabled:
                                scModeOpt.IsShortLongVeryLongEnabled = Convert.ToBoolean(scOptNav.Value);
                                break;

                            // tags dal datamap (non a caso sto parametro è il primo trovato con tutti i tag di datamap previsti..)
                            case InstallationTags.is_event_off_label:
                                // The label tags are matched only so that they skip the default
                                // trace. Their text is never read into the option.
                                break;
                            case InstallationTags.is_event_on_label:
                                break;
                            case InstallationTags.is_level_label:
                                break;
                            case InstallationTags.is_long_label:
                                break;
                            case InstallationTags.is_short_label:
                                break;
                            case InstallationTags.is_toggle_label:
                                break;
                            case InstallationTags.is_verylong_label:
                                break;
                            case InstallationTags.is_energysave_reload_enabled_label:
                                break;
                            // The automation label case has no statements and falls through to the
                            // short-rise label's break, so it is also a no-op.
                            case InstallationTags.is_automation_disabled_enabled_label:
                            case InstallationTags.is_short_rise_label:
                                break;

                            // Any other tag is traced and skipped. The loop goes on with the next
                            // child.
                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + nativeOptiontag.ToString() + ">.");
                                break;

                        }
                    }
                }
                catch (Exception exx)
                {
                    // Errors are logged and swallowed. The method returns normally and leaves the
                    // option partly filled.
                    _logger.Error(exx.Message);
                }
            }
        }

        /// <summary>
        /// Gestisce il valore corrente dell'opzione a una fascia.
        /// </summary>        
        /// <param name="pirNav"></param>
        /// <param name="scTempModeOpt"></param>
        private void SubResumeOption_OneRangeValued(XPathNavigator pirNav, OptionOneRangeValued scTempModeOpt)
        {
            // Only the one-range element is handled. Any other name returns without changes.
            if (GetInstallationTag(pirNav.Name, "") != InstallationTags.option_range_one_valued)
            {
                return;
            }

            XPathNodeIterator ni = null;
            if (pirNav.IsNode)
            {
                // Child elements of the range element are enumerated in document order.
                ni = pirNav.SelectChildren(pirNav.NodeType);
                try
                {
                    // Each child is examined in turn, and a later duplicate of the value tag
                    // overwrites an earlier one.
                    while (ni.MoveNext())
                    {
                        XPathNavigator thermoOptNav = ni.Current.Clone();

                        InstallationTags nativeOptiontag = GetInstallationTag(thermoOptNav.Name, "");

                        switch (nativeOptiontag)
                        {
                            // Only the current value is read, as a double through the XML reader.
                            // For example, "21.5" gives 21.5, while "21,5" or empty text throws
                            // and is logged below.
                            case InstallationTags.range_one_current_value:
                                scTempModeOpt.RangeOneValueCurrentValue = thermoOptNav.ValueAsDouble;
                                break;
                                
                            // No other child tag is used for this option. Everything else is only
                            // traced.
                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + nativeOptiontag.ToString() + ">.");
                                break;

                        }
                    }
                }
                catch (Exception exx)
                {
                    // A failed conversion leaves RangeOneValueCurrentValue at its previous value.
                    _logger.Error(exx.Message);
                }
            }
        }

        /// <summary>
        /// Ipotesi: il padre è il parametro che vuole supportare la modalità di spinta SC per le temperature. 
        /// </summary>        
        /// <param name="pirNav"></param>
        /// <param name="scTempModeOpt"></param>
        private void SubResumeOption_SignalConsumedModeForTempSetPoint(XPathNavigator pirNav, OptionSignalTempSetpointsPushConsumedMode scTempModeOpt)
        {
            // Only the temperature setpoint element is handled. Any other name returns early.
            if (GetInstallationTag(pirNav.Name, "") != InstallationTags.option_signalconsumedmode_temp_setpoints_parameters)
            {
                return;
            }

            XPathNodeIterator ni = null;
            if (pirNav.IsNode)
            {
                // Child elements are read one by one under the single try below.
                ni = pirNav.SelectChildren(pirNav.NodeType);
                try
                {
                    while (ni.MoveNext())
                    {
                        XPathNavigator scOptNav = ni.Current.Clone();

                        InstallationTags nativeOptiontag = GetInstallationTag(scOptNav.Name, "");

                        switch (nativeOptiontag)
                        {
                            // The rising and falling flags are parsed with Convert.ToBoolean, so
                            // only "true" or "false" text, in any case, is accepted.
                            case InstallationTags.is_rising:
                                scTempModeOpt.IsRising = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_falling:
                                scTempModeOpt.IsFalling = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_every_change:
                                scTempModeOpt.IsEveryChange = Convert.ToBoolean(scOptNav.Value);
                                break;
                            // On this option is_long writes IsLongPulse and is_verylong writes
                            // IsVeryLongPulse, unlike the signal-consumed block, where they write
                            // IsLong and IsVeryLong.
                            case InstallationTags.is_long:
                                scTempModeOpt.IsLongPulse = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_verylong:
                                scTempModeOpt.IsVeryLongPulse = Convert.ToBoolean(scOptNav.Value);
                                break;
                                
                            // This visibility flag is stored like the mode flags and is read
                            // independently of them.
                            case InstallationTags.are_long_verylong_visible:
                                scTempModeOpt.AreLongVeryLongVisible = Convert.ToBoolean(scOptNav.Value);
                                break;

                            // Unrecognised tags, including the signal-consumed block's extra
                            // flags, are traced and not applied here.
                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + nativeOptiontag.ToString() + ">.");
                                break;

                        }
                    }
                }
                catch (Exception exx)
                {
                    // The first exception stops the loop, and the flags read before it stay set.
                    _logger.Error(exx.Message);
                }
            }
        }

        /// <summary>
        /// Ipotesi: il padre è il parametro che vuole supportare la modalità di scelta del led + colore..
        /// </summary>        
        /// <param name="pirNav"></param>
        /// <param name="opt"></param>
        private void SubResumeOption_LedColorConsumedMode(XPathNavigator pirNav, OptionLedColorConsumedMode opt)
        {
            // Only the LED colour element is handled. Other names return at once.
            if (GetInstallationTag(pirNav.Name, "") != InstallationTags.option_led_color_consumed_mode)
            {
                return;
            }

            XPathNodeIterator ni = null;
            if (pirNav.IsNode)
            {
                // The element's child elements are enumerated under one try.
                ni = pirNav.SelectChildren(pirNav.NodeType);
                try
                {
                    while (ni.MoveNext())
                    {
                        XPathNavigator navOpt = ni.Current.Clone();

                        InstallationTags nativeOptiontag = GetInstallationTag(navOpt.Name, "");

                        switch (nativeOptiontag)
                        {
                            // Blue and white are two separate booleans. This method does not
                            // enforce that only one of them is true, because each tag is simply
                            // copied as read.
                            case InstallationTags.led_color_blue:
                                opt.LedColorBlue = Convert.ToBoolean(navOpt.Value);
                                break;
                            case InstallationTags.led_color_white:
                                opt.LedColorWhite = Convert.ToBoolean(navOpt.Value);
                                break;

                            // Other child tags are traced and ignored.
                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + nativeOptiontag.ToString() + ">.");
                                break;

                        }
                    }
                }
                catch (Exception exx)
                {
                    // A bad boolean text ends the loop and is logged by message only.
                    _logger.Error(exx.Message);
                }
            }
        }

        /// <summary>
        /// Ipotesi: il padre è il parametro che vuole supportare la modalità di spinta per cronotermostato.
        /// </summary>        
        /// <param name="pirNav"></param>
        /// <param name="opt"></param>
        private void SubResumeOption_TemdisPushButtonConsumedMode(XPathNavigator pirNav, OptionTemdisPushButtonConsumedMode opt)
        {
            // Only the thermostat push-button element is handled. Other names return without
            // changes.
            if (GetInstallationTag(pirNav.Name, "") != InstallationTags.option_temdis_push_button_consumed_mode)
            {
                return;
            }

            XPathNodeIterator ni = null;
            if (pirNav.IsNode)
            {
                // Child elements are visited in document order.
                ni = pirNav.SelectChildren(pirNav.NodeType);
                try
                {
                    while (ni.MoveNext())
                    {
                        XPathNavigator navOpt = ni.Current.Clone();

                        InstallationTags nativeOptiontag = GetInstallationTag(navOpt.Name, "");

                        switch (nativeOptiontag)
                        {
                            // Each of these tags maps to one boolean property through
                            // Convert.ToBoolean, so the text must be "true" or "false" in any
                            // case.
                            case InstallationTags.show_time:
                                opt.ShowTime = Convert.ToBoolean(navOpt.Value);
                                break;
                            case InstallationTags.show_troom:
                                opt.ShowTroom = Convert.ToBoolean(navOpt.Value);
                                break;
                            case InstallationTags.toggle_off_t1:
                                opt.ToggleOffT1 = Convert.ToBoolean(navOpt.Value);
                                break;
                            case InstallationTags.t_external:
                                opt.TExternal = Convert.ToBoolean(navOpt.Value);
                                break;
                            // The not_used tag is still read into NotUsed, so a value stored under
                            // it survives a save and reload.
                            case InstallationTags.not_used:
                                opt.NotUsed = Convert.ToBoolean(navOpt.Value);
                                break;
                            // The visibility flag for the external temperature option is
                            // independent of TExternal itself.
                            case InstallationTags.show_t_external_option:
                                opt.ShowTExternalOption = Convert.ToBoolean(navOpt.Value);
                                break;

                            // Unknown tags are traced and skipped.
                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + nativeOptiontag.ToString() + ">.");
                                break;

                        }
                    }
                }
                catch (Exception exx)
                {
                    // Failures are logged, and the option keeps whatever was assigned before the
                    // failing child.
                    _logger.Error(exx.Message);
                }
            }
        }

        /// <summary>
        /// Ipotesi: il padre è il parametro che vuole supportare la modalità di reset del conteggio delle ore, e dire visto che
        /// questo ha già le temperature... è stato preso da lì...
        /// </summary>        
        /// <param name="pirNav"></param>
        /// <param name="scTempModeOpt"></param>
        private void SubResumeOption_SignalConsumedModeForHourCountingReset(XPathNavigator pirNav, OptionSignalHourCountingResetConsumedMode scTempModeOpt)
        {
            // Only the hour-counting reset element is handled. It uses the same child tags as the
            // temperature setpoint block but a different parent tag and option type.
            if (GetInstallationTag(pirNav.Name, "") != InstallationTags.option_signalconsumedmode_HourCountingReset_parameters)
            {
                return;
            }

            XPathNodeIterator ni = null;
            if (pirNav.IsNode)
            {
                // Child elements are enumerated in document order.
                ni = pirNav.SelectChildren(pirNav.NodeType);
                try
                {
                    while (ni.MoveNext())
                    {
                        XPathNavigator scOptNav = ni.Current.Clone();

                        InstallationTags nativeOptiontag = GetInstallationTag(scOptNav.Name, "");

                        switch (nativeOptiontag)
                        {
                            // The mapping matches the temperature setpoint block: is_rising and
                            // is_falling go to IsRising and IsFalling, and is_every_change goes to
                            // IsEveryChange.
                            case InstallationTags.is_rising:
                                scTempModeOpt.IsRising = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_falling:
                                scTempModeOpt.IsFalling = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_every_change:
                                scTempModeOpt.IsEveryChange = Convert.ToBoolean(scOptNav.Value);
                                break;
                            // Here too, is_long and is_verylong write IsLongPulse and
                            // IsVeryLongPulse.
                            case InstallationTags.is_long:
                                scTempModeOpt.IsLongPulse = Convert.ToBoolean(scOptNav.Value);
                                break;
                            case InstallationTags.is_verylong:
                                scTempModeOpt.IsVeryLongPulse = Convert.ToBoolean(scOptNav.Value);
                                break;
                                
                            // This visibility flag is read the same way as in the temperature
                            // block.
                            case InstallationTags.are_long_verylong_visible:
                                scTempModeOpt.AreLongVeryLongVisible = Convert.ToBoolean(scOptNav.Value);
                                break;

                            // Unknown tags are traced and skipped.
                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + nativeOptiontag.ToString() + ">.");
                                break;

                        }
                    }
                }
                catch (Exception exx)
                {
                    // A failing child ends the loop, and the values already read remain.
                    _logger.Error(exx.Message);
                }
            }
        }

        /// <summary>
        /// Ipotesi: il padre è il parametro che vuole supportare la modalità di deserializzazione di una soglia, atta a inviare messaggi di alarmi se il valore supera tale soglia.
        /// </summary>        
        /// <param name="pirNav"></param>
        /// <param name="thresholdOpt"></param>
        private void SubResumeOption_Threshold(XPathNavigator pirNav, OptionThreshold thresholdOpt)
        {
            // Only the threshold element is handled. Other names return without changes.
            if (GetInstallationTag(pirNav.Name, "") != InstallationTags.option_threshold_parameters)
            {
                return;
            }

            XPathNodeIterator ni = null;
            if (pirNav.IsNode)
            {
                // The threshold's child elements are read one by one.
                ni = pirNav.SelectChildren(pirNav.NodeType);
                try
                {
                    while (ni.MoveNext())
                    {
                        XPathNavigator scOptNav = ni.Current.Clone();

                        InstallationTags nativeOptiontag = GetInstallationTag(scOptNav.Name, "");

                        switch (nativeOptiontag)
                        {
                            // The threshold is a double. For example, "30.5" gives 30.5. The
                            // action values below are ints, so text like "1.0" throws for them.
                            case InstallationTags.threshold:
                                thresholdOpt.ThresholdValue= scOptNav.ValueAsDouble;
                                break;
                            
                            // The action value and its bounds are read as they stand. Nothing here
                            // checks that the value lies between min and max.
                            case InstallationTags.threshold_action_value:
                                thresholdOpt.ThresholdActionValue=scOptNav.ValueAsInt;
                                break;

                            // The lower bound of the action value, read as an int.
                            case InstallationTags.threshold_action_value_min:
                                thresholdOpt.ThresholdActionValueMinValue = scOptNav.ValueAsInt;
                                break;

                            // The upper bound of the action value, read as an int. Min and max may
                            // arrive in either order.
                            case InstallationTags.threshold_action_value_max:
                                thresholdOpt.ThresholdActionValueMaxValue = scOptNav.ValueAsInt;
                                break;

                            // The hysteresis tag is a double stored in the property named
                            // Hystersys.
                            case InstallationTags.hysteresis:
                                thresholdOpt.Hystersys = scOptNav.ValueAsDouble;
                                break;

                            // The activation flag uses Convert.ToBoolean, so only "true" or
                            // "false" text, in any case, is accepted.
                            case InstallationTags.is_activated:
                                thresholdOpt.IsActivated = Convert.ToBoolean(scOptNav.Value);
                                break;

                            // Unknown tags are traced and skipped.
                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + nativeOptiontag.ToString() + ">.");
                                break;

                        }
                    }
                }
                catch (Exception exx)
                {
                    // Errors end the loop and are logged. The threshold keeps the values read
                    // before the error.
                    _logger.Error(exx.Message);
                }
            }
        }

        /// <summary>
        /// Gestisce i valori per il rilevatore di movimento senza led.
        /// </summary>        
        /// <param name="pirNav"></param>
        /// <param name="pirOpt"></param>
        private void SubResumeOption_Pir_NoLedModule(XPathNavigator pirNav, OptionPirNoLedModule pirOpt)
        {
            // Only the PIR-without-LED element is handled. Other names return at once.
            if (GetInstallationTag(pirNav.Name, "") != InstallationTags.option_pirmodule_noled_parameters)
            {
                return;
            }


            XPathNodeIterator ni = null;
            if (pirNav.IsNode)
            {
                // Child elements are enumerated under a single try, so one bad value ends the
                // whole block.
                ni = pirNav.SelectChildren(pirNav.NodeType);
                try
                {
                    while (ni.MoveNext())
                    {
                        XPathNavigator pirOptNav = ni.Current.Clone();

                        InstallationTags pirOptiontag = GetInstallationTag(pirOptNav.Name, "");
                        switch (pirOptiontag)
                        {
                            // The pulse count, threshold and window for movement, alarm and
                            // presence are all ints. Text like "3" works, while "3.0" throws.
                            case InstallationTags.movment_pir_pulses:
                                pirOpt.MovmentPirPulses = pirOptNav.ValueAsInt;

                                break;
                            // Both spellings of the movement threshold tag feed MovmentThreshold,
                            // so files that use either spelling load the same way.
                            case InstallationTags.movment_threshold:
                            case InstallationTags.movment_thresold:
                                pirOpt.MovmentThreshold = pirOptNav.ValueAsInt;
                                break;
                            case InstallationTags.movment_window:
                                pirOpt.MovmentWindow = pirOptNav.ValueAsInt;
                                break;
                            // The alarm settings use the same int triple as movement.
                            case InstallationTags.alarm_pir_pulses:
                                pirOpt.AlarmPirPulses = pirOptNav.ValueAsInt;
                                break;
                            case InstallationTags.alarm_threshold:
                                pirOpt.AlarmThreshold = pirOptNav.ValueAsInt;
                                break;
                            case InstallationTags.alarm_window:
                                pirOpt.AlarmWindow = pirOptNav.ValueAsInt;
                                break;
                            // The presence settings use the same int triple as movement.
                            case InstallationTags.presence_pir_pulses:
                                pirOpt.PresencePirPulses = pirOptNav.ValueAsInt;
                                break;
                            // As with movement, both spellings of the presence threshold tag write
                            // PresenceThreshold.
                            case InstallationTags.presence_threshold:
                            case InstallationTags.presence_thresold:
                                pirOpt.PresenceThreshold = pirOptNav.ValueAsInt;
                                break;
                            case InstallationTags.presence_window:
                                pirOpt.PresenceWindow = pirOptNav.ValueAsInt;
                                break;
                            // The A/B flags for movement, presence and alarm are separate booleans
                            // parsed with Convert.ToBoolean.
                            case InstallationTags.movement_a:
                                pirOpt.MovementA = Convert.ToBoolean(pirOptNav.Value);
                                break;
                            case InstallationTags.movement_b:
                                pirOpt.MovementB = Convert.ToBoolean(pirOptNav.Value);
                                break;
                            case InstallationTags.presence_a:
                                pirOpt.PresenceA = Convert.ToBoolean(pirOptNav.Value);
                                break;
                            case InstallationTags.presence_b:
                                pirOpt.PresenceB = Convert.ToBoolean(pirOptNav.Value);
                                break;
                            case InstallationTags.alarm_a:
                                pirOpt.AlarmA = Convert.ToBoolean(pirOptNav.Value);
                                break;
                            case InstallationTags.alarm_b:
                                pirOpt.AlarmB = Convert.ToBoolean(pirOptNav.Value);
                                break;

                            // Each intensity level comes as a pair: the chosen flag and an enabled
                            // flag. Both are copied as read, with no check between them.
                            case InstallationTags.low_intensity:
                                pirOpt.LowIntensity = Convert.ToBoolean(pirOptNav.Value);
                                break;
                            case InstallationTags.is_low_intensity_enabled:
                                pirOpt.IsLowIntensityEnabled = Convert.ToBoolean(pirOptNav.Value);
                                break;

                            // The auto intensity pair is read the same way as low.
                            case InstallationTags.auto_intensity:
                                pirOpt.AutoIntensity = Convert.ToBoolean(pirOptNav.Value);
                                break;
                            case InstallationTags.is_auto_intensity_enabled:
                                pirOpt.IsAutoIntensityEnabled = Convert.ToBoolean(pirOptNav.Value);
                                break;

                            // The high intensity pair is read the same way as low.
                            case InstallationTags.high_intensity:
                                pirOpt.HighIntensity = Convert.ToBoolean(pirOptNav.Value);
                                break;
                            case InstallationTags.is_high_intensity_enabled:
                                pirOpt.IsHighIntensityEnabled = Convert.ToBoolean(pirOptNav.Value);
                                break;


                            // Any other tag is traced and ignored.
                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + pirOptiontag.ToString() + ">.");
                                break;

                        }

                    }
                }
                catch (Exception exx)
                {
                    // The exception message is logged, and the option keeps the values assigned
                    // before the failure.
                    _logger.Error(exx.Message);
                }
            }
        }

        /// <summary>
        /// Gestisce l'opzione del cronotermostato touch display in serie LS2.
        /// </summary>
        /// <param name="temdisNav"></param>
        /// <param name="temdisOpt"></param>
        private void SubResumeOption_TemdisLs2Module(XPathNavigator temdisNav, OptionLs2TemdisModule temdisOpt)
        {
            // Only the LS2 thermostat display element is handled. Other names return without
            // changes.
            if (GetInstallationTag(temdisNav.Name, "") != InstallationTags.option_temdis_ls2_module_parameters)
            {
                return;
            }

            XPathNodeIterator ni = null;
            if (temdisNav.IsNode)
            {
                // Child elements are enumerated in document order.
                ni = temdisNav.SelectChildren(temdisNav.NodeType);
                try
                {
                    while (ni.MoveNext())
                    {
                        XPathNavigator temdisOptNav = ni.Current.Clone();

                        // The tag is resolved before the emptiness check, but it is only used
                        // inside it.
                        InstallationTags temdisOptnTag = GetInstallationTag(temdisOptNav.Name, "");

                        // deserializzo solo se ha figli
                        if (!temdisOptNav.IsEmptyElement && temdisOptNav.HasChildren)
                        {
                            // Children are read only when they are non-empty and have child nodes.
                            // <show_t1/> and <show_t1></show_t1> are skipped and leave the
                            // property as it was, whereas in the other blocks empty text would
                            // reach Convert.ToBoolean and throw. Unknown empty tags are not traced
                            // either.
                            switch (temdisOptnTag)
                            {

                                // The display flags use Convert.ToBoolean, so text like "True" or
                                // "false" is accepted and anything else throws.
                                case InstallationTags.show_t1:
                                    temdisOpt.ShowT1 = Convert.ToBoolean(temdisOptNav.Value);
                                    break;
                                case InstallationTags.show_troom:
                                    temdisOpt.ShowTroom = Convert.ToBoolean(temdisOptNav.Value);
                                    break;

                                // The timeouts are doubles read through the XML reader. For
                                // example, "7.5" gives 7.5, and a comma decimal throws.
                                case InstallationTags.adjustment_timeout:
                                    temdisOpt.AdjustmentTimeout = temdisOptNav.ValueAsDouble;
                                    break;

                                case InstallationTags.display_timeout:
                                    temdisOpt.DisplayTimeout = temdisOptNav.ValueAsDouble;
                                    break;

                                // The blue and white backlight colours are separate booleans, each
                                // copied as read.
                                case InstallationTags.display_backlight_color_blue:
                                    temdisOpt.DisplayBackLightColorBlue = Convert.ToBoolean(temdisOptNav.Value);
                                    break;

                                case InstallationTags.display_backlight_color_white:
                                    temdisOpt.DisplayBackLightColorWhite = Convert.ToBoolean(temdisOptNav.Value);
                                    break;

                                // There are four backlight mode flags, each stored independently.
                                // Nothing here makes them mutually exclusive.
                                case InstallationTags.display_backlight_mode_off:
                                    temdisOpt.DisplayBackLightModeOff = Convert.ToBoolean(temdisOptNav.Value);
                                    break;

                                case InstallationTags.display_backlight_mode_always_on:
                                    temdisOpt.DisplayBackLightModeAlwaysOn = Convert.ToBoolean(temdisOptNav.Value);
                                    break;

                                case InstallationTags.display_backlight_mode_on_with_display_tout:
                                    temdisOpt.DisplayBackLightModeOnWithDisplayTout = Convert.ToBoolean(temdisOptNav.Value);
                                    break;

                                case InstallationTags.display_backlight_modeenable_from_control_status:
                                    temdisOpt.DisplayBackLightModeEnableFromControlStatus = Convert.ToBoolean(temdisOptNav.Value);
                                    break;

                                // The resolution flag is a boolean and has no effect on the
                                // setpoints read below.
                                case InstallationTags.set_resolution_as_01:
                                    temdisOpt.SetResolutionAs01 = Convert.ToBoolean(temdisOptNav.Value);
                                    break;

                                // The setpoint limits are doubles. Nothing here checks that
                                // MinSetpoint is not above MaxSetpoint.
                                case InstallationTags.max_setpoint:
                                    temdisOpt.MaxSetpoint = temdisOptNav.ValueAsDouble;
                                    break;

                                case InstallationTags.min_setpoint:
                                    temdisOpt.MinSetpoint = temdisOptNav.ValueAsDouble;
                                    break;

                                // The intensity flags share tag names with the PIR block but are
                                // written to this option's own properties.
                                case InstallationTags.auto_intensity:
                                    temdisOpt.AutoIntensity = Convert.ToBoolean(temdisOptNav.Value);
                                    break;

                                case InstallationTags.low_intensity:
                                    temdisOpt.LowIntensity = Convert.ToBoolean(temdisOptNav.Value);
                                    break;

                                case InstallationTags.high_intensity:
                                    temdisOpt.HighIntensity = Convert.ToBoolean(temdisOptNav.Value);
                                    break;

                                // The hide_heating_cooling_icons tag writes
                                // DisplayHideHeatingCoolingIcons.
                                case InstallationTags.hide_heating_cooling_icons:
                                    temdisOpt.DisplayHideHeatingCoolingIcons = Convert.ToBoolean(temdisOptNav.Value);
                                    break;

                                // Unknown non-empty tags are traced and skipped.
                                default:
                                    _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + temdisOptnTag.ToString() + ">.");
                                    break;


                            }
                        }
                    }
                }
                catch (Exception exx)
                {
                    // The first failing child ends the loop. The error is logged, and earlier
                    // values remain.
                    _logger.Error(exx.Message);
                }
            }
        }

    	#endregion Metodi di supporto per deserializzazione (particolarmente complessi)
    }
}
