/*
 * Restores option objects from installation XML by copying the child elements of one option node
 * onto an already created option instance. Each method first checks, through GetInstallationTag,
 * that the navigator sits on the node whose tag matches its option type, and returns without
 * touching the option otherwise, so a caller can offer the same node to several of these methods.
 * For a matching node it walks the child elements in document order, maps each child name to an
 * InstallationTags value and converts the child's text into the matching property, with enum names
 * going through Enum.TryParse and numbers and flags through Convert or ValueAsDouble. Names with
 * no case are written to the trace log. A conversion that throws ends the walk and is logged as an
 * error, so properties set before it keep their new values and later ones keep their old values.
 * The methods share only _logger and, for the simple Dupline option, a channel dictionary held by
 * DeserializationHelper.
 */
#region

using System;
using System.Diagnostics;
using System.Xml.XPath;
using NLog;
using FENTATIA.DataAccess;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel;

#endregion

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationDeserializer : Deserializer<InstallationTags>
    {
		/// <summary>
		/// Fills the falling and rising edge commands of a type 1 digital input work mode; the node
		/// must carry the option_digital_input_and_function_type_1workmode tag, and a child that is
		/// missing leaves its property as it was.
		/// </summary>
		private void SubResumeOptionDigitalInputAndFunctionType1WorkMode(XPathNavigator navigator, OptionDigitalInputAndFunctionType1WorkMode option)
		{
		    // Tag check first, so a node of another option type is ignored and the option object
		    // stays unchanged.
		    if (GetInstallationTag(navigator.Name, "") != InstallationTags.option_digital_input_and_function_type_1workmode) return;
		    if (!navigator.IsNode) return;
		    // Asks for children of the same node type as the option node, which for an element
		    // node yields its child elements and skips text and comment nodes in between.
		    var optionNavigator = navigator.SelectChildren(navigator.NodeType);
		    try
		    {
		        while (optionNavigator.MoveNext())
		        {
		            // Works on a clone of the current child, so reading its name and value does
		            // not depend on the iterator's position as MoveNext advances.
		            var pirNav = optionNavigator.Current.Clone();
		            // When a tag appears more than once under the node, each occurrence is
		            // assigned in turn, so the last one in the document wins.
		            switch (GetInstallationTag(pirNav.Name, ""))
		            {
		                case InstallationTags.selected_falling_option:
		                    var f = WorkModeEventCommands.NoAction;
                            // The bool result of TryParse is not checked, so f is assigned either
                            // way; TryParse accepts an enum member name (case-sensitive here) or a
                            // number, so "2" gives the member whose value is 2, or simply the
                            // value 2 if no member has it, and text it cannot parse leaves the
                            // enum's zero value in f.
                            Enum.TryParse(pirNav.Value, out f);
                            option.SelectedFallingOption = f;
		                    break;
		                case InstallationTags.selected_rising_option:
		                    var s = WorkModeEventCommands.NoAction;
                            Enum.TryParse(pirNav.Value, out s);
                            option.SelectedRisingOption = s;
		                    break;
                        // Unknown children are not an error: they are traced with their mapped tag
                        // and the walk goes on to the next sibling.
                        default:
                            if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav.Name, "") + ">.");
		                    break;
		            }
		        }
		    }
		    catch (Exception e)
		    {
                // Only the message is logged and the method returns normally, so the caller cannot
                // tell that a child failed and the option may be only partly filled.
                if (_logger != null) _logger.Error(e.Message);
		    }
		}

		/// <summary>
		/// Restores the four push button commands, for the rising edge and for short, long and very
		/// long presses, each parsed into WorkModeEventCommands the same way as the edge commands
		/// of the type 1 input.
		/// </summary>
		private void SubResumeOptionPushButtonType2WorkMode(XPathNavigator navigator, OptionPushButtonType2WorkMode option)
		{
		    if (GetInstallationTag(navigator.Name, "") != InstallationTags.option_push_button_type_2_workmode) return;
		    if (!navigator.IsNode) return;
		    var optionNavigator = navigator.SelectChildren(navigator.NodeType);
		    try
		    {
		        while (optionNavigator.MoveNext())
		        {
		            var pirNav = optionNavigator.Current.Clone();
		            switch (GetInstallationTag(pirNav.Name, ""))
		            {
		                // Each case works on its own local initialised to NoAction before TryParse
		                // writes to it, and the result goes to the property whatever TryParse
		                // returns.
		                case InstallationTags.selected_rising_option:
		                    var r = WorkModeEventCommands.NoAction;
                            Enum.TryParse(pirNav.Value, out r);
		                    option.SelectedRisingOption = r;
		                    break;
                        case InstallationTags.selected_short_option:
		                    var s = WorkModeEventCommands.NoAction;
                            Enum.TryParse(pirNav.Value, out s);
		                    option.SelectedShortPulseOption = s;
		                    break;
                        case InstallationTags.selected_long_option:
		                    var l = WorkModeEventCommands.NoAction;
                            Enum.TryParse(pirNav.Value, out l);
		                    option.SelectedLongPulseOption = l;
		                    break;
                        case InstallationTags.selected_very_long_option:
		                    var v = WorkModeEventCommands.NoAction;
                            Enum.TryParse(pirNav.Value, out v);
		                    option.SelectedVeryLongPulseOption = v;
		                    break;
                        // Any child other than the four press commands, including
                        // selected_falling_option, reaches this branch and is only traced.
                        default:
                            if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav.Name, "") + ">.");
		                    break;
		            }
		        }
		    }
		    catch (Exception e)
		    {
                if (_logger != null) _logger.Error(e.Message);
		    }
		}

		/// <summary>
		/// Records the channel of a simple Dupline fast I/O option in the shared
		/// DeserializationHelper dictionary, keyed by the UId of the option's owner, instead of
		/// writing it to the option itself; code that reads the dictionary can only see channels
		/// whose nodes this method has already processed.
		/// </summary>
		private void SubResumeOptionSimpleDuplineFastIO(XPathNavigator navigator, OptionSimpleDuplineFastIO option)
		{
		    if (GetInstallationTag(navigator.Name, "") != InstallationTags.option_simple_dupline_fast_io) return;
		    if (!navigator.IsNode) return;
		    var optionNavigator = navigator.SelectChildren(navigator.NodeType);
		    try
		    {
		        while (optionNavigator.MoveNext())
		        {
		            var pirNav = optionNavigator.Current.Clone();
		            switch (GetInstallationTag(pirNav.Name, ""))
		            {
		                case InstallationTags.current_channel:
		                    // With no owner, the child is skipped and its text is never converted,
		                    // so an invalid value throws nothing; if the owner's UId is already a
		                    // key, the first channel stored is kept and later ones are dropped,
		                    // and text that is not an integer throws before Add, so nothing is
		                    // stored for that owner.
		                    if (option.Owner != null && !DeserializationHelper.DictionarySimpleDuplineChannelsDeserialization.ContainsKey(option.Owner.UId)) DeserializationHelper.DictionarySimpleDuplineChannelsDeserialization.Add(option.Owner.UId, Convert.ToInt32(pirNav.Value));
		                    break;
                        default:
                            if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav.Name, "") + ">.");
		                    break;
		            }
		        }
		    }
		    catch (Exception e)
		    {
                if (_logger != null) _logger.Error(e.Message);
		    }
		}

		/// <summary>
		/// Restores the falling and rising edge commands of the only-toggle variant of the type 1
		/// digital input; the code matches the full type 1 method, apart from the tag it checks
		/// first.
		/// </summary>
		private void SubResumeOptionDigitalInputAndFunctionType1OnlyToggleWorkMode(XPathNavigator navigator, OptionDigitalInputAndFunctionType1OnlyToggleWorkMode option)
		{
		    if (GetInstallationTag(navigator.Name, "") != InstallationTags.option_digital_input_and_function_type_1_only_toggle_workmode) return;
		    if (!navigator.IsNode) return;
		    var optionNavigator = navigator.SelectChildren(navigator.NodeType);
		    try
		    {
		        while (optionNavigator.MoveNext())
		        {
		            var pirNav = optionNavigator.Current.Clone();
		            switch (GetInstallationTag(pirNav.Name, ""))
		            {
		                case InstallationTags.selected_falling_option:
		                    var f = WorkModeEventCommands.NoAction;
                            Enum.TryParse(pirNav.Value, out f);
                            option.SelectedFallingOption = f;
		                    break;
		                case InstallationTags.selected_rising_option:
		                    var r = WorkModeEventCommands.NoAction;
                            Enum.TryParse(pirNav.Value, out r);
                            option.SelectedRisingOption = r;
		                    break;
                        default:
                            if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav.Name, "") + ">.");
		                    break;
		            }
		        }
		    }
		    catch (Exception e)
		    {
                if (_logger != null) _logger.Error(e.Message);
		    }
		}

		/// <summary>
		/// Restores which output a PID connected output option uses, as one AvailablesOutput value
		/// read from the selected_option child.
		/// </summary>
		private void SubResumeOptionConnectedOutputTypePid(XPathNavigator navigator, OptionConnectedOutputTypePid option)
		{
		    if (GetInstallationTag(navigator.Name, "") != InstallationTags.option_connected_output_type_pid) return;
		    if (!navigator.IsNode) return;
		    var optionNavigator = navigator.SelectChildren(navigator.NodeType);
		    try
		    {
		        while (optionNavigator.MoveNext())
		        {
		            var pirNav = optionNavigator.Current.Clone();
		            switch (GetInstallationTag(pirNav.Name, ""))
		            {
		                case InstallationTags.selected_option:
		                    // The local starts as AvailablesOutput.Default, but when TryParse
		                    // fails it writes the enum's zero value, and that value is what is
		                    // assigned.
		                    var t = AvailablesOutput.Default;
                            Enum.TryParse(pirNav.Value, out t);
                            option.SelectedOption = t;
		                    break;
                        default:
                            if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav.Name, "") + ">.");
		                    break;
		            }
		        }
		    }
		    catch (Exception e)
		    {
                if (_logger != null) _logger.Error(e.Message);
		    }
		}

		/// <summary>
		/// Restores the same four push button commands as the type 2 work mode for the only-toggle
		/// variant; only the tag checked first differs.
		/// </summary>
		private void SubResumeOptionPushButtonType2OnlyToggleWorkMode(XPathNavigator navigator, OptionPushButtonType2OnlyToggleWorkMode option)
		{
		    if (GetInstallationTag(navigator.Name, "") != InstallationTags.option_push_button_type_2_only_toggle_workmode) return;
		    if (!navigator.IsNode) return;
		    var optionNavigator = navigator.SelectChildren(navigator.NodeType);
		    try
		    {
		        while (optionNavigator.MoveNext())
		        {
		            var pirNav = optionNavigator.Current.Clone();
		            switch (GetInstallationTag(pirNav.Name, ""))
		            {
		                case InstallationTags.selected_rising_option:
		                    var r = WorkModeEventCommands.NoAction;
                            Enum.TryParse(pirNav.Value, out r);
		                    option.SelectedRisingOption = r;
		                    break;
                        case InstallationTags.selected_short_option:
		                    var s = WorkModeEventCommands.NoAction;
                            Enum.TryParse(pirNav.Value, out s);
		                    option.SelectedShortPulseOption = s;
		                    break;
                        case InstallationTags.selected_long_option:
		                    var l = WorkModeEventCommands.NoAction;
                            Enum.TryParse(pirNav.Value, out l);
		                    option.SelectedLongPulseOption = l;
		                    break;
                        case InstallationTags.selected_very_long_option:
		                    var v = WorkModeEventCommands.NoAction;
                            Enum.TryParse(pirNav.Value, out v);
		                    option.SelectedVeryLongPulseOption = v;
		                    break;
                        default:
                            if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav.Name, "") + ">.");
		                    break;
		            }
		        }
		    }
		    catch (Exception e)
		    {
                if (_logger != null) _logger.Error(e.Message);
		    }
		}

		/// <summary>
		/// Restores a rollerblind or window work mode: the short and long press actions as
		/// RollerblindWindowsOptions, the current function as raw text, a push button flag, and the
		/// step and movement values for position and tilt as integers.
		/// </summary>
		private void SubResumeOptionRollerblindWindowWorkMode(XPathNavigator navigator, OptionRollerblindWindowWorkMode option)
		{
		    if (GetInstallationTag(navigator.Name, "") != InstallationTags.option_rollerblind_window_workmode) return;
			if (!navigator.IsNode) return;
			var optionNavigator = navigator.SelectChildren(navigator.NodeType);
			try
			{
				while (optionNavigator.MoveNext())
				{
					var pirNav = optionNavigator.Current.Clone();
					switch (GetInstallationTag(pirNav.Name, ""))
					{
						case InstallationTags.selected_long_option:
							var l = RollerblindWindowsOptions.NoneAction;
                            Enum.TryParse(pirNav.Value, out l);
                            option.SelectedLongOption = l;
							break;
						case InstallationTags.selected_short_option:
							var s = RollerblindWindowsOptions.NoneAction;
                            Enum.TryParse(pirNav.Value, out s);
							option.SelectedShortOption = s;
							break;
						case InstallationTags.current_function:
						    // Stored as the element's text without conversion, so an empty element
						    // gives an empty string and can never throw here.
						    option.CurrentFunction = pirNav.Value;
							break;
						case InstallationTags.is_push_button_signal:
						    // Convert.ToBoolean accepts "True" or "False" in any letter case; "1",
						    // "yes" or any other text throws a FormatException, which ends the
						    // walk through the catch below.
						    option.IsPushButtonSignal = Convert.ToBoolean(pirNav.Value);
							break;
						case InstallationTags.step_position_0:
						    // Convert.ToInt32 on the element text uses the current culture; "12"
						    // gives 12, while "12.5" or a value past Int32.MaxValue throws, and
						    // every step and movement value after that child in the document keeps
						    // its previous value.
						    option.StepPosition0 = Convert.ToInt32(pirNav.Value);
							break;
						case InstallationTags.step_position_100:
						    option.StepPosition100 = Convert.ToInt32(pirNav.Value);
							break;
						case InstallationTags.step_tilt_0:
						    option.StepTilt0 = Convert.ToInt32(pirNav.Value);
							break;
						case InstallationTags.step_tilt_100:
						    option.StepTilt100 = Convert.ToInt32(pirNav.Value);
							break;
						case InstallationTags.long_step_position_0:
						    option.LongStepPosition0 = Convert.ToInt32(pirNav.Value);
							break;
						case InstallationTags.long_step_position_100:
						    option.LongStepPosition100 = Convert.ToInt32(pirNav.Value);
							break;
						case InstallationTags.long_step_tilt_0:
						    option.LongStepTilt0 = Convert.ToInt32(pirNav.Value);
							break;
						case InstallationTags.long_step_tilt_100:
						    option.LongStepTilt100 = Convert.ToInt32(pirNav.Value);
							break;
						case InstallationTags.long_movement_to_movement_xx:
						    option.LongMovementToMovementXX = Convert.ToInt32(pirNav.Value);
							break;
						case InstallationTags.long_movement_to_tilt_yy:
						    option.LongMovementToTiltYY = Convert.ToInt32(pirNav.Value);
							break;
						case InstallationTags.short_movement_to_movement_xx:
						    option.ShortMovementToMovementXX = Convert.ToInt32(pirNav.Value);
							break;
						case InstallationTags.short_movement_to_tilt_yy:
						    option.ShortMovementToTiltYY = Convert.ToInt32(pirNav.Value);
							break;
						default:
							if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav.Name, "") + ">.");
							break;
					}
				}
			}
			catch (Exception e)
			{
				if (_logger != null) _logger.Error(e.Message);
			}
		}

		/// <summary>
		/// Restores a signal counter option: which events are enabled (rising, falling, every
		/// change, short, very long), the push button flag, whether values to set are shown, and
		/// the values for rising, short and very long events as doubles.
		/// </summary>
		private void SubResumeOptionSignalCounterFxConsumedMode(XPathNavigator navigator, OptionSignalCounterFxConsumedMode option)
		{
		    if (GetInstallationTag(navigator.Name, "") != InstallationTags.option_signal_counter_fx_consumed_mode) return;
			if (!navigator.IsNode) return;
			var optionNavigator = navigator.SelectChildren(navigator.NodeType);
			try
			{
				while (optionNavigator.MoveNext())
				{
					var pirNav = optionNavigator.Current.Clone();
					switch (GetInstallationTag(pirNav.Name, ""))
					{
						case InstallationTags.is_rising_enabled:
						    option.IsRisingEnabled = Convert.ToBoolean(pirNav.Value);
							break;
						case InstallationTags.is_falling_enabled:
							option.IsFallingEnabled = Convert.ToBoolean(pirNav.Value);
							break;
						case InstallationTags.is_every_changed_enabled:
							option.IsEveryChangeEnabled = Convert.ToBoolean(pirNav.Value);
							break;
						case InstallationTags.is_short_enabled:
							option.IsShortEnabled = Convert.ToBoolean(pirNav.Value);
							break;
						case InstallationTags.is_very_long_enabled:
							option.IsVeryLongEnabled = Convert.ToBoolean(pirNav.Value);
							break;
						case InstallationTags.is_push_button_signal:
						    option.IsPushButtonSignal = Convert.ToBoolean(pirNav.Value);
							break;
						case InstallationTags.rising_value:
						    // ValueAsDouble converts with XML number rules, independent of
						    // culture, so "2.5" gives 2.5 while "2,5" throws and ends the walk.
						    option.RisingValue = pirNav.ValueAsDouble;
							break;
						case InstallationTags.short_value:
						    option.ShortValue = pirNav.ValueAsDouble;
							break;
						case InstallationTags.very_long_value:
						    option.VeryLongValue = pirNav.ValueAsDouble;
							break;
						// The show_value_to_set tag feeds ShowValuesToSet, and
						// is_every_changed_enabled above feeds IsEveryChangeEnabled; tag and
						// property names differ slightly, so both must be kept in step when
						// renaming.
						case InstallationTags.show_value_to_set:
						    option.ShowValuesToSet = Convert.ToBoolean(pirNav.Value);
							break;
						default:
							if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav.Name, "") + ">.");
							break;
					}
				}
			}
			catch (Exception e)
			{
				if (_logger != null) _logger.Error(e.Message);
			}
		}
       /// <summary>
       /// Restores a dimmer interface option: the selected options value and the selected
       /// interface, both held as DimmerInterfaceOptions.
       /// </summary>
       private void SubResumeOptionIglassDimmerInterface(XPathNavigator navigator, OptionIglassDimmerInterface option)
		{
		    if (GetInstallationTag(navigator.Name, "") != InstallationTags.option_iglass_dimmer_interface) return;
		    if (!navigator.IsNode) return;
		    var optionNavigator = navigator.SelectChildren(navigator.NodeType);
		    try
		    {
		        while (optionNavigator.MoveNext())
		        {
		            var pirNav = optionNavigator.Current.Clone();
		            switch (GetInstallationTag(pirNav.Name, ""))
		            {
		                case InstallationTags.selected_dimmer_interfaces_options:
		                    var opt = DimmerInterfaceOptions.Opt_Off;
                            Enum.TryParse(pirNav.Value, out opt);
                            option.SelectedDimmerInterfacesOptions = opt;
		                    break;
                        case InstallationTags.selected_dimmer_interfaces:
		                    // This local starts from Dimmer_Interface_1 rather than Opt_Off, but a
		                    // failed parse still leaves the enum's zero value, because TryParse
		                    // overwrites its out argument.
		                    var dim = DimmerInterfaceOptions.Dimmer_Interface_1;
                            Enum.TryParse(pirNav.Value, out dim);
                            option.SelectedDimmerInterfaces = dim;
		                    break;
                        default:
                            if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav.Name, "") + ">.");
		                    break;
		            }
		        }
		    }
		    catch (Exception e)
		    {
                if (_logger != null) _logger.Error(e.Message);
		    }
		}

        /// <summary>
        /// Restores the reset actions taken on the rising and falling edges, read from the
        /// selected_rising_edge and selected_falling_edge children as ResetOptions values.
        /// </summary>
        private void SubResumeOptionResetOptionsActionWorkMode(XPathNavigator navigator, OptionResetOptionsActionWorkMode option)
		{
		    if (GetInstallationTag(navigator.Name, "") != InstallationTags.option_reset_options_action_workmode) return;
		    if (!navigator.IsNode) return;
		    var optionNavigator = navigator.SelectChildren(navigator.NodeType);
		    try
		    {
		        while (optionNavigator.MoveNext())
		        {
		            var pirNav = optionNavigator.Current.Clone();
		            switch (GetInstallationTag(pirNav.Name, ""))
		            {
		                case InstallationTags.selected_rising_edge:
		                    var r = ResetOptions.NoAction;
                            Enum.TryParse(pirNav.Value, out r);
                            option.SelectedRisingEdgeOptions = r;
		                    break;
                        case InstallationTags.selected_falling_edge:
		                    var f = ResetOptions.NoAction;
                            Enum.TryParse(pirNav.Value, out f);
                            option.SelectedFallingEdgeOptions = f;
		                    break;
                        default:
                            if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav.Name, "") + ">.");
		                    break;
		            }
		        }
		    }
		    catch (Exception e)
		    {
                if (_logger != null) _logger.Error(e.Message);
		    }
		}


		/// <summary>
		/// Restores the single selected options value of a temperature display interface option
		/// from its selected_temdis_interfaces_options child.
		/// </summary>
		private void SubResumeOptionIglassTemdisInterface(XPathNavigator navigator, OptionIglassTemdisInterface option)
		{
		    if (GetInstallationTag(navigator.Name, "") != InstallationTags.option_iglass_temdis_interface) return;
		    if (!navigator.IsNode) return;
		    var optionNavigator = navigator.SelectChildren(navigator.NodeType);
		    try
		    {
		        while (optionNavigator.MoveNext())
		        {
		            var pirNav = optionNavigator.Current.Clone();
		            switch (GetInstallationTag(pirNav.Name, ""))
		            {
		                case InstallationTags.selected_temdis_interfaces_options:
		                    var itd = TemdisInterfaceOptions.Opt_Off;
                            Enum.TryParse(pirNav.Value, out itd);
                            option.SelectedTemdisInterfacesOptions = itd;
		                    break;
                        default:
                            if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav.Name, "") + ">.");
		                    break;
		            }
		        }
		    }
		    catch (Exception e)
		    {
                if (_logger != null) _logger.Error(e.Message);
		    }
		}

        /// <summary>
        /// Restores the diagnostic repeater status flag from its one known child; from here on the
        /// node-type test wraps the walk in an if block instead of returning early, with the same
        /// effect.
        /// </summary>
        private void SubResumeOptionDiagnosticModuleRepeaterStatus(XPathNavigator pirNav, OptionDiagnosticModuleRepeaterStatus oco2m)
        {
            if (GetInstallationTag(pirNav.Name, "") != InstallationTags.option_diagnostic_module_repeater_status) return;

            // Declared outside the if so the walk below can use it; it stays null when the node
            // test fails and is not used after the block.
            XPathNodeIterator optionNavigator = null;

            if (pirNav.IsNode)
            {
                optionNavigator = pirNav.SelectChildren(pirNav.NodeType);
                try
                {
                    while (optionNavigator.MoveNext())
                    {
                        var pirNav2 = optionNavigator.Current.Clone();
                        switch (GetInstallationTag(pirNav2.Name, ""))
                        {
                            case InstallationTags.channel_with_good_diagnostic_status:
                                // The status is taken from the element text as a bool, so anything
                                // other than a true or false string throws and is logged below.
                                oco2m.ChannelWithGoodDiagnosticStatus = Convert.ToBoolean(pirNav2.Value);
                                break;
                            default:
                                if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav2.Name, "") + ">.");
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    if (_logger != null) _logger.Error(e.Message);
                }
            }
        }


        /// <summary>
        /// Restores a CO2 module option: the green to yellow and yellow to red thresholds and the
        /// backlight timeout as integers, and three flags choosing whether temperature, humidity
        /// and CO2 are shown on the home view.
        /// </summary>
        private void SubResumeOptionCO2Module(XPathNavigator pirNav, OptionCO2Module oco2m)
        {
            if (GetInstallationTag(pirNav.Name, "") != InstallationTags.option_co2_module) return;

            XPathNodeIterator optionNavigator = null;

            if (pirNav.IsNode)
            {
                optionNavigator = pirNav.SelectChildren(pirNav.NodeType);
                try
                {
                    while (optionNavigator.MoveNext())
                    {
                        var pirNav2 = optionNavigator.Current.Clone();
                        switch (GetInstallationTag(pirNav2.Name, ""))
                        {
                            case InstallationTags.green_to_yellow_threshold:
                                // Thresholds are read independently, so this method does not
                                // require the green to yellow value to stay below the yellow to
                                // red one; any such rule has to be kept by the option type or its
                                // callers.
                                oco2m.GreenToYellowThreshold = Convert.ToInt32(pirNav2.Value);
                                break;
                            case InstallationTags.yellow_to_red_threshold:
                                oco2m.YellowToRedThreshold = Convert.ToInt32(pirNav2.Value);
                                break;
                            case InstallationTags.back_light_timeout:
                                oco2m.BackLightTimeout = Convert.ToInt32(pirNav2.Value);
                                break;
                            case InstallationTags.home_temperature:
                                oco2m.HomeTemperature = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.home_humidity:
                                oco2m.HomeHumidity = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.home_co2:
                                oco2m.HomeCO2 = Convert.ToBoolean(pirNav2.Value);
                                break;
                            default:
                                if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav2.Name, "") + ">.");
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    if (_logger != null) _logger.Error(e.Message);
                }
            }
        }

        /// <summary>
        /// Restores people counting settings: counting enabled on channel pairs 1-2 and 3-4, which
        /// channel of each pair counts first, the timeout time base as a double, and the flag that
        /// hides the automatic counting options.
        /// </summary>
        private void SubResumeOptionCountingPeople(XPathNavigator pirNav, OptionCountingPeople ocp)
        {
            if (GetInstallationTag(pirNav.Name, "") != InstallationTags.option_counting_people) return;

            XPathNodeIterator optionNavigator = null;

            if (pirNav.IsNode)
            {
                optionNavigator = pirNav.SelectChildren(pirNav.NodeType);
                try
                {
                    while (optionNavigator.MoveNext())
                    {
                        var pirNav2 = optionNavigator.Current.Clone();
                        switch (GetInstallationTag(pirNav2.Name, ""))
                        {
                            case InstallationTags.counting_people_enabled_on_ch1ch2:
                                ocp.CountingPeopleEnabledOnCh1Ch2 = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.counting_people_enabled_on_ch3ch4:
                                ocp.CountingPeopleEnabledOnCh3Ch4 = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.enable_counting_on_ch2_first:
                                ocp.EnableCountingOnCh2First = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.enable_counting_on_ch4_first:
                                ocp.EnableCountingOnCh4First = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.timeout_timebase:
                                ocp.TimeoutTimeBase = pirNav2.ValueAsDouble;
                                break;
                            // The is_module_rev_minor_5 child is what sets
                            // AreAutoCountingOptionsHide; the tag and the property have different
                            // names, so searching for one will not find the other.
                            case InstallationTags.is_module_rev_minor_5:
                                ocp.AreAutoCountingOptionsHide = Convert.ToBoolean(pirNav2.Value);
                                break;
                            default:
                                if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav2.Name, "") + ">.");
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    if (_logger != null) _logger.Error(e.Message);
                }
            }
        }

        /// <summary>
        /// Restores buzzer and backlight settings onto an OptionIglassPush, but only for a node
        /// tagged option_buzzer_iglass: buzzer and auto buzzer flags, backlight timeout and window
        /// backlight sensitivity.
        /// </summary>
        private void SubResumeOptionBuzzerModule(XPathNavigator xPathNavi, OptionIglassPush obo)
        {
            if (GetInstallationTag(xPathNavi.Name, "") != InstallationTags.option_buzzer_iglass) return;

            XPathNodeIterator optionNavigator = null;

            if (xPathNavi.IsNode)
            {
                optionNavigator = xPathNavi.SelectChildren(xPathNavi.NodeType);
                try
                {
                    while (optionNavigator.MoveNext())
                    {
                        var pirNav2 = optionNavigator.Current.Clone();
                        switch (GetInstallationTag(pirNav2.Name, ""))
                        {
                            case InstallationTags.buzzer_enabled:
                                obo.BuzzerEnabled = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.autobuzzer_enabled:
                                // This node uses the autobuzzer_enabled tag for EnableAutoBuzzer,
                                // while the dimmer method below reads enable_auto_buzzer for its
                                // property of the same name.
                                obo.EnableAutoBuzzer = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.timeout_backlight:
                                obo.TimeoutBackLight = pirNav2.ValueAsDouble;
                                break;
                            case InstallationTags.window_backlight_sensitivity:
                                obo.WindowBackLightSensitivity = pirNav2.ValueAsDouble;
                                break;
                            // The is_backlightsensitivity_enabled child is recognised but nothing
                            // is assigned, and because it has its own case it is kept out of the
                            // trace log that the default branch writes.
                            case InstallationTags.is_backlightsensitivity_enabled:
                                break;
                        default:
                            if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav2.Name, "") + ">.");
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    if (_logger != null) _logger.Error(e.Message);
                }
            }
        }

        /// <summary>
        /// Restores the dimmer option: buzzer flags, four adjustment enables, automatic switch-off
        /// of backlight, display and function and user LEDs, the manual backlight switch, the
        /// backlight timeout as a double, and the buzzer slider flag with its visibility.
        /// </summary>
        private void SubResumeOptionIglassDimmer(XPathNavigator xPathNavi, OptionIglassDimmer oid)
        {
            if (GetInstallationTag(xPathNavi.Name, "") != InstallationTags.option_dimmer_iglass) return;

            XPathNodeIterator optionNavigator = null;

            if (xPathNavi.IsNode)
            {
                optionNavigator = xPathNavi.SelectChildren(xPathNavi.NodeType);
                try
                {
                    while (optionNavigator.MoveNext())
                    {
                        var pirNav2 = optionNavigator.Current.Clone();
                        switch (GetInstallationTag(pirNav2.Name, ""))
                        {
                            case InstallationTags.buzzer_enabled:
                                oid.BuzzerEnabled = Convert.ToBoolean(pirNav2.Value);
                                break;
                            // Reads enable_auto_buzzer, not the autobuzzer_enabled tag used by the
                            // buzzer method above; a file that writes the other spelling here has
                            // its value only traced and EnableAutoBuzzer left unchanged.
                            case InstallationTags.enable_auto_buzzer:
                                oid.EnableAutoBuzzer = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.enable_adjustment1:
                                oid.EnableAdjustment1 = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.enable_adjustment2:
                                oid.EnableAdjustment2 = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.enable_adjustment3:
                                oid.EnableAdjustment3 = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.enable_adjustment4:
                                oid.EnableAdjustment4 = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.enable_backlight_auto_off:
                                oid.EnableBacklightAutoOff = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.enable_display_auto_off:
                                oid.EnableDisplayAutoOff = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.enable_led_function_auto_off:
                                oid.EnableLedFunctionAutoOff = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.enable_led_user_auto_off:
                                oid.EnableLedUserAutoOff = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.set_backlight_onoff:
                                oid.SetBacklightOnOff = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.timeout_backlight:
                                // The timeout goes through ValueAsDouble like the buzzer module's,
                                // so it must be written with a dot as decimal separator whatever
                                // the machine's culture is.
                                oid.TimeoutBackLight = pirNav2.ValueAsDouble;
                                break;
                            case InstallationTags.buzzer_slider_enabled:
                                oid.BuzzerSliderEnabled = Convert.ToBoolean(pirNav2.Value);
                                break;
                            case InstallationTags.buzzer_slider_enabled_is_visible:
                                // Visibility of the buzzer slider is stored as data next to
                                // BuzzerSliderEnabled, so both come back from the file as they
                                // were saved and are not worked out here.
                                oid.BuzzerSliderEnabledIsVisible = Convert.ToBoolean(pirNav2.Value);
                                break;
                            default:
                                if (_logger != null) _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + GetInstallationTag(pirNav2.Name, "") + ">.");
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    if (_logger != null) _logger.Error(e.Message);
                }
            }
        }

    }
}
