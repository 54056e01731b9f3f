/*
 * Turns a measure unit into what the UI needs to show and edit it: a pack URI for the unit's icon
 * image, and the setup of a DevExpress SpinEdit for entering a number in that unit. Both methods
 * are static and keep no state, so each call depends only on its arguments and the two can be
 * called in any order. The spin-edit setup gets the number of decimal places, the displayed value
 * and the limits from the model-layer helper imported under an alias. This class decides only the
 * float flag, the input mask and the step size. The icon lookup is a self-contained table and
 * calls nothing else.
 */
using FENTATIA.Common;
using ModelMeasureUnitConversionHelper = FENTATIA.Model.Helpers.MeasureUnitConversionHelper;

namespace FENTATIA.UI.Helpers
{
    public static class MeasureUnitConversionHelper
    {
        /// <summary>
        /// Returns the pack URI of the icon for a unit. The URI points at a resource in the
        /// FENTATIA.UI assembly. Units with no case of their own get the empty icon.
        /// </summary>
        public static string SetIconForCurrentMeasureUnit(MeasureUnits measureUnits)
        {
            // Every branch, the default included, assigns iconPath, so it is always definitely
            // assigned when it is returned.
            string iconPath;

            switch (measureUnits)
            {
                case MeasureUnits.Ampere:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_ampere.png";
                    break;
                case MeasureUnits.VoltAmpere:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_va.png";
                    break;
                case MeasureUnits.VoltAmpereReactive:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_var.png";
                    break;
                // Hz has no image of its own and gets the same empty image as the default branch.
                case MeasureUnits.Hz:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_empty.png";
                    break;
                case MeasureUnits.Volt:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_volt.png";
                    break;
                case MeasureUnits.Kwh:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_wh.png";
                    break;
                case MeasureUnits.VARh:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_varh.png";
                    break;
                case MeasureUnits.Watt:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_w.png";
                    break;
                // kVAR reuses the image that VoltAmpereReactive uses.
                case MeasureUnits.kVAR:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_var.png";
                    break;
                case MeasureUnits.PF:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_pf.png";
                    break;
                case MeasureUnits.CelsiusDegrees:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_temperature.png";
                    break;
                // The path must match the resource file name exactly as it is spelled here, or the
                // image will not resolve.
                case MeasureUnits.FahrenheitDegrees:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_farenait.png";
                    break;
                case MeasureUnits.Lux:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_lux.png";
                    break;
                case MeasureUnits.Humidity:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_rh.png";
                    break;
                case MeasureUnits.Seconds:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_second.png";
                    break;
                case MeasureUnits.Minute:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_min.png";
                    break;
                case MeasureUnits.MeterCube:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_metercube.png";
                    break;
                case MeasureUnits.Percentage:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_percentage.png";
                    break;
                case MeasureUnits.PartsPerMillion:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_ppm.png";
                    break;
                case MeasureUnits.MetersPerSecond:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/u_meterforseconds.png";
                    break;
                // This is the only image kept in the Resources/MeasureUnits subfolder rather than
                // directly under Resources, so moving or renaming that folder affects only this
                // unit.
                case MeasureUnits.Mirek:
                    iconPath = @"pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_mirek.png";
                    break;
                // Units with no case here, such as kVAh and None, which the spin-edit method does
                // handle, fall through to the empty image, so the method returns a path for any
                // enum value and never null.
                default:
                    string emptyIconUrl = @"pack://application:,,,/UWP.UI;component/Resources/u_empty.png";

                    iconPath = emptyIconUrl;
                    break;
            }

            return iconPath;
        }

        /// <summary>
        /// Configures spinEdit in four stages: the decimal count from the model helper sets
        /// IsFloatValue and the mask, then the switch sets Increment, Value, MaxValue and MinValue
        /// for the unit. A null spinEdit throws NullReferenceException at the first property
        /// assignment, after the decimal-count lookup has already run.
        /// </summary>
        public static void SetDevExpressSpinEditForCurrentMeasureUnit(DevExpress.Xpf.Editors.SpinEdit spinEdit, decimal currentValue, MeasureUnits measureUnits)
        {

            // padRightValue is the number of digits after the decimal point; zero or a negative
            // value means no fractional digits.
            int padRightValue = ModelMeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(measureUnits);
            string mask = string.Empty;

            // This is only the starting value of the flag. The kVAh, None, Mirek and default
            // branches later force it to true, while every other branch keeps the value derived
            // here.
            spinEdit.IsFloatValue = padRightValue > 0;

            // Appends one '#' per decimal place. With a negative count the loop never runs, so the
            // result is the same as for zero.
            for (int i = 0; i < padRightValue; i++)
            {
                mask += "#";
            }

            // For example, padRightValue 2 gives "#############.##", which is thirteen integer
            // places followed by two decimal places. padRightValue 0 gives "#############." with
            // nothing after the point.
            mask = $"#############.{mask}";

            spinEdit.Mask = mask;


            // Every branch repeats the same steps in the same order: an optional float override,
            // then Increment, Value, MaxValue and MinValue. Value must be computed after any
            // override, because the final IsFloatValue is passed to the model helper. The branches
            // differ only in the step size and in whether the float flag is forced.
            switch (measureUnits)
            {

                case MeasureUnits.kVAh:
                case MeasureUnits.None:
                    {
                        // The flag is forced to true whatever padRightValue was, so these units
                        // are treated as float even when the mask built above has no decimal
                        // places.
                        spinEdit.IsFloatValue = true;
                        // Building from the double 0.1 yields exactly 0.1m, because the
                        // decimal(double) constructor rounds to 15 significant digits.
                        spinEdit.Increment = new decimal(0.1);
                        // The shown value comes from the model helper, which receives the raw
                        // value, the unit and the float flag set just above.
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        // Every branch passes false as the second argument to both limit helpers
                        // and casts the results explicitly to decimal for the SpinEdit bounds.
                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;

                // These electrical units step by 0.1 and keep the float flag derived from
                // padRightValue rather than forcing it.
                case MeasureUnits.Ampere:
                case MeasureUnits.kVAR:
                case MeasureUnits.VARh:
                case MeasureUnits.Volt:
                case MeasureUnits.Kwh:
                case MeasureUnits.VoltAmpere:
                case MeasureUnits.VoltAmpereReactive:
                case MeasureUnits.PF:
                case MeasureUnits.Watt:
                    {
                        spinEdit.Increment = new decimal(0.1);
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;

                // Celsius and Fahrenheit are separate cases with identical settings: a step of 0.1
                // and the derived float flag. Only the unit passed to the model helper differs.
                case MeasureUnits.CelsiusDegrees:
                    {
                        spinEdit.Increment = new decimal(0.1);
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);

                    }
                    break;

                case MeasureUnits.FahrenheitDegrees:
                    {
                        spinEdit.Increment = new decimal(0.1);
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;

                // Lux, Humidity, Seconds, Minute, Percentage and PartsPerMillion step by whole
                // units, using decimal.One, and each keeps the float flag derived from
                // padRightValue.
                case MeasureUnits.Lux:
                    {
                        spinEdit.Increment = decimal.One;
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;

                case MeasureUnits.Humidity:
                    {
                        spinEdit.Increment = decimal.One;
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;

                case MeasureUnits.Seconds:
                    {
                        spinEdit.Increment = decimal.One;
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;

                case MeasureUnits.Minute:
                    {
                        spinEdit.Increment = decimal.One;
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;

                // MeterCube, MetersPerSecond and Hz step by 0.1 and likewise leave the derived
                // float flag untouched.
                case MeasureUnits.MeterCube:
                    {
                        spinEdit.Increment = new decimal(0.1);
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;

                case MeasureUnits.Percentage:
                    {
                        spinEdit.Increment = decimal.One;
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;
                case MeasureUnits.PartsPerMillion:
                    {
                        spinEdit.Increment = decimal.One;
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;

                case MeasureUnits.MetersPerSecond:
                    {
                        spinEdit.Increment = new decimal(0.1);
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;

                case MeasureUnits.Hz:
                    {
                        spinEdit.Increment = new decimal(0.1);
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;

                // Mirek is the only branch that forces float mode and also steps by whole units.
                // This means its value may carry decimals, but the spin buttons move it by 1.
                case MeasureUnits.Mirek:
                    {
                        spinEdit.IsFloatValue = true;
                        spinEdit.Increment = decimal.One;
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;

                // Any unit not listed gets the same settings as kVAh and None: float mode forced
                // on and a step of 0.1.
                default:
                    {
                        spinEdit.IsFloatValue = true;
                        spinEdit.Increment = new decimal(0.1);
                        spinEdit.Value = ModelMeasureUnitConversionHelper.SetCurrentValueForMeasureUnit(currentValue, measureUnits, spinEdit.IsFloatValue);

                        spinEdit.MaxValue = (decimal)ModelMeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnits, false);
                        spinEdit.MinValue = (decimal)ModelMeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnits, false);
                    }
                    break;
            }
        }
    }
}
