/*
 * Fills option objects that already exist from an installation XML document: Temdis module and
 * analogue module parameters, int and double spin-edit values, guide light, PIR movement/presence
 * signal, analogue out fail state, and counter and light-group consumed modes. Each method takes a
 * navigator on one option element plus the target object, and returns at once unless
 * GetInstallationTag resolves the element's name to the one tag that method handles. It then walks
 * the element's child elements and writes each recognized child's text, converted to bool, double,
 * int, string or enum, into the matching property. Children that are absent leave their properties
 * as they were. Unknown children are traced, and any exception is caught, logged by message only,
 * and ends the walk while keeping the values already assigned.
 */
using NLog;
using System;
using System.Xml.XPath;
using FENTATIA.Common;
using FENTATIA.Localization;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.Model.Serializations.Installation
{
    /// <summary>
    /// Classe InstallationDeserializer
    /// </summary>
    public partial class InstallationDeserializer : Deserializer<InstallationTags>
    {
        #region SubResume

        #region SubResumeOption_TemdisModule

        /// <summary>
        ///  SubResumeOption_TemdisModule
        /// </summary>
        /// <param name="temdisNav"></param>
        /// <param name="temdisOpt"></param>
        private void SubResumeOption_TemdisModule(XPathNavigator temdisNav, OptionTemdisModule temdisOpt)
        {
            // The navigator must sit on the option_temdismodule_parameters element, as resolved by
            // GetInstallationTag with an empty second argument. Any other element name makes the
            // call a no-op, so temdisOpt is left exactly as it came in.
            if (GetInstallationTag(temdisNav.Name, "") != InstallationTags.option_temdismodule_parameters)
                return;

            XPathNodeIterator childNavIT = null;
            // When IsNode is false no child is read and temdisOpt keeps all of its prior values.
            if (temdisNav.IsNode)
            {
                // ciclo le nodeEntry nodeoption 
                childNavIT = temdisNav.SelectChildren(temdisNav.NodeType);
                // SelectChildren with the parent's own NodeType keeps only children of that type,
                // so for an element parent it yields the child elements and skips text and comment
                // nodes. The try wraps the whole loop, so the first conversion failure stops
                // reading the remaining children, while properties set before it stay assigned.
                try
                {
                    // Children are visited in document order, so when a tag appears twice the
                    // later child's value overwrites the earlier one.
                    while (childNavIT.MoveNext())
                    {
                        // The clone stays on this child independently of the iterator's later
                        // MoveNext calls, so the value read below always belongs to the current
                        // child.
                        XPathNavigator tempNav = childNavIT.Current.Clone();
                        // The child's element name is resolved the same way as the parent's, and
                        // this InstallationTags value alone chooses which property receives the
                        // text.
                        InstallationTags tag = GetInstallationTag(tempNav.Name, "");

                        // These two checks together skip children with no content. A self-closing
                        // <x/> fails IsEmptyElement, and <x></x> has no text child, so HasChildren
                        // is false. In both cases the property keeps its previous value and no
                        // empty string reaches a conversion.
                        if (tempNav.IsEmptyElement == false)
                        {
                            if (tempNav.HasChildren)
                            {
                                // Each handled case ends with continue, which jumps to the next
                                // child. Default ends with break, which only leaves the switch,
                                // after which the loop moves on as well, so both paths advance the
                                // same way.
                                switch (tag)
                                {
                                    case InstallationTags.clock_setting_enable:
                                        // Convert.ToBoolean on a string accepts "True" or "False"
                                        // in any letter case, with surrounding whitespace allowed.
                                        // Text such as "1", "0" or "yes" throws FormatException,
                                        // which lands in the catch below and stops the walk.
                                        temdisOpt.ClockSettingEnable = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.cool_t1:
                                        // ValueAsDouble parses with XML Schema rules that ignore
                                        // the current culture. "21.5" gives 21.5, but "21,5"
                                        // throws and ends the walk; "INF" and "NaN" are accepted
                                        // as special values.
                                        temdisOpt.CoolT1 = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.cool_t2:
                                        temdisOpt.CoolT2 = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.cool_t3:
                                        temdisOpt.CoolT3 = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.display_back_light_as_status_indicator:
                                        temdisOpt.DisplayBacklightAsStatusIndicator = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.set_resolution_as_01:
                                        temdisOpt.SetResolutionAs01 = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.display_back_light_enable:
                                        temdisOpt.DisplayBacklightEnable = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.exchange_troom_or_tsystem:
                                        temdisOpt.ExchangeTRoomOrTSystem = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.heat_t1:
                                        temdisOpt.HeatT1 = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.heat_t2:
                                        temdisOpt.HeatT2 = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.heat_t3:
                                        temdisOpt.HeatT3 = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.is_cooling_enable:
                                        temdisOpt.IsCoolingEnable = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.is_heating_cooling_shared:
                                        temdisOpt.HeatingCoolingShared = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.is_eating_enable:
                                        temdisOpt.IsEatingEnable = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.key_guide_light_enable:
                                        temdisOpt.KeyGuideLightEnable = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.manual_cool_setpoint:
                                        temdisOpt.ManualCoolSetpoint = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.manual_enable:
                                        temdisOpt.ManualEnable = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.manual_heat_setpoint:
                                        temdisOpt.ManualHeatSetpoint = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.high_intensity:
                                        temdisOpt.HighIntensity = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.low_intensity:
                                        temdisOpt.LowIntensity = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.auto_intensity:
                                        temdisOpt.AutoIntensity = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    // Min_Value and Max_Value, and the MinCool/MaxCool and
                                    // MinHeat/MaxHeat pairs, are stored exactly as read. Nothing
                                    // here checks that a minimum lies below its maximum, or that
                                    // ManualCoolSetpoint and ManualHeatSetpoint fall between them.
                                    case InstallationTags.max_value:
                                        temdisOpt.Max_Value = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.max_cool:
                                        temdisOpt.MaxCool = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.max_heat:
                                        temdisOpt.MaxHeat = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.min_value:
                                        temdisOpt.Min_Value = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.min_cool:
                                        temdisOpt.MinCool = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.min_heat:
                                        temdisOpt.MinHeat = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.multiplier:
                                        temdisOpt.Multiplier = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.num_bytes:
                                        // ValueAsInt needs an integer literal in Int32 range. "4"
                                        // reads as 4, but "4.0" or a value past 2147483647 throws
                                        // and ends the walk.
                                        temdisOpt.Num_bytes = tempNav.ValueAsInt;
                                        continue;
                                    case InstallationTags.priority:
                                        temdisOpt.Priority = tempNav.ValueAsInt;
                                        continue;
                                    // The tags tbEnable and tcEnable map to TSystemEnable and
                                    // TExternalEnable respectively. Because the tag names and
                                    // property names differ, searching by one side alone will not
                                    // find the other.
                                    case InstallationTags.tbEnable:
                                        temdisOpt.TSystemEnable = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.tcEnable:
                                        temdisOpt.TExternalEnable = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.temporary_auto_escape:
                                        temdisOpt.TemporaryAutoEscape = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.temporary_mode_enable:
                                        temdisOpt.TemporaryModeEnable = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.unit_exponent:
                                        temdisOpt.Unit_Exponent = tempNav.ValueAsInt;
                                        continue;
                                    case InstallationTags.unlock_set_point:
                                        temdisOpt.UnlockSetPoint = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    // The enum member is written @volatile because volatile is a
                                    // C# keyword. Its value is read as an integer, not a boolean.
                                    case InstallationTags.@volatile:
                                        temdisOpt.Volatile = tempNav.ValueAsInt;
                                        continue;
                                    case InstallationTags.enable_cool_off:
                                        temdisOpt.EnableCoolOff = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.enable_cool_t1:
                                        temdisOpt.EnableCoolT1 = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.enable_cool_t2:
                                        temdisOpt.EnableCoolT2 = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.enable_cool_t3:
                                        temdisOpt.EnableCoolT3 = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.enable_heat_off:
                                        temdisOpt.EnableHeatOff = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.enable_heat_t1:
                                        temdisOpt.EnableHeatT1 = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.enable_heat_t2:
                                        temdisOpt.EnableHeatT2 = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.enable_heat_t3:
                                        temdisOpt.EnableHeatT3 = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.set_can_be_selectable:
                                        temdisOpt.SetCanBeSelectable = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.set_can_be_selectable_isvisible:
                                        temdisOpt.SetCanBeSelectableIsVisible = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.set_values_are_linked_together_cool:
                                        temdisOpt.SetValuesAreLinkedTogetherCool = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.set_values_are_linked_together_heat:
                                        temdisOpt.SetValuesAreLinkedTogetherHeat = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    // The Is*IntensityEnabled flags are read independently of
                                    // HighIntensity, LowIntensity and AutoIntensity above. No rule
                                    // here keeps them consistent, and more than one intensity flag
                                    // may end up true.
                                    case InstallationTags.is_low_intensity_enabled:
                                        temdisOpt.IsLowIntensityEnabled = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.is_auto_intensity_enabled:
                                        temdisOpt.IsAutoIntensityEnabled = Convert.ToBoolean(tempNav.Value);
                                        continue;
                                    case InstallationTags.is_high_intensity_enabled:
                                        temdisOpt.IsHighIntensityEnabled = Convert.ToBoolean(tempNav.Value);
                                        continue;

                                    // Every InstallationTags value not listed above reaches this
                                    // branch and is only traced, so unexpected children never make
                                    // the load fail. The logged text is the enum name from
                                    // tag.ToString(), not the raw XML element name.
                                    default:
                                        _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged, without the stack trace or the name of the child
                    // that failed. The exception is not rethrown, so the caller gets no signal
                    // that temdisOpt is only partly filled.
                    _logger.Error(ex.Message);
                }
            }
        }

        #endregion

        #region SubResumeOption_AnalogueModule

        /// <summary>
        /// SubResumeOption_AnalogueModule
        /// </summary>
        /// <param name="temdisNav"></param>
        /// <param name="analogueOpt"></param>
        private void SubResumeOption_AnalogueModule(XPathNavigator temdisNav, OptionAnalogueSignal analogueOpt)
        {
            // Same pattern as the Temdis reader, but the parent must be
            // option_analoguemodule_parameters. The parameter keeps the name temdisNav, and its
            // children fill an OptionAnalogueSignal.
            if (GetInstallationTag(temdisNav.Name, "") != InstallationTags.option_analoguemodule_parameters)
                return;

            XPathNodeIterator childNavIT = null;
            if (temdisNav.IsNode)
            {
                // ciclo le nodeEntry nodeoption 
                childNavIT = temdisNav.SelectChildren(temdisNav.NodeType);
                try
                {
                    while (childNavIT.MoveNext())
                    {
                        XPathNavigator tempNav = childNavIT.Current.Clone();
                        InstallationTags tag = GetInstallationTag(tempNav.Name, "");

                        // Empty children are skipped here too, so a blank measuring_unit or
                        // var_name leaves the existing value in place instead of writing an empty
                        // string or failing.
                        if (tempNav.IsEmptyElement == false)
                        {
                            if (tempNav.HasChildren)
                            {
                                switch (tag)
                                {
                                    // Max_value_by_User and Min_value_by_User are separate from
                                    // Min_Value and Max_Value below. Both pairs are read as
                                    // doubles and stored without comparing them.
                                    case InstallationTags.maxval_by_user:
                                        analogueOpt.Max_value_by_User = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.minval_by_user:
                                        analogueOpt.Min_value_by_User = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.min_value:
                                        analogueOpt.Min_Value = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.max_value:
                                        analogueOpt.Max_Value = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.measuring_unit:
                                        MeasureUnits muItem = MeasureUnits.None;
                                        // Enum.TryParse here is case-sensitive and also accepts
                                        // numeric text. A name that differs only in letter case
                                        // fails and leaves MeasureUnit unchanged, while "2" parses
                                        // to underlying value 2 even if no member has it. The None
                                        // initializer is never what gets assigned, because the
                                        // property is written only on success.
                                        if (Enum.TryParse(tempNav.Value, out muItem))
                                            analogueOpt.MeasureUnit = muItem;
                                        continue;
                                    case InstallationTags.pulse_weight:
                                        analogueOpt.PulseWeight = tempNav.ValueAsDouble;
                                        continue;
                                    case InstallationTags.var_name:
                                        // Value is the concatenated text of the element and its
                                        // descendants, taken verbatim, including any leading or
                                        // trailing whitespace.
                                        analogueOpt.VarName = tempNav.Value;
                                        continue;
                                    case InstallationTags.multiplier:
                                        analogueOpt.Multiplier = tempNav.ValueAsDouble;
                                        continue;
                                    default:
                                        _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                }
            }
        }

        #endregion

        #region SubResumeOption_OptionIntSingleValueOnSpinEdit

        /// <summary>
        /// SubResumeOption_OptionIntSingleValueOnSpinEdit
        /// </summary>
        /// <param name="temdisNav"></param>
        /// <param name="optionIntSingleValueOnSpinEdit"></param>
        private void SubResumeOption_OptionIntSingleValueOnSpinEdit(XPathNavigator temdisNav, OptionIntSingleValueOnSpinEdit optionIntSingleValueOnSpinEdit)
        {
            // The parent must be option_int_single_value_on_spinEdit. Only its current_value child
            // is used, and every other child is traced.
            if (GetInstallationTag(temdisNav.Name, "") != InstallationTags.option_int_single_value_on_spinEdit)
                return;

            XPathNodeIterator childNavIT = null;
            if (temdisNav.IsNode)
            {
                // ciclo le nodeEntry nodeoption 
                childNavIT = temdisNav.SelectChildren(temdisNav.NodeType);
                try
                {
                    while (childNavIT.MoveNext())
                    {
                        XPathNavigator tempNav = childNavIT.Current.Clone();
                        InstallationTags tag = GetInstallationTag(tempNav.Name, "");

                        if (tempNav.IsEmptyElement == false)
                        {
                            if (tempNav.HasChildren)
                            {
                                // If several current_value children exist, the last one read wins.
                                if (tag == InstallationTags.current_value)
                                {
                                    // Even for the int variant the text is read with
                                    // ValueAsDouble, so "7.5" is accepted here instead of throwing
                                    // as it would under ValueAsInt. CurrentValue receives the
                                    // double as parsed.
                                    optionIntSingleValueOnSpinEdit.CurrentValue = tempNav.ValueAsDouble;
                                }
                                else
                                {
                                    _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                }
            }
        }
        #endregion

        #region SubResumeOption_OptionDoubleSingleValueOnSpinEdit

        /// <summary>
        /// SubResumeOption_OptionDoubleSingleValueOnSpinEdit
        /// </summary>
        /// <param name="temdisNav"></param>
        /// <param name="optionDoubleSingleValueOnSpinEdit"></param>
        private void SubResumeOption_OptionDoubleSingleValueOnSpinEdit(XPathNavigator temdisNav, OptionDoubleSingleValueOnSpinEdit optionDoubleSingleValueOnSpinEdit)
        {
            // Works like the int spin-edit reader, differing only in the required parent tag
            // option_double_single_value_on_spinEdit and the target type.
            if (GetInstallationTag(temdisNav.Name, "") != InstallationTags.option_double_single_value_on_spinEdit)
                return;

            XPathNodeIterator childNavIT = null;
            if (temdisNav.IsNode)
            {
                // ciclo le nodeEntry nodeoption 
                childNavIT = temdisNav.SelectChildren(temdisNav.NodeType);
                try
                {
                    while (childNavIT.MoveNext())
                    {
                        XPathNavigator tempNav = childNavIT.Current.Clone();
                        InstallationTags tag = GetInstallationTag(tempNav.Name, "");

                        if (tempNav.IsEmptyElement == false)
                        {
                            if (tempNav.HasChildren)
                            {
                                if (tag == InstallationTags.current_value)
                                {
                                    // For example, <current_value>0.25</current_value> sets
                                    // CurrentValue to 0.25. An empty <current_value/> is skipped
                                    // by the checks above and keeps the old value.
                                    optionDoubleSingleValueOnSpinEdit.CurrentValue = tempNav.ValueAsDouble;
                                }
                                else
                                {
                                    _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                }
            }
        }
        #endregion

        #region SubResumeOption_GuideLigth

        /// <summary>
        /// SubResumeOption_GuideLigth
        /// </summary>
        /// <param name="temdisNav"></param>
        /// <param name="ligthOpt"></param>
        private void SubResumeOption_GuideLigth(XPathNavigator temdisNav, OptionGuideLight ligthOpt)
        {
            // The parent must resolve to option_guideligth, spelled as in the enum. Unlike the
            // readers above, this one has no empty-element or HasChildren check, so every child
            // reaches its conversion.
            if (GetInstallationTag(temdisNav.Name, "") != InstallationTags.option_guideligth)
                return;

            XPathNodeIterator childNavIT = null;
            if (temdisNav.IsNode)
            {
                // ciclo le nodeEntry nodeoption 
                childNavIT = temdisNav.SelectChildren(temdisNav.NodeType);
                try
                {
                    while (childNavIT.MoveNext())
                    {
                        XPathNavigator tempNav = childNavIT.Current.Clone();
                        InstallationTags tag = GetInstallationTag(tempNav.Name, "");

                        // Only guidelight is handled, and all other child elements are traced.
                        if (tag == InstallationTags.guidelight)
                        {
                            // An empty guidelight element yields an empty Value, which
                            // Convert.ToBoolean rejects with FormatException. The catch logs it,
                            // and GuideLightOnOff keeps its prior value.
                            ligthOpt.GuideLightOnOff = Convert.ToBoolean(tempNav.Value);
                        }
                        else
                        {
                            _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                }
            }
        }
        #endregion

        /// <summary>
        /// SubResume_OptionSignalPirMovPre
        /// </summary>
        /// <param name="temdisNav"></param>
        /// <param name="pirMovOpt"></param>
        private void SubResume_OptionSignalPirMovPre(XPathNavigator temdisNav, OptionSignalPirMovPre pirMovOpt)
        {
            // The parent must be option_signal_pir_mov_pre. From this reader on, the switch uses
            // break rather than continue, which behaves the same because nothing follows the
            // switch inside the loop.
            if (GetInstallationTag(temdisNav.Name, "") != InstallationTags.option_signal_pir_mov_pre)
                return;

            XPathNodeIterator childNavIT = null;
            if (temdisNav.IsNode)
            {
                // ciclo le nodeEntry nodeoption 
                childNavIT = temdisNav.SelectChildren(temdisNav.NodeType);
                try
                {
                    while (childNavIT.MoveNext())
                    {
                        XPathNavigator tempNav = childNavIT.Current.Clone();
                        InstallationTags tag = GetInstallationTag(tempNav.Name, "");

                        // There is no empty check here, so an empty child throws in
                        // Convert.ToBoolean and stops the walk before later siblings are read. For
                        // example, <movement_enabled/> followed by
                        // <presence_enabled>True</presence_enabled> leaves both properties
                        // unchanged.
                        switch (tag)
                        {
                            case InstallationTags.movement_enabled:
                                pirMovOpt.MovementEnabled = Convert.ToBoolean(tempNav.Value);
                                break;
                            case InstallationTags.presence_enabled:
                                pirMovOpt.PresenceEnabled = Convert.ToBoolean(tempNav.Value);
                                break;

                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// SubResume_OptionAnalogueOutFailState
        /// </summary>
        /// <param name="temdisNav"></param>
        /// <param name="analogueOutFailState"></param>
        private void SubResume_OptionAnalogueOutFailState(XPathNavigator temdisNav, OptionAnalogueOutFailState analogueOutFailState)
        {
            // The parent must be option_analogue_out_fail_state, and its children fill the two
            // channel fail states.
            if (GetInstallationTag(temdisNav.Name, "") != InstallationTags.option_analogue_out_fail_state)
                return;

            XPathNodeIterator childNavIT = null;
            if (temdisNav.IsNode)
            {
                // ciclo le nodeEntry nodeoption 
                childNavIT = temdisNav.SelectChildren(temdisNav.NodeType);
                try
                {
                    while (childNavIT.MoveNext())
                    {
                        XPathNavigator tempNav = childNavIT.Current.Clone();
                        InstallationTags tag = GetInstallationTag(tempNav.Name, "");

                        switch (tag)
                        {
                            case InstallationTags.fail_state_ch_1:
                                // Fail states are doubles parsed with XML rules independent of
                                // culture; for example, "10" gives 10.0. No range is enforced, and
                                // an empty element throws and ends the walk.
                                analogueOutFailState.FailStateCh1 = tempNav.ValueAsDouble;
                                break;
                            case InstallationTags.fail_state_ch_2:
                                analogueOutFailState.FailStateCh2 = tempNav.ValueAsDouble;
                                break;

                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// SubResume_OptionCounterFxDigitalValConsumedMode
        /// </summary>
        /// <param name="temdisNav"></param>
        /// <param name="counterFxDigitalValConsumedMode"></param>
        private void SubResume_OptionCounterFxDigitalValConsumedMode(XPathNavigator temdisNav, OptionCounterFxDigitalValConsumedMode counterFxDigitalValConsumedMode)
        {
            // The required parent tag is option_analogue_counter_fxdigitalvalconsumedmode, which
            // contains "analogue" although the method and target type names do not.
            if (GetInstallationTag(temdisNav.Name, "") != InstallationTags.option_analogue_counter_fxdigitalvalconsumedmode)
                return;

            XPathNodeIterator childNavIT = null;
            if (temdisNav.IsNode)
            {
                // ciclo le nodeEntry nodeoption 
                childNavIT = temdisNav.SelectChildren(temdisNav.NodeType);
                try
                {
                    while (childNavIT.MoveNext())
                    {
                        XPathNavigator tempNav = childNavIT.Current.Clone();
                        InstallationTags tag = GetInstallationTag(tempNav.Name, "");

                        switch (tag)
                        {
                            case InstallationTags.fall_value:
                                // FallValue and RiseValue are independent doubles, and the order
                                // of the two children does not matter.
                                counterFxDigitalValConsumedMode.FallValue = tempNav.ValueAsDouble;
                                break;
                            case InstallationTags.rise_value:
                                counterFxDigitalValConsumedMode.RiseValue = tempNav.ValueAsDouble;
                                break;

                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// SubResume_OptionLightGroupSwitchCommandFxConsumedMode
        /// </summary>
        /// <param name="temdisNav"></param>
        /// <param name="optionLightGroupSwitchCommandFxConsumedMode"></param>
        private void SubResume_OptionLightGroupSwitchCommandFxConsumedMode(XPathNavigator temdisNav, OptionLightGroupSwitchCommandFxConsumedMode optionLightGroupSwitchCommandFxConsumedMode)
        {
            // The parent must be option_light_group_switch_command_fx_consumedmode. Its children
            // fill seven boolean flags.
            if (GetInstallationTag(temdisNav.Name, "") != InstallationTags.option_light_group_switch_command_fx_consumedmode)
                return;

            XPathNodeIterator childNavIT = null;
            if (temdisNav.IsNode)
            {
                // ciclo le nodeEntry nodeoption 
                childNavIT = temdisNav.SelectChildren(temdisNav.NodeType);
                try
                {
                    while (childNavIT.MoveNext())
                    {
                        XPathNavigator tempNav = childNavIT.Current.Clone();
                        InstallationTags tag = GetInstallationTag(tempNav.Name, "");

                        switch (tag)
                        {
                            case InstallationTags.is_rising:
                                // These flags use ValueAsBoolean, which follows XML Schema boolean
                                // rules: "true", "false", "1" and "0" are accepted, while a
                                // capitalized "True" throws. Convert.ToBoolean, used in the
                                // readers above, accepts the opposite cases, so the same text can
                                // parse in one reader and fail in another.
                                optionLightGroupSwitchCommandFxConsumedMode.IsRising = tempNav.ValueAsBoolean;
                                break;
                            case InstallationTags.is_falling:
                                optionLightGroupSwitchCommandFxConsumedMode.IsFalling = tempNav.ValueAsBoolean;
                                break;
                            case InstallationTags.is_every_change:
                                optionLightGroupSwitchCommandFxConsumedMode.IsEveryChange = tempNav.ValueAsBoolean;
                                break;
                            // The action flags are stored as read. Nothing here makes
                            // ActionToggle, ActionOn and ActionOff mutually exclusive, nor
                            // IsRising, IsFalling and IsEveryChange.
                            case InstallationTags.action_toggle:
                                optionLightGroupSwitchCommandFxConsumedMode.ActionToggle = tempNav.ValueAsBoolean;
                                break;
                            case InstallationTags.action_on:
                                optionLightGroupSwitchCommandFxConsumedMode.ActionOn = tempNav.ValueAsBoolean;
                                break;
                            case InstallationTags.action_off:
                                optionLightGroupSwitchCommandFxConsumedMode.ActionOff = tempNav.ValueAsBoolean;
                                break;
                            case InstallationTags.is_action_visible:
                                optionLightGroupSwitchCommandFxConsumedMode.IsActionVisible = tempNav.ValueAsBoolean;
                                break;

                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// SubResume_OptionLightGroupPushCommandFxConsumedMode
        /// </summary>
        /// <param name="temdisNav"></param>
        /// <param name="optionLightGroupPushCommandFxConsumedMode"></param>
        private void SubResume_OptionLightGroupPushCommandFxConsumedMode(XPathNavigator temdisNav, OptionLightGroupPushCommandFxConsumedMode optionLightGroupPushCommandFxConsumedMode)
        {
            // The parent must be option_light_group_push_command_fx_consumedmode. This reader
            // shares is_rising, the three action tags and is_action_visible with the switch
            // reader, and adds three press-length flags.
            if (GetInstallationTag(temdisNav.Name, "") != InstallationTags.option_light_group_push_command_fx_consumedmode)
                return;

            XPathNodeIterator childNavIT = null;
            if (temdisNav.IsNode)
            {
                // ciclo le nodeEntry nodeoption 
                childNavIT = temdisNav.SelectChildren(temdisNav.NodeType);
                try
                {
                    while (childNavIT.MoveNext())
                    {
                        XPathNavigator tempNav = childNavIT.Current.Clone();
                        InstallationTags tag = GetInstallationTag(tempNav.Name, "");

                        switch (tag)
                        {
                            case InstallationTags.is_rising:
                                optionLightGroupPushCommandFxConsumedMode.IsRising = tempNav.ValueAsBoolean;
                                break;
                            // The short, long and very long press flags are independent booleans
                            // read with ValueAsBoolean rules, so "1" works and "True" throws.
                            case InstallationTags.is_short_press:
                                optionLightGroupPushCommandFxConsumedMode.IsShortPress = tempNav.ValueAsBoolean;
                                break;
                            case InstallationTags.is_long_press:
                                optionLightGroupPushCommandFxConsumedMode.IsLongPress = tempNav.ValueAsBoolean;
                                break;
                            case InstallationTags.is_verylong_press:
                                optionLightGroupPushCommandFxConsumedMode.IsVeryLongPress = tempNav.ValueAsBoolean;
                                break;
                            case InstallationTags.action_toggle:
                                optionLightGroupPushCommandFxConsumedMode.ActionToggle = tempNav.ValueAsBoolean;
                                break;
                            case InstallationTags.action_on:
                                optionLightGroupPushCommandFxConsumedMode.ActionOn = tempNav.ValueAsBoolean;
                                break;
                            case InstallationTags.action_off:
                                optionLightGroupPushCommandFxConsumedMode.ActionOff = tempNav.ValueAsBoolean;
                                break;
                            case InstallationTags.is_action_visible:
                                optionLightGroupPushCommandFxConsumedMode.IsActionVisible = tempNav.ValueAsBoolean;
                                break;

                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// SubResume_OptionLightDaliSignalCommandsFunctionsFxConsumedMode
        /// </summary>
        /// <param name="temdisNav"></param>
        /// <param name="opt"></param>
        private void SubResume_OptionLightDaliSignalCommandsFunctionsFxConsumedMode(XPathNavigator temdisNav, OptionLightDaliSignalFunctionsFxConsumedMode opt)
        {
            // The parent must be option_light_dali_signal_functions_fx_consumedmode. Its children
            // fill the working modes, the digital thresholds and on/off actions, and the analogue
            // level limits. There is no empty check, so any empty child ends the walk.
            if (GetInstallationTag(temdisNav.Name, "") != InstallationTags.option_light_dali_signal_functions_fx_consumedmode)
                return;

            XPathNodeIterator childNavIT = null;
            if (temdisNav.IsNode)
            {
                // ciclo le nodeEntry nodeoption 
                childNavIT = temdisNav.SelectChildren(temdisNav.NodeType);
                try
                {
                    while (childNavIT.MoveNext())
                    {
                        XPathNavigator tempNav = childNavIT.Current.Clone();
                        InstallationTags tag = GetInstallationTag(tempNav.Name, "");

                        switch (tag)
                        {
                            case InstallationTags.working_mode_digital:
                                // The working-mode flags use Convert.ToBoolean, unlike the
                                // light-group readers. Both flags may be true, or both false,
                                // because nothing here compares them.
                                opt.WorkingModeDigital = Convert.ToBoolean(tempNav.Value);
                                break;
                            case InstallationTags.working_mode_analogue:
                                opt.WorkingModeAnalogue = Convert.ToBoolean(tempNav.Value);
                                break;

                            case InstallationTags.digital_high_level_threshold:
                                // The thresholds are doubles, and the high threshold is not
                                // checked against the low one.
                                opt.DigitalHighLevelThreshold = tempNav.ValueAsDouble;
                                break;
                            case InstallationTags.digital_low_level_threshold:
                                opt.DigitalLowLevelThreshold = tempNav.ValueAsDouble;
                                break;

                            case InstallationTags.digital_color_on:
                                // The colour and level of each action are integers read with
                                // ValueAsInt, so "128" is accepted and "128.0" throws.
                                opt.DigitalActionOnColour = tempNav.ValueAsInt;
                                break;
                            case InstallationTags.digital_level_on:
                                opt.DigitalActionOnLevel = tempNav.ValueAsInt;
                                break;
                            case InstallationTags.digital_option_on:
                                // DigitalActionOnOption is written only when TryParse succeeds; on
                                // failure it keeps its earlier value. The none initializer has no
                                // effect on the outcome, because TryParse overwrites the out
                                // variable whether or not it succeeds.
                                SmartLightOptionSet slausItem1 = SmartLightOptionSet.none;
                                if (Enum.TryParse(tempNav.Value, out slausItem1))
                                    opt.DigitalActionOnOption = slausItem1;
                                break;

                            case InstallationTags.digital_color_off:
                                opt.DigitalActionOffColour = tempNav.ValueAsInt;
                                break;
                            case InstallationTags.digital_level_off:
                                opt.DigitalActionOffLevel = tempNav.ValueAsInt;
                                break;
                            case InstallationTags.digital_option_off:
                                // The off option follows the same rule. It needs its own local
                                // name because all case sections of one switch share a single
                                // scope, so reusing slausItem1 would not compile.
                                SmartLightOptionSet slausItem2 = SmartLightOptionSet.none;
                                if (Enum.TryParse(tempNav.Value, out slausItem2))
                                    opt.DigitalActionOffOption = slausItem2;
                                break;

                            // The tag and property both spell Hightest as it stands. Both analogue
                            // limits are doubles stored without comparison.
                            case InstallationTags.analogue_hightest_valid_level:
                                opt.AnalogueHightestValidLevel = tempNav.ValueAsDouble;
                                break;
                            case InstallationTags.analogue_lowest_valid_level:
                                opt.AnalogueLowestValidLevel = tempNav.ValueAsDouble;
                                break;
                            case InstallationTags.analogue_color:
                                // AnalogueColor and AnalogueLevel are boolean flags parsed with
                                // Convert.ToBoolean. Their digital counterparts hold integer
                                // colour and level values instead.
                                opt.AnalogueColor = Convert.ToBoolean(tempNav.Value);
                                break;
                            case InstallationTags.analogue_level:
                                opt.AnalogueLevel = Convert.ToBoolean(tempNav.Value);
                                break;

                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // As in the other readers, only the message is logged and the exception is
                    // swallowed, so a partly filled opt reaches the caller with no failure
                    // reported.
                    _logger.Error(ex.Message);
                }
            }
        }

        #endregion
    }
}
