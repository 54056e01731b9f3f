/*
 * Turns raw smart-light level and colour integers into display strings: mostly localization keys
 * from UWPKeys, plus a few literal strings built here. GetColourLabel handles the special codes -1
 * and 0 first. It then clamps a value outside the valid bounds to the nearest bound and turns the
 * result into a Kelvin figure through ConvertToKelvin. GetLevelLabel chooses a table by work mode,
 * then tests value ranges in a fixed order; the action type matters only for the values 2 to 5.
 * The class keeps no state, so calls need no order and one instance serves both label interfaces.
 */
using System;
using UWPKeys = FENTATIA.Localization.Keys;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Defines a class for generating labels for values acquired by the smart light "level"
    /// </summary>
    public class DefaultLevelValueLabelGenerator : ILevelValueLabelGenerator, IColourValueLabelGenerator
    {
        /// <summary>
        /// Integer division of one million by the input, so fractions are dropped: 250 gives 4000,
        /// and 153 gives 6535 (999855 / 153 rounded down). An input above 1000000 also gives 0,
        /// which callers treat the same as an invalid input.
        /// </summary>
        private int ConvertToKelvin(int valIn)
        {
            // Zero and negative inputs must not reach the division: zero would throw
            // DivideByZeroException, and a negative value would give a negative temperature.
            if (valIn > 0)
                return 1000000 / valIn;

            // Zero is the failure signal; every caller checks for a result above 0 before
            // formatting.
            return 0;
        }

        /// <summary>
        /// Checks run from the top and the first match wins. The two special codes are handled
        /// before the range checks, so -1 and 0 never get clamped even when validMin is above them.
        /// Every path returns a string, so the method never falls through.
        /// </summary>
        public string GetColourLabel(int min, int max, int validMin, int validMax, int valueToLabel)
        {
            // -1 is the "no value" code and always maps to the Null key, whatever validMin and
            // validMax are.
            if (valueToLabel == -1)
            {
                return UWPKeys.Function.Light.SmartLight.Action.ColourValues.Null;
            }
            // 0 is the automatic-colour code. It must be tested before the validMin comparison
            // because, with the configuration default validMin of 1, zero would otherwise be
            // treated as below range.
            if (valueToLabel == 0)
            {
                return UWPKeys.Function.Light.SmartLight.Action.ColourValues.Auto;
            }
            // A value under the valid range is shown as the lower bound itself. With validMin 1
            // and a value of -5, the label is built from 1 and 1000000 / 1 = 1000000.
            if (valueToLabel < validMin)
            {
                // The Kelvin figure is taken from the bound, not from valueToLabel, because an
                // out-of-range value may be zero or negative and could not be converted.
                int val = ConvertToKelvin(validMin);
                // A bound of zero or below, or a bound above one million, gives 0 here, so the
                // label falls back to Null instead of showing a zero temperature.
                if (val > 0)
                    return string.Format(UWPKeys.Function.Light.SmartLight.Action.ColourValues.MirekMin, validMin, val);
                
                return UWPKeys.Function.Light.SmartLight.Action.ColourValues.Null;
            }
            // This is tested only after the lower-bound check, so a caller passing validMin
            // greater than validMax gets the minimum label for values below validMin. Example:
            // with validMax 65534 and a value of 70000, the label uses 65534 and 1000000 / 65534 =
            // 15.
            if (valueToLabel > validMax)
            {
                // As in the lower-bound branch, the bound is converted and also passed to the
                // format, so the label shows both the raw limit and its Kelvin figure.
                int val = ConvertToKelvin(validMax);
                if (val > 0)
                    return string.Format(UWPKeys.Function.Light.SmartLight.Action.ColourValues.MirekMax, validMax, val);
                
                return UWPKeys.Function.Light.SmartLight.Action.ColourValues.Null;
            }
            else
            {
                // In-range values are converted directly: 5000 gives 200 and 2 gives 500000. Only
                // the Kelvin figure reaches the MirekVal format, not the raw value.
                int val = ConvertToKelvin(valueToLabel);
                // This still returns Null if the caller's valid range allows zero, negatives or
                // values above one million, because the conversion then yields 0.
                if (val > 0)
                    return string.Format(UWPKeys.Function.Light.SmartLight.Action.ColourValues.MirekVal, val);

                return UWPKeys.Function.Light.SmartLight.Action.ColourValues.Null;
            }
        }

        /// <summary>
        /// Each work-mode group repeats the same chain of value tests, but the groups differ in
        /// which codes they accept. A value that no branch in its group matches, or a work mode
        /// that is not listed, breaks out to the final Null return. New codes therefore need a
        /// branch in every group that should show them.
        /// </summary>
        public string GetLevelLabel(SmartLightWorkModes workMode, SmartLightActionTypes action, int valueToLabel)
        {
            // The cases are grouped by family; all modes in one group share the same labels.
            switch (workMode)
            {
                // Dimmer group: codes 0–9 are scene and preset levels, 10–100 percentage, 101–5000
                // an unsupported range, and 5001–5015 commands. The group stops at 5015.
                case SmartLightWorkModes.Dimmer_Dali8:
                case SmartLightWorkModes.DimmerWithColour_Dali8:
                case SmartLightWorkModes.Dimmer_SmartDupline:
                case SmartLightWorkModes.Dimmer_Widup:
                case SmartLightWorkModes.Dimmer_Dali:
                case SmartLightWorkModes.Dimmer_10V:
                    {
                        // -1 stands for "no level" in every group, matching the LevelMin default
                        // of -1 in the action configuration.
                        if (valueToLabel == -1)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Null;
                        }
                        else if (valueToLabel == 0)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Off;
                        }
                        else if (valueToLabel == 1)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.S1;
                        }
                        else if (valueToLabel >= 2 && valueToLabel <= 5)
                        {
                            // For a predefined-scene action, only scene 1 is accepted here; scenes
                            // 2 to 5 are shown as Null in every group that has them.
                            if (action == SmartLightActionTypes.ActionType3_predefinedScene)
                                return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Null;

                            // This label is built here and not taken from UWPKeys, so it is the
                            // same in every language, for example "S3" for the value 3.
                            return $"S{valueToLabel}";
                        }
                        else if (valueToLabel == 6)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Max;
                        }
                        else if (valueToLabel == 7)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Min;
                        }
                        else if (valueToLabel == 8)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues._50;
                        }
                        else if (valueToLabel == 9)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues._75;
                        }
                        else if (valueToLabel >= 10 && valueToLabel <= 100)
                        {
                            // The whole 10–100 band shares a single literal "%" label; the number
                            // itself is not part of the string.
                            return $"%";
                        }
                        else if (valueToLabel >= 101 && valueToLabel <= 5000)
                        {
                            // In dimmer modes, lux values are not valid. The range limits 101 and
                            // 5000 are passed to the NullWithRangeInfo format, so the label can
                            // name the rejected span.
                            return string.Format(UWPKeys.Function.Light.SmartLight.Action.LevelValues.NullWithRangeInfo, 101, 5000);
                        }
                        else if (valueToLabel == 5001)
                        {
                            // Codes from 5001 upward are single commands, each matched exactly.
                            // Gaps or values past the group's last code fall out of the chain to
                            // the final Null.
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceAStart;
                        }
                        else if (valueToLabel == 5002)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceAStop;
                        }
                        else if (valueToLabel == 5003)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceAStartStop;
                        }
                        else if (valueToLabel == 5004)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceBStart;
                        }
                        else if (valueToLabel == 5005)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceBStop;
                        }
                        else if (valueToLabel == 5006)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceBStartStop;
                        }
                        else if (valueToLabel == 5007)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.AutomationDisable;
                        }
                        else if (valueToLabel == 5008)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.AutogalroTianable;
                        }
                        else if (valueToLabel == 5009)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.AutomationDisableEnable;
                        }
                        else if (valueToLabel == 5010)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force100Activate;
                        }
                        else if (valueToLabel == 5011)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force100Deactivate;
                        }
                        else if (valueToLabel == 5012)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force100ActivateDeactivate;
                        }
                        else if (valueToLabel == 5013)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force0Activate;
                        }
                        else if (valueToLabel == 5014)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force0Deactivate;
                        }
                        else if (valueToLabel == 5015)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force0ActivateDeactivate;
                        }
                    }
                    // This is reached only when no branch above returned, for example 5016 or -2
                    // in a dimmer mode, and it leads to the Null return at the end of the method.
                    break;

                // Constant-mode group: the same as the dimmer group, except that 101–5000 is a
                // valid lux value and 5016–5018 are added. Its upper limit of 5018 matches the
                // configuration's LevelMax default.
                case SmartLightWorkModes.Constant_Dali8:
                case SmartLightWorkModes.ConstantWithColour_Dali8:
                case SmartLightWorkModes.Constant_SmartDupline:
                case SmartLightWorkModes.Constant_Widup:
                case SmartLightWorkModes.Constant_Dali:
                case SmartLightWorkModes.Constant_10V:
                    {
                        if (valueToLabel == -1)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Null;
                        }
                        else if (valueToLabel == 0)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Off;
                        }
                        else if (valueToLabel == 1)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.S1;
                        }
                        else if (valueToLabel >= 2 && valueToLabel <= 5)
                        {
                            if (action == SmartLightActionTypes.ActionType3_predefinedScene)
                                return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Null;

                            return $"S{valueToLabel}";
                        }
                        else if (valueToLabel == 6)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Max;
                        }
                        else if (valueToLabel == 7)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Min;
                        }
                        else if (valueToLabel == 8)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues._50;
                        }
                        else if (valueToLabel == 9)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues._75;
                        }
                        else if (valueToLabel >= 10 && valueToLabel <= 100)
                        {
                            return $"%";
                        }
                        else if (valueToLabel >= 101 && valueToLabel <= 5000)
                        {
                            // Here the 101–5000 band is accepted and gets one Lux label for the
                            // whole span, just as 10–100 gets "%".
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Lux;
                        }
                        else if (valueToLabel == 5001)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceAStart;
                        }
                        else if (valueToLabel == 5002)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceAStop;
                        }
                        else if (valueToLabel == 5003)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceAStartStop;
                        }
                        else if (valueToLabel == 5004)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceBStart;
                        }
                        else if (valueToLabel == 5005)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceBStop;
                        }
                        else if (valueToLabel == 5006)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceBStartStop;
                        }
                        else if (valueToLabel == 5007)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.AutomationDisable;
                        }
                        else if (valueToLabel == 5008)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.AutogalroTianable;
                        }
                        else if (valueToLabel == 5009)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.AutomationDisableEnable;
                        }
                        else if (valueToLabel == 5010)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force100Activate;
                        }
                        else if (valueToLabel == 5011)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force100Deactivate;
                        }
                        else if (valueToLabel == 5012)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force100ActivateDeactivate;
                        }
                        else if (valueToLabel == 5013)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force0Activate;
                        }
                        else if (valueToLabel == 5014)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force0Deactivate;
                        }
                        else if (valueToLabel == 5015)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force0ActivateDeactivate;
                        }
                        else if (valueToLabel == 5016)
                        {
                            // Codes 5016 to 5018 exist only in the constant group. The same values
                            // in any other work mode return Null.
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.CalActivate;
                        }
                        else if (valueToLabel == 5017)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.CalDeactivate;
                        }
                        else if (valueToLabel == 5018)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.CalActivateDeactivate;
                        }
                    }
                    // Like the dimmer group's break, this leads to the Null return for any
                    // unmatched value.
                    break;

                // Basic dimmer group: it keeps scenes 0–5 and commands 5001–5015, but has no Max,
                // Min, 50, 75 or percentage codes.
                case SmartLightWorkModes.BasicDimmer_Dupline:
                case SmartLightWorkModes.BasicDimmer_Doepke:
                    {
                        if (valueToLabel == -1)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Null;
                        }
                        else if (valueToLabel == 0)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Off;
                        }
                        else if (valueToLabel == 1)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.S1;
                        }
                        else if (valueToLabel >= 2 && valueToLabel <= 5)
                        {
                            if (action == SmartLightActionTypes.ActionType3_predefinedScene)
                                return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Null;

                            return $"S{valueToLabel}";
                        }
                        else if (valueToLabel >= 6 && valueToLabel <= 5000)
                        {
                            // Everything from 6 to 5000 is unsupported here, so a single
                            // range-info label covers what the other dimmer groups split into
                            // presets, percentage and lux.
                            return string.Format(UWPKeys.Function.Light.SmartLight.Action.LevelValues.NullWithRangeInfo, 6, 5000);
                        }
                        else if (valueToLabel == 5001)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceAStart;
                        }
                        else if (valueToLabel == 5002)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceAStop;
                        }
                        else if (valueToLabel == 5003)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceAStartStop;
                        }
                        else if (valueToLabel == 5004)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceBStart;
                        }
                        else if (valueToLabel == 5005)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceBStop;
                        }
                        else if (valueToLabel == 5006)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.SequenceBStartStop;
                        }
                        else if (valueToLabel == 5007)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.AutomationDisable;
                        }
                        else if (valueToLabel == 5008)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.AutogalroTianable;
                        }
                        else if (valueToLabel == 5009)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.AutomationDisableEnable;
                        }
                        else if (valueToLabel == 5010)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force100Activate;
                        }
                        else if (valueToLabel == 5011)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force100Deactivate;
                        }
                        else if (valueToLabel == 5012)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force100ActivateDeactivate;
                        }
                        else if (valueToLabel == 5013)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force0Activate;
                        }
                        else if (valueToLabel == 5014)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force0Deactivate;
                        }
                        else if (valueToLabel == 5015)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force0ActivateDeactivate;
                        }
                    }
                    break;

                // Relay group: it has no scenes or sequences, and only the automation and force
                // commands 5007–5015 are recognized.
                case SmartLightWorkModes.OnOff_Relay:
                    {
                        if (valueToLabel == -1)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Null;
                        }
                        else if (valueToLabel == 0)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Off;
                        }
                        else if (valueToLabel == 1)
                        {
                            // In this mode, 1 is labelled On rather than S1, because a relay has
                            // no scene levels.
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.On;
                        }
                        else if (valueToLabel >= 2 && valueToLabel <= 5002)
                        {
                            // The unsupported span reaches 5002, but codes 5003 to 5006 have no
                            // branch here; they fall through to the Null return without range
                            // information.
                            return string.Format(UWPKeys.Function.Light.SmartLight.Action.LevelValues.NullWithRangeInfo, 2, 5002);
                        }
                        else if (valueToLabel == 5007)
                        {
                            // Only exact matches from 5007 upward are accepted; anything above
                            // 5015 falls through.
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.AutomationDisable;
                        }
                        else if (valueToLabel == 5008)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.AutogalroTianable;
                        }
                        else if (valueToLabel == 5009)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.AutomationDisableEnable;
                        }
                        else if (valueToLabel == 5010)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force100Activate;
                        }
                        else if (valueToLabel == 5011)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force100Deactivate;
                        }
                        else if (valueToLabel == 5012)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force100ActivateDeactivate;
                        }
                        else if (valueToLabel == 5013)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force0Activate;
                        }
                        else if (valueToLabel == 5014)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force0Deactivate;
                        }
                        else if (valueToLabel == 5015)
                        {
                            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Force0ActivateDeactivate;
                        }
                    }
                    // Unmatched relay values end at the same Null return as the other groups.
                    break;
            }

            // This default also covers every SmartLightWorkModes value that has no case above, so
            // adding a work mode without a case gives Null labels for all of its values.
            return UWPKeys.Function.Light.SmartLight.Action.LevelValues.Null;
        }
    }
}
