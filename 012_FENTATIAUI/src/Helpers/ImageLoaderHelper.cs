/*
 * Turns model objects (options with a column index, signals, signal modes, elements, element
 * families and measure units) into pack URI strings for icon images, and loads a BitmapImage from
 * a file on disk. The GetImageFileInfo overloads feed each other. The option lookup delegates to
 * the signal-mode and measure-unit lookups. The signal extension first resolves a few predefined
 * functions, then falls back to the mode lookup, which builds names from part number and ordinal
 * and ends in a part-number table. The element lookups switch on family and ask ImageCache for
 * custom icons. No state is shared and call order does not matter. Most paths end at other.png,
 * but the mode lookup can return an empty string.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;
using FENTATIA.Common;
using ResourceLoader.Images;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Helpers
{
    public static class ImageLoaderHelper
    {
        #region Public Methods

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <param name="imageFile">The image file.</param>
        /// <returns></returns>
        public static BitmapImage GetImage(FileInfo imageFile)
        {
            // The result stays null when the file is missing, so callers must handle a null
            // BitmapImage instead of an exception from the constructor.
            BitmapImage image = null;
            // FileInfo.FullName is always an absolute path, so this Uri constructor accepts it and
            // yields a file URI. It is built before the existence check and is simply unused when
            // the file is absent.
            var uri = new Uri(imageFile.FullName);
            // File.Exists asks the file system at this moment rather than trusting state cached in
            // the FileInfo, so a file created or deleted after the FileInfo was made is judged by
            // its current presence.
            if (File.Exists(imageFile.FullName))
            {
                // The BitmapImage is created straight from the file URI. Only this branch produces
                // a non-null result.
                image = new BitmapImage(uri);
            }

            // Returns either the loaded image or null, never a placeholder; the placeholder logic
            // of the other methods does not apply to disk files.
            return image;
        }

        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Gets the image file information.
        /// </summary>
        /// <param name="option">The option.</param>
        /// <param name="col">The col.</param>
        /// <param name="workMode">The work mode.</param>
        /// <param name="currenMeasureUnit">The curren measure unit.</param>
        /// <returns></returns>
        internal static ImageFilePacks GetImageFileInfo(Option option, int col, string workMode, MeasureUnits currenMeasureUnit = MeasureUnits.None)
        {
            // Fresh result per call. Its ImgDeactivated getter falls back to ImgActivated, so
            // branches that set only the activated image still give callers a usable deactivated
            // image. A family or column with no match leaves ImgActivated null until the guard at
            // the end of the method replaces it with other.png.
            var imgResult = new ImageFilePacks();

            // The family picks the icon set and col picks the column within it, counted from zero.
            // For families with fixed columns, a col outside the listed cases leaves ImgActivated
            // unset, and the final guard turns that into other.png rather than throwing.
            switch (option.OptionFamily)
            {
                case OptionFamilies.SingleValuedBool:
                    // Only this family sets a separate deactivated image. Column 0 gets the enable
                    // pair and column 1 the disable pair, each with a _bw variant for the inactive
                    // state. Example: col 1 gives ImgActivated disable.png and ImgDeactivated
                    // disable_bw.png, while col 2 gives other.png for both through the final guard
                    // and the getter fallback.
                    switch (col)
                    {
                        case 0:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/enable.png";
                            imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/enable_bw.png";
                            break;

                        case 1:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/disable.png";
                            imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/disable_bw.png";
                            break;
                    }
                    break;

                // Undefined options always get other.png regardless of col, so the col value is
                // ignored here.
                case OptionFamilies.Undefined:
                    imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;

                // Two columns, left then right rotation. Only the activated image is set, so
                // ImgDeactivated returns the same rotation icon through the getter fallback.
                case OptionFamilies.Signal_MotorRotation:
                    switch (col)
                    {
                        case 0:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_motor_left_rotation.png";
                            break;

                        case 1:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_motor_right_rotation.png";
                            break;
                    }
                    break;

                // Column 0 is the open sign and column 1 the close sign; any other column becomes
                // other.png through the final guard.
                case OptionFamilies.Signal_RollerblindWindowWorkMode:
                    switch (col)
                    {
                        case 0:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_open.png";
                            break;

                        case 1:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_close.png";
                            break;
                    }
                    break;

                // The only fixed-column family with three columns: 0 low, 1 medium, 2 high filter
                // icons. Column 3 or higher, or a negative value, falls through to other.png.
                case OptionFamilies.Signal_Filter_0_15:
                    switch (col)
                    {
                        case 0:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_filter_low.png";
                            break;

                        case 1:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_filter_med.png";
                            break;

                        case 2:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_filter_high.png";
                            break;
                    }
                    break;

                // Column 0 is the on icon and column 1 the off icon for autofeedback; other
                // columns fall back to other.png.
                case OptionFamilies.Signal_Autofeedback:
                    switch (col)
                    {
                        case 0:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_autofeedback_on.png";
                            break;

                        case 1:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_autofeedback_off.png";
                            break;
                    }
                    break;

                // Work-mode options carry their choices as a list of selectable signal modes, so
                // the icon comes from the mode stored at position col instead of a fixed file per
                // column. If the option is not the expected generic type, nothing is set and the
                // final guard yields other.png.
                case OptionFamilies.Signal_WorkMode:
                    if (option is OptionExclusiveSelectionValued<SignalModalities> option_aux)
                    {
                        // col indexes Options directly, so it must be a valid position in that
                        // collection. The as cast yields null when the entry at that position is
                        // not a Selectable of SignalModalities, and the two checks below then skip
                        // it.
                        var selectable = option_aux.Options[col] as Selectable<SignalModalities>;
                        if (selectable != null)
                        {
                            // The seven temperature modes are singled out because their icon
                            // depends on a unit, not on the mode. They take the currenMeasureUnit
                            // argument's icon. With the default None this is u_empty.png; with
                            // CelsiusDegrees it is u_temperature.png.
                            if (selectable.OptionValue == SignalModalities.In_Real_Analogue_Thermistor || selectable.OptionValue == SignalModalities.In_Real_Analogue_Temp_Indoor
                                || selectable.OptionValue == SignalModalities.In_Real_Analogue_Temp_Outdoor || selectable.OptionValue == SignalModalities.In_Real_Analogue_Temp_Room
                                || selectable.OptionValue == SignalModalities.In_Real_Analogue_TempDat || selectable.OptionValue == SignalModalities.In_Real_Analogue_Temp_System || selectable.OptionValue == SignalModalities.In_Real_Analogue_Temp)
                            {
                                // Only ImgActivated is taken from the unit lookup, although that
                                // lookup sets both images; ImgDeactivated here still resolves
                                // through the getter fallback to the same unit icon.
                                imgResult.ImgActivated = GetImageFileInfo(currenMeasureUnit).ImgActivated;
                                // This break is inside a switch section, so it leaves the whole
                                // switch, not just the if. That skips the generic mode lookup
                                // below. Without it the temperature icon would be overwritten,
                                // because the mode lookup is called with no signal and returns an
                                // empty string for temperature modes.
                                break;
                            }
                        }

                        // Any other mode goes through the mode lookup with no ordinal, part number
                        // or signal, so only the generic, suffix-free names can result. Example:
                        // In_Real_Digital_PushButton with a null signal fails the
                        // display/touchscreen test and composes sign_push plus two empty suffixes,
                        // that is sign_push.png.
                        if (selectable != null)
                        {
                            // The mode lookup returns an empty string for modes it does not list
                            // when no part number is given. That empty value is stored here and
                            // then replaced by other.png at the end of this method.
                            imgResult.ImgActivated = GetImageFileInfo(selectable.OptionValue, null, null);
                        }
                    }
                    break;

                // Reuses the mode lookup without suffixes, so the three columns share names with
                // plain signals: col 0 is sign_push.png, col 1 sign_switch.png and col 2
                // sign_alarm.png. Any other column falls back to other.png.
                case OptionFamilies.Signal_AvailableWorkMode_PushSwitchAlarm:
                    switch (col)
                    {
                        case 0:
                            imgResult.ImgActivated = GetImageFileInfo(SignalModalities.In_Real_Digital_PushButton, null, null);
                            break;

                        case 1:
                            imgResult.ImgActivated = GetImageFileInfo(SignalModalities.In_Real_Digital_Switch, null, null);
                            break;

                        case 2:
                            imgResult.ImgActivated = GetImageFileInfo(SignalModalities.In_Real_Digital_Alarm, null, null);
                            break;
                    }
                    break;

                // A single volt icon is used for every column of a voltage-range option; col is
                // not consulted.
                case OptionFamilies.Signal_VoltOptionsRange:
                    imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                // Column 0 shows the plain bus sign and column 1 the smart variant; other columns
                // fall back to other.png.
                case OptionFamilies.Signal_SimpleDuplineFastIO:
                    switch (col)
                    {
                        case 0:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_dupline.png";
                            break;

                        case 1:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_smartDupline.png";
                            break;
                    }
                    break;

                // Column 0 is the guide light on icon and column 1 the off icon.
                case OptionFamilies.Signal_Guide_Light:
                    switch (col)
                    {
                        case 0:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_guidelight_on.png";
                            break;

                        case 1:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_guidelight_off.png";
                            break;
                    }
                    break;

                // Families without a dedicated case get other.png directly, which also makes col
                // irrelevant for them.
                default:
                    imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;
            }

            // Final guard that makes ImgActivated non-empty on every path. It covers unmatched
            // columns, a missing selectable and an empty result from the mode lookup.
            // ImgDeactivated is left alone, so for those cases it also resolves to other.png
            // through the getter.
            if (string.IsNullOrEmpty(imgResult.ImgActivated))
            {
                imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/other.png";
            }
            // The returned object is always new, so callers may change its properties without
            // affecting other calls.
            return imgResult;
        }

        /// <summary>
        /// Gets the image file information.
        /// </summary>
        /// <param name="signal">The signal.</param>
        /// <returns></returns>
        internal static string GetImageFileInfo(this ISignal signal)
        {
            // Extension entry point for signals. A few modes are first resolved through the
            // predefined function that provides the signal. Every case that does not return early
            // breaks out to the generic call at the end, which uses the signal's ordinal and
            // provider part number.
            switch (signal.CurrentWorkMode)
            {
                // Math-analogue and counter signals show the unit of the function's configured
                // measure instead of the generic function icon, when the provider can be resolved
                // to that function type.
                case SignalModalities.Status_Fx_Predefined_Analogue_MathAnalogue:
                case SignalModalities.Status_Fx_Predefined_Analogue_Counter:

                    // A provider that is not an IFunction skips the lookups below and reaches the
                    // generic fallback at the end of the method, which then picks the fxmathanalog
                    // or fxcounter icon from the mode.
                    if (signal.Provider is IFunction)
                    {
                        // Part numbers are matched with case-sensitive ordinal string equality, so
                        // a differently cased part number misses this branch.
                        if (signal.Provider.PartNumber.Equals("FN__MathAnalogue001"))
                        {
                            // The pattern test both converts and checks the type. When the helper
                            // returns something other than FnMathAnalogue001, control falls out to
                            // the break and then to the generic fallback.
                            if (PredefinedFunctionHelper.GetAsPredefinedFunction(signal.Provider as IFunction) is FnMathAnalogue001
                                function_Math_Analogue)
                            {
                                // The icon follows the function's unit. Example: MeasureUnitType
                                // Kwh yields u_wh.png and Percentage yields u_percentage.png;
                                // units not listed in the unit table give u_empty.png.
                                return GetImageFileInfo(function_Math_Analogue.MathOptions.MeasureUnitType).ImgActivated;
                            }
                        }
                        else if (signal.Provider.PartNumber.Equals("FN__Counter001"))
                        {
                            // Counter providers get the same treatment as math functions, reading
                            // the unit from the counter options instead.
                            if (PredefinedFunctionHelper.GetAsPredefinedFunction(signal.Provider as IFunction) is FnCounter001 function_Counter)
                            {
                                // Only the activated image of the unit pair is used, since this
                                // method returns a single string.
                                return GetImageFileInfo(function_Counter.OptionsCounter.MeasureUnitType).ImgActivated;
                            }
                        }
                        else
                        {
                            // A provider with another part number returns the same result as the
                            // fallback at the end of the method; returning here only avoids
                            // reaching the break.
                            return GetImageFileInfo(signal.CurrentWorkMode, signal.OrdinalCounter, signal.Provider.PartNumber, signal);
                        }
                    }

                    // Reached when the provider is not an IFunction or the typed conversion
                    // failed; execution continues to the generic fallback.
                    break;

                // Switch signals need both an IFunction provider and the FN__Switch part number;
                // otherwise the generic fallback applies.
                case SignalModalities.Status_Fx_Predefined_Digital_Switch:
                    if (signal.Provider is IFunction iFunctionSwitch && signal.Provider.PartNumber.Equals("FN__Switch"))
                    {
                        if (PredefinedFunctionHelper.GetAsPredefinedFunction(signal.Provider as IFunction) is FnSwitch function)
                        {
                            // Hands the function's RawFunction to another string-returning
                            // GetImageFileInfo overload, so the switch signal shows the icon
                            // chosen for the function itself rather than one chosen from the
                            // signal mode.
                            return GetImageFileInfo(function.RawFunction);
                        }
                    }
                    break;

                // Program signals follow the same path as switch signals, keyed on the FN__Program
                // part number and the FnProgram type.
                case SignalModalities.Status_Fx_Predefined_Digital_Program:
                    if (signal.Provider is IFunction iFunctionProgram && signal.Provider.PartNumber.Equals("FN__Program"))
                    {
                        if (PredefinedFunctionHelper.GetAsPredefinedFunction(signal.Provider as IFunction) is FnProgram function)
                        {
                            return GetImageFileInfo(function.RawFunction);
                        }
                    }
                    break;
            }

            // Generic path for every mode not handled above and for failed resolutions. Passing
            // the signal lets the mode lookup use its measure unit and provider family, and
            // passing OrdinalCounter and PartNumber enables the suffixed file names.
            return GetImageFileInfo(signal.CurrentWorkMode, signal.OrdinalCounter, signal.Provider.PartNumber, signal);
        }

        /// <summary>
        /// Core mode-to-icon table. A mode either maps to a fixed resource, to a name composed from
        /// suffixes, or to a measure-unit icon. When nothing is chosen and a part number is given,
        /// a table keyed on part numbers decides. With no part number, an unmatched mode returns an
        /// empty string, not other.png.
        /// </summary>
        private static string GetImageFileInfo(SignalModalities mode, int? pOrdinal = null, string partNumber = null, ISignal signal = null)
        {
            // Sufijo que diferencia un icono generico de uno con mayor especificidad
            var ordinal = string.Empty;
            // Only null suppresses the ordinal suffix. Ordinal 0 still produces _0, and ordinal 3
            // produces _3.
            if (pOrdinal != null)
            {
                ordinal = $"_{pOrdinal}";
            }
            // Sufijo que indica el producto que contiene la señal tratada
            var partNumberName = string.Empty;
            // Null and empty part numbers both leave the suffix empty. Otherwise it is an
            // underscore plus the lowercased part number. Example: part number XY10 with ordinal 2
            // and mode In_Real_Option composes sign_option_xy10_2.png.
            if (!string.IsNullOrEmpty(partNumber))
            {
                partNumberName = $"_{GetPartNumberName(partNumber)}";
            }

            // An empty img marks "not resolved yet". The part-number fallback after the switch
            // only runs while it is still empty, so cases that leave it empty on purpose defer to
            // that table.
            var img = string.Empty;

            // Cases are grouped by icon. Many modes share one resource, so changing a shared file
            // name affects every mode that points at it.
            switch (mode)
            {
                #region Buses

                // Temperature inputs have no fixed icon: with a signal, its measure unit decides,
                // for example CelsiusDegrees gives u_temperature.png. Without a signal, img stays
                // empty and the part-number table or an empty result follows.
                case SignalModalities.In_Real_Analogue_Temp_System:
                case SignalModalities.In_Real_Analogue_Temp_Indoor:
                case SignalModalities.In_Real_Analogue_Temp_Outdoor:
                case SignalModalities.In_Real_Analogue_Temp_Room:
                case SignalModalities.In_Real_Analogue_Thermistor:
                case SignalModalities.In_Real_Analogue_Temp:
                    if (signal != null)
                    {
                        img = GetImageFileInfo(signal.MeasureUnit).ImgActivated;
                    }

                    break;

                // All plain voltage readings, including bus and diagnostic voltages, share
                // sign_volt.png; only the dedicated diagnostic supply modes further down use
                // V_bus-32x32.png.
                case SignalModalities.In_Real_Analogue_V:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                case SignalModalities.In_Real_Analogue_Vbus:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                case SignalModalities.In_Real_Analogue_Diagnostic_powvoltage:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                case SignalModalities.In_Real_Analogue_Diagnostic_dvoltage:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                case SignalModalities.In_Real_Analogue_Diagnostic_VBus:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                case SignalModalities.In_Real_Analogue_VoltageBusRepeated:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                // Current readings, whether analogue, per-phase or repeated bus current, share the
                // sign_a.png icon.
                case SignalModalities.In_Real_Analogue_A:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_a.png";
                    break;

                case SignalModalities.In_Real_Analogue_Modbus_A_L1:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_a.png";
                    break;

                case SignalModalities.In_Real_Analogue_CurrentBusRepeated:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_a.png";
                    break;

                // Power and demand readings share sign_w.png, while energy totals use sign_wh.png
                // below.
                case SignalModalities.In_Real_Analogue_kW:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_w.png";
                    break;

                case SignalModalities.In_Real_Analogue_Modbus_W_L1:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_w.png";
                    break;

                case SignalModalities.In_Real_Analogue_kWdmd:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_w.png";
                    break;

                // Energy modes, from single-phase to totals and energy meters, all use
                // sign_wh.png.
                case SignalModalities.In_Real_Analogue_KWh:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_wh.png";
                    break;

                case SignalModalities.In_Real_Analogue_Modbus_kWh_TOT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_wh.png";
                    break;

                case SignalModalities.In_Real_Analogue_Modbus_kWh_L1:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_wh.png";
                    break;

                case SignalModalities.In_Real_Analogue_Modbus_EnergyMeter:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_wh.png";
                    break;

                // These two modes map to other.png explicitly, so they never reach the part-number
                // table even when a part number is given.
                case SignalModalities.In_Real_Analogue:
                    img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;

                case SignalModalities.In_Real_Analogue_Volt_010:
                    img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;

                #endregion Buses

                #region Inputs

                // Push buttons on display or touchscreen modules always use the generic push icon.
                // All others compose a name from the suffixes. With a null signal the
                // null-conditional makes the family test false, so the composed path runs.
                // Example: part number XY10 and ordinal 1 give sign_push_xy10_1.png; with neither
                // suffix the name is sign_push.png.
                case SignalModalities.In_Real_Digital_PushButton:
                    if (signal?.Provider.Family is ElementFamilies.Module__Display or ElementFamilies.Module__TouchScreen)
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_push.png";
                    }
                    else
                    {
                        img = $"pack://application:,,,/UWP.UI;component/Resources/sign_push{partNumberName}{ordinal}.png";
                    }
                    break;

                // Option LED outputs compose sign_option_led plus the suffixes; with none this is
                // sign_option_led.png.
                case SignalModalities.Out_Real_Option:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_option_led{partNumberName}{ordinal}.png";
                    break;

                // Option inputs compose sign_option plus the part-number and ordinal suffixes.
                case SignalModalities.In_Real_Option:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_option{partNumberName}{ordinal}.png";
                    break;

                case SignalModalities.In_Real_Digital_Switch:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_switch.png";
                    break;

                // The right-side and left-side movement modes ignore the ordinal and always append
                // _1. Example: part number XY10 gives sign_pir_xy10_1.png for any ordinal, and no
                // part number gives sign_pir_1.png.
                case SignalModalities.In_Real_Digital_Pir_Movment_Dx:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_pir{partNumberName}{"_1"}.png";
                    break;

                case SignalModalities.In_Real_Digital_Pir_Movment_Sx:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_pir{partNumberName}{"_1"}.png";
                    break;

                case SignalModalities.In_Real_Digital_Alarm:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_alarm.png";
                    break;

                // Plain PIR and PIR movement modes use the real ordinal. Example: XY10 with
                // ordinal 2 gives sign_pir_xy10_2.png.
                case SignalModalities.In_Real_Digital_Pir:
                case SignalModalities.In_Real_Digital_Pir_Movment:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_pir{partNumberName}{ordinal}.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Temp_Sys_Cooling:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempsyscool.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Temp_Sys_Heating:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempsysheat.png";
                    break;

                // The explicit generic branch yields the same string the interpolation would with
                // two empty suffixes. If only one suffix is present, for example ordinal 2 with no
                // part number, the name is sign_push_2.png.
                case SignalModalities.In_Real_Digital_Button:
                    if (string.IsNullOrEmpty(partNumberName) && string.IsNullOrEmpty(ordinal))
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_push.png";
                    }
                    else
                    {
                        img = $"pack://application:,,,/UWP.UI;component/Resources/sign_push{partNumberName}{ordinal}.png";
                    }
                    break;

                // Dimmer and temdis interface signals always compose their names; with no suffixes
                // the result is sign_diminterface.png or sign_temdisinterface.png.
                case SignalModalities.In_Real_Digital_Dimmer_Interface:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_diminterface{partNumberName}{ordinal}.png";
                    break;

                case SignalModalities.In_Real_Digital_Temdis_Interface:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_temdisinterface{partNumberName}{ordinal}.png";
                    break;

                // Here the generic name differs from the composed one: with no suffixes the icon
                // is sign_led_circle_white.png, otherwise sign_led_white plus suffixes. The
                // emptiness check is therefore required, unlike for plain buttons.
                case SignalModalities.Out_Real_Digital_Led_White:
                    if (string.IsNullOrEmpty(partNumberName) && string.IsNullOrEmpty(ordinal))
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_led_circle_white.png";
                    }
                    else
                    {
                        img = $"pack://application:,,,/UWP.UI;component/Resources/sign_led_white{partNumberName}{ordinal}.png";
                    }
                    break;

                // Blue LEDs follow the white LED rule: sign_led_circle_blue.png when both suffixes
                // are empty, else sign_led_blue plus the suffixes.
                case SignalModalities.Out_Real_Digital_Led_Blue:
                    if (string.IsNullOrEmpty(partNumberName) && string.IsNullOrEmpty(ordinal))
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_led_circle_blue.png";
                    }
                    else
                    {
                        img = $"pack://application:,,,/UWP.UI;component/Resources/sign_led_blue{partNumberName}{ordinal}.png";
                    }
                    break;

                // Indicator outputs always compose their name, so an indicator with no suffixes
                // resolves to sign_indicator.png.
                case SignalModalities.Out_Real_Digital_Indicator:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_indicator{partNumberName}{ordinal}.png";
                    break;

                // Plain LEDs use sign_led_circle.png without suffixes and sign_led plus suffixes
                // otherwise, like the coloured variants.
                case SignalModalities.Out_Real_Digital_Led:
                    if (string.IsNullOrEmpty(partNumberName) && string.IsNullOrEmpty(ordinal))
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_led_circle.png";
                    }
                    else
                    {
                        img = $"pack://application:,,,/UWP.UI;component/Resources/sign_led{partNumberName}{ordinal}.png";
                    }
                    break;

                case SignalModalities.Out_Real_Digital_Carpark_Predown_Display:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_predown_display.png";
                    break;

                case SignalModalities.Out_Real_Digital_Rele:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_rele.png";
                    break;

                // Generic motor outputs and both bus motor directions share one icon; direction is
                // not shown at this level.
                case SignalModalities.Out_Real_Digital_Motor:
                case SignalModalities.Out_Real_Digital_Dupline_Motor_Up:
                case SignalModalities.Out_Real_Digital_Dupline_Motor_Down:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_motor.png";
                    break;

                // Every dimmer output kind, including the bus and 0-10 variants, shares
                // sign_dimmer.png.
                case SignalModalities.Out_Real_Dimmer:
                case SignalModalities.Out_Real_Dimmer_Dupline_Dim:
                case SignalModalities.Out_Real_DimmerDaliType8:
                case SignalModalities.Out_Real_DimmerDaliGroup:
                case SignalModalities.Out_Real_DimmerDaliMaster:
                case SignalModalities.Out_Real_DimmerDali:
                case SignalModalities.Out_Real_Dimmer_0_10:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_dimmer.png";
                    break;

                case SignalModalities.Out_Real_Analogue_Volt:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_TRoom:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_troom.png";
                    break;

                case SignalModalities.In_Real_Analogue_Lux:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_lux.png";
                    break;

                case SignalModalities.Out_Real_Digital_Buzzer:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_buzzer.png";
                    break;

                case SignalModalities.In_Real_Digital_KeyPad_Bell:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_keypadbell.png";
                    break;

                case SignalModalities.In_Real_Digital_KeyPad_Lock:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_keypadlock.png";
                    break;

                case SignalModalities.In_Real_Digital_Alarm_Water:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_water.png";
                    break;

                case SignalModalities.In_Real_Analogue_Humidity:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxhumidity-32x32.png";
                    break;

                case SignalModalities.In_Real_Analogue_Potentiometer:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_potentiometer.png";
                    break;

                // Percentage outputs, like temperature inputs, take their icon from the signal's
                // measure unit and stay empty without a signal.
                case SignalModalities.Out_Real_Analogue_Percentage:
                    if (signal != null)
                    {
                        img = GetImageFileInfo(signal.MeasureUnit).ImgActivated;
                    }
                    break;

                case SignalModalities.In_Real_Analogue_kVA:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_va.png";
                    break;

                case SignalModalities.In_Real_Analogue_kVAr:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_var.png";
                    break;

                case SignalModalities.In_Real_Analogue_PF:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_pfact.png";
                    break;

                case SignalModalities.In_Real_Digital_Alarm_Smoke:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_smoke.png";
                    break;

                case SignalModalities.In_Real_Analogue_Co2:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_co2.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Siren:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxsiren.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_LightGroupCommand:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightgroup-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxdimmer.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Lux_Compatibility_Dimmer:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmercompatibility_32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Thermostat:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitalthermostat-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Window:
                case SignalModalities.Status_Fx_Predefined_Analogue_WindowControl:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxwindow.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Rollerblind:
                case SignalModalities.Status_Fx_Predefined_Digital_Rollerblind_NoTilt:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxrollerblind.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Smoke:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxsmokealarm.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Water:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxwater.png";
                    break;

                // Secondary, main and pre-alarm intruder modes, and the zone pre-alarm mode
                // further down, all share fxIntruderSecondary.png. Only the IntruderAlarmMain mode
                // uses a different icon.
                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Secondary:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Main:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Main_PreAlarm:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Lux:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxlight.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Lux_Constant:
                    img = "pack://application:,,,/UWP.UI;component/Resources/lightwithenergysave-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Lux_Dali:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightdali-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Scheduler:
                    img = "pack://application:,,,/UWP.UI;component/Resources/Function.AstronomicalClock.Actions.Add.32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_CarHeating:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxcarheating.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Analogue_Humidity:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxhumidity.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Multigate:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxmultigate.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Dimmer_Sequence:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmersequence-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Sequence:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxsequence.png";
                    break;

                case SignalModalities.Diagnostic_Fx_Predefined_Digital_Cooling:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempcooling.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Analogue_RemoteModbusVariable:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_ModbusOutputBridge:
                    img = "pack://application:,,,/UWP.UI;component/Resources/modbus_blue_32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_ModbusTcpOutputBridge:
                    img = "pack://application:,,,/UWP.UI;component/Resources/modbus_orange_32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Temp_Regulation:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempregulation.png";
                    break;

                case SignalModalities.Diagnostic_Fx_Predefined_Digital_Heating:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempsysheat.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Timer:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtimer.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Simulated_Habitation:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxsimabitant.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_AnalogueComparator:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxanaloguecomparator.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Zone_PreAlarm:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_IntruderAlarmMain:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxintruder.png";
                    break;

                case SignalModalities.In_Real_Analogue_Pulse:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_pulse.png";
                    break;

                case SignalModalities.In_Real_Analogue_Wind:
                case SignalModalities.Status_Fx_Predefined_Analogue_WindSpeed:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_wind.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Thermostat:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitalthermostat-32x32.png";
                    break;

                case SignalModalities.Out_Real_Digital_Triac:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_triac.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Compatibility_WindowControl:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwindowcompatibility-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Compatibility_Rollerblind:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxrollerblindcompatibility-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Timer_Delay:
                    img = "pack://application:,,,/UWP.UI;component/Resources/delay-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Timer_Interval:
                    img = "pack://application:,,,/UWP.UI;component/Resources/interval-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Timer_Recycling:
                    img = "pack://application:,,,/UWP.UI;component/Resources/oscillator-32x32.png";
                    break;

                // Reached for math-analogue signals whose provider could not be resolved to the
                // typed function in the signal extension, so they get the generic function icon
                // instead of a unit icon.
                case SignalModalities.Status_Fx_Predefined_Analogue_MathAnalogue:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmathanalog-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_TemperatureRegulation:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitaltermostatcompatibility-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Scheduler_Command:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxcalendar.png";
                    break;

                // Counter signals reach this case when the provider is not resolved to
                // FnCounter001, producing the generic counter icon.
                case SignalModalities.Status_Fx_Predefined_Analogue_Counter:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcounter-32x32.png";
                    break;

                // PID controller modes share one icon for the controller, its value and its input
                // value.
                case SignalModalities.Status_Fx_Predefined_Analogue_Pid:
                case SignalModalities.Status_Fx_Predefined_Analogue_Pid_value:
                case SignalModalities.Status_Fx_Predefined_Analogue_Pid_input_value:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxanaloguepid-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Analogue_Output:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxanalogueoutput-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Analogue_TwinOutput:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanalogueoutput-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_TwinOutput:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwindigitaloutput-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Analogue_TwinAnalogueOutputGroup:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                    break;

                // Status and diagnostic hour counters share the same icon.
                case SignalModalities.Status_Fx_Predefined_Analogue_HourCounter:
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_WorkHourCounter:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxhourcounting-32x32.png";
                    break;

                // Derived analogue values (min, max, difference, average, delta, rollover) reuse
                // the math-analogue icon.
                case SignalModalities.Status_Fx_Predefined_Analogue_Min_Input:
                case SignalModalities.Status_Fx_Predefined_Analogue_Max_Input:
                case SignalModalities.Status_Fx_Predefined_Analogue_Diff_ab_Input:
                case SignalModalities.Status_Fx_Predefined_Analogue_Avg_OffsetConverted:
                case SignalModalities.Status_Fx_Predefined_Analogue_Delta_value:
                case SignalModalities.Status_Fx_Predefined_Analogue_Rollover_event:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmathanalog-32x32.png";
                    break;

                // One mode serves two providers. The analogue twin-output part number selects the
                // analogue icon; any other provider, or a null signal, gets the digital icon.
                case SignalModalities.Status_Fx_Predefined_Analogue_TwinDigitalOutputGroup:
                    if (signal != null && signal.Provider.PartNumber == "FN__TwinAnalogueOutput001")
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanalogueoutput-32x32.png";
                    }
                    else
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxtwindigitaloutput-32x32.png";
                    }
                    break;

                case SignalModalities.Status_Fx_Predefined_Temp_Zone:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempregulation.png";
                    break;

                // These three override and automation cases set an icon only when no part number
                // was passed. With a part number, img stays empty and the part-number table
                // decides, where an unlisted part number ends at other.png.
                case SignalModalities.Status_Fx_Predefined_Digital_AutomationDisable:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable:
                    if (partNumber == null)
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/disable_automations.png";
                    }

                    break;

                // Override-on follows the same rule: fixed icon without a part number, table
                // lookup with one.
                case SignalModalities.Status_Fx_Predefined_Digital_Override_On:
                    if (partNumber == null)
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/fx_overrindeon_on.png";
                    }

                    break;

                // Override-off follows the same rule as override-on.
                case SignalModalities.Status_Fx_Predefined_Digital_Override_Off:
                    if (partNumber == null)
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/fx_overrindeoff_on.png";
                    }

                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_Presence:
                    img = "pack://application:,,,/UWP.UI;component/Resources/module_is_present.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk:
                    img = "pack://application:,,,/UWP.UI;component/Resources/module_is_configured.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_display_disconnected:
                    img = "pack://application:,,,/UWP.UI;component/Resources/display_disconnected.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_display_not_correct:
                    img = "pack://application:,,,/UWP.UI;component/Resources/display_not_correct.png";
                    break;
                // Sub-master voltage and supply voltage diagnostics share V_bus-32x32.png; the
                // bus-voltage diagnostic further down uses it too.
                case SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_Voltage:
                case SignalModalities.In_Real_Analogue_Diagnostic_VSupply:
                    img = "pack://application:,,,/UWP.UI;component/Resources/V_bus-32x32.png";
                    break;

                case SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_Current:
                    img = "pack://application:,,,/UWP.UI;component/Resources/I_bus-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning:
                    img = "pack://application:,,,/UWP.UI;component/Resources/overload-warning-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_OverLoadProtection:
                    img = "pack://application:,,,/UWP.UI;component/Resources/overload-protection-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_HwError:
                    img = "pack://application:,,,/UWP.UI;component/Resources/HW_error-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_PeakOverSupply:
                    img = "pack://application:,,,/UWP.UI;component/Resources/peak_oversupply-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_OverTemperature:
                    img = "pack://application:,,,/UWP.UI;component/Resources/over_temperature-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_LoadNotPresent:
                    img = "pack://application:,,,/UWP.UI;component/Resources/load_not_present-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_ShortCircuit:
                    img = "pack://application:,,,/UWP.UI;component/Resources/shortcircuit-32x32.png";
                    break;

                case SignalModalities.In_Real_Analogue_Diagnostic_VoltageBusRepeated:
                    img = "pack://application:,,,/UWP.UI;component/Resources/voltage_bus_repeated-32x32.png";
                    break;

                case SignalModalities.In_Real_Analogue_Diagnostic_CurrentBusRepeated:
                    img = "pack://application:,,,/UWP.UI;component/Resources/bus_current_repeated-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_WrongConnection:
                    img = "pack://application:,,,/UWP.UI;component/Resources/module_dup_bus_inverted.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_OverPeak:
                    img = "pack://application:,,,/UWP.UI;component/Resources/overpeak-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_BatteryLow:
                    img = "pack://application:,,,/UWP.UI;component/Resources/batterylow.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_OverVoltage:
                    img = "pack://application:,,,/UWP.UI;component/Resources/overvoltagespike.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_SensorDirty:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sensor_dirty-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_SubMaster_Errors:
                    img = "pack://application:,,,/UWP.UI;component/Resources/dupline_bus-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic:
                    img = "pack://application:,,,/UWP.UI;component/Resources/diagnostic-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_Dali_Lamp_Failure:
                    img = "pack://application:,,,/UWP.UI;component/Resources/DALI_lamp-failure-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_Dali_Network_Shorted:
                    img = "pack://application:,,,/UWP.UI;component/Resources/DALI_bus-short-circuit-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_Dali_Ballast_No_Answer:
                    img = "pack://application:,,,/UWP.UI;component/Resources/DALI_ballast-not-answering-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_BatteryNotPresent:
                    img = "pack://application:,,,/UWP.UI;component/Resources/no_battery-32x32.png";
                    break;

                case SignalModalities.In_Real_Analogue_Diagnostic_Battery_Level:
                    img = "pack://application:,,,/UWP.UI;component/Resources/batteryfull.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Dpo:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdpo-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Analogue_Mzc:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmzc-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_FastDisplay:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxfastdisplay-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_System_Function:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsystemfunction-32x32.png";
                    break;

                case SignalModalities.Status_Fx_Predefined_Digital_Indicator:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxindicator-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_startup:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_startup-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_crosstalk:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_crosstalk-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_unstable:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_sign_unstable-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_powvoltage:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_power-voltage-level-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_powvoltage_drop:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_power-voltage-drop-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_dvoltage_drop:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_dupline-voltage-drop-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_remote_calibration:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_remote-calibration-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_local_calibration:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_local-calibration-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Carpark:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_car.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_base_holder_fault:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_base_holder_fault.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_local_button_fault:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_local_button_fault.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_calibration_error:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_calibration_error.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_dvoltage:
                    img = "pack://application:,,,/UWP.UI;component/Resources/V_bus-32x32.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_sensorerror:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_sensor_error.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_Autoscan_in_progress:
                    img = "pack://application:,,,/UWP.UI;component/Resources/diagnostic_lora_autoscan_in_progress.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_No_meter_connected:
                    img = "pack://application:,,,/UWP.UI;component/Resources/diagnostic_lora_no_meter_connected.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_Invalid_meter:
                    img = "pack://application:,,,/UWP.UI;component/Resources/diagnostic_lora_invalid_meter.png";
                    break;

                case SignalModalities.In_Real_Digital_Diagnostic_Invalid_meter_setup:
                    img = "pack://application:,,,/UWP.UI;component/Resources/diagnostic_lora_invalid_meter_setup.png";
                    break;

                case SignalModalities.In_Real_Analogue_Diagnostic_Rssi:
                    img = "pack://application:,,,/UWP.UI;component/Resources/diagnostic_lora_rssi.png";
                    break;

                    #endregion Inputs
            }

            // Second-stage lookup, run only when the mode switch left img empty and a part number
            // exists. Each case first matches the length, which guarantees the character index in
            // its guard is in range. The guard then tests one character and, decisively, compares
            // the whole string.
            if (string.IsNullOrEmpty(img) && partNumber != null)
            {
                // A part number whose length or guards match no case reaches the default and gets
                // other.png. Example: FN__Timer001 has length 12 and character 4 is T, so it gets
                // sign_status_fxtimer.png.
                switch (partNumber.Length)
                {
                    // Fourteen-character part numbers are split by character 10; this one gets
                    // other.png explicitly, same as the default.
                    case 14 when partNumber[10] == 'T' && partNumber == "FN__BAS_NOT001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                        break;

                    case 14 when partNumber[10] == 'i' && partNumber == "FN__SmartLight":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxlightdali-32x32.png";
                        break;

                    // This match breaks without setting img, so for FN__TempReg001 the method
                    // returns an empty string. The option lookup would replace that with
                    // other.png, but the signal paths pass it on unchanged.
                    case 14 when partNumber[10] == 'g' && partNumber == "FN__TempReg001":
                        break;

                    // Three TempSys part numbers share length 14 and character s at position 10,
                    // so the full comparison alone tells the regulation, heating and cooling icons
                    // apart.
                    case 14 when partNumber[10] == 's' && partNumber == "FN__TempSys001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempregulation.png";
                        break;

                    case 14 when partNumber[10] == 's' && partNumber == "FN__TempSys002":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempsysheat.png";
                        break;

                    case 14 when partNumber[10] == 's' && partNumber == "FN__TempSys003":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempcooling.png";
                        break;

                    case 14 when partNumber[10] == 'r' && partNumber == "FN__Counter001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxcounter-32x32.png";
                        break;

                    // The three LGT part numbers share length 10 and character L at position 4;
                    // the final digit picks light, dimmer or constant-light icons.
                    case 10 when partNumber[4] == 'L' && partNumber == "FN__LGT002":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxlight.png";
                        break;

                    case 10 when partNumber[4] == 'L' && partNumber == "FN__LGT004":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxdimmer.png";
                        break;

                    case 10 when partNumber[4] == 'L' && partNumber == "FN__LGT005":
                        img = "pack://application:,,,/UWP.UI;component/Resources/lightwithenergysave-32x32.png";
                        break;

                    // This part number has a single underscore after FN, so position 4 holds the
                    // second letter of the name, a.
                    case 10 when partNumber[4] == 'a' && partNumber == "FN_Mail001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/mail-32x32.png";
                        break;

                    case 10 when partNumber[4] == 'D' && partNumber == "FN__Dpo001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxdpo-32x32.png";
                        break;

                    case 10 when partNumber[4] == 'M' && partNumber == "FN__Mzc001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxmzc-32x32.png";
                        break;

                    // Both 23-character part numbers are split at position 3, which is L for the
                    // light group command and an underscore for the comparator.
                    case 23 when partNumber[3] == 'L' && partNumber == "FN_LightGroupCommand001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxlightgroup-32x32.png";
                        break;

                    case 23 when partNumber[3] == '_' && partNumber == "FN__AnalogComparator001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxanaloguecomparator.png";
                        break;

                    // Twenty-one-character part numbers are split by character 5, the second
                    // letter after the FN__ prefix.
                    case 21 when partNumber[5] == 's' && partNumber == "FN__AstronomicalClock":
                        img = "pack://application:,,,/UWP.UI;component/Resources/Function.AstronomicalClock.Actions.Add.32x32.png";
                        break;

                    case 21 when partNumber[5] == 'i' && partNumber == "FN__DimmerSequence001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmersequence-32x32.png";
                        break;

                    case 21 when partNumber[5] == 'n' && partNumber == "FN__AnalogueOutput001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxanalogueoutput-32x32.png";
                        break;

                    case 21 when partNumber[5] == 'y' && partNumber == "FN__SystemFunction001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxsystemfunction-32x32.png";
                        break;

                    case 17 when partNumber[4] == 'C' && partNumber == "FN__CarHeating001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxcarheating.png";
                        break;

                    case 17 when partNumber[4] == 'M' && partNumber == "FN__Multipulse001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                        break;

                    case 17 when partNumber[4] == 'S' && partNumber == "FN__SmokeAlarm001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxsmokealarm.png";
                        break;

                    case 17 when partNumber[4] == 'W' && partNumber == "FN__WaterAlarm001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxwater.png";
                        break;

                    case 17 when partNumber[4] == 'L' && partNumber == "FN__LightLevel001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                        break;

                    // This part number has no FN prefix; position 4 of Calendar_Function is n.
                    case 17 when partNumber[4] == 'n' && partNumber == "Calendar_Function":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxcalendar.png";
                        break;

                    case 16 when partNumber[4] == 'W' && partNumber == "FN__WindSpeed001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                        break;

                    case 16 when partNumber[4] == 'M' && partNumber == "FN__Multigate001":
                        // Both multigate part numbers point to the 16x16 icon, unlike the 32x32
                        // icons used almost everywhere else.
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxmultigate-16x16.png";
                        break;

                    case 16 when partNumber[4] == 'S' && partNumber == "FN__SCHEDULER002":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxcalendar.png";
                        break;

                    case 20 when partNumber[4] == 'H' && partNumber == "FN__HumidityLevel001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxhumidity.png";
                        break;

                    case 20 when partNumber[4] == 'W' && partNumber == "FN__WindowControl001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxwindow.png";
                        break;

                    case 20 when partNumber[4] == 'W' && partNumber == "FN__WindowControl010":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxwindowcompatibility-32x32.png";
                        break;

                    case 15 when partNumber[4] == 'S' && partNumber == "FN__Sequence001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxsequence.png";
                        break;

                    case 15 when partNumber[4] == 'P' && partNumber == "FN__Playback001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxsimulatedhabitation-32x32.png";
                        break;

                    case 15 when partNumber[4] == 'T' && partNumber == "FN__TempZone001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempregulation.png";
                        break;

                    case 24 when partNumber[4] == 'D' && partNumber == "FN__DigitalThermostat010":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitalthermostat-32x32.png";
                        break;

                    // A match that breaks without setting img, so this part number also yields an
                    // empty string, like FN__TempReg001.
                    case 24 when partNumber[4] == 'M' && partNumber == "FN__MuliPulseFunction001":
                        break;

                    case 24 when partNumber[4] == 'T' && partNumber == "FN__TwinDigitalOutput001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxtwindigitaloutput-32x32.png";
                        break;

                    // Three rollerblind part numbers share length 18 and character l at position
                    // 11; the numbered suffix picks the standard or compatibility icon.
                    case 18 when partNumber[11] == 'l' && partNumber == "FN__Rollerblind001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxrollerblind.png";
                        break;

                    case 18 when partNumber[11] == 'l' && partNumber == "FN__Rollerblind010":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxrollerblindcompatibility-32x32.png";
                        break;

                    case 18 when partNumber[11] == 'l' && partNumber == "FN__Rollerblind002":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxrollerblind.png";
                        break;

                    case 18 when partNumber[11] == 'r' && partNumber == "FN__IntruderSec002":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png";
                        break;

                    case 18 when partNumber[11] == 'e' && partNumber == "FN__AnaloguePid001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxanaloguepid-32x32.png";
                        break;

                    case 18 when partNumber[11] == 't' && partNumber == "FN__Multigate001v2":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxmultigate-16x16.png";
                        break;

                    case 18 when partNumber[11] == 'C' && partNumber == "FN__TempSysCool001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempcooling.png";
                        break;

                    case 18 when partNumber[11] == 'H' && partNumber == "FN__TempSysHeat002":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempsysheat.png";
                        break;

                    case 18 when partNumber[11] == 'a' && partNumber == "FN__FnIndicator001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxindicator-32x32.png";
                        break;

                    case 18 when partNumber[11] == 'p' && partNumber == "FN__FastDisplay001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxfastdisplay-32x32.png";
                        break;

                    // Nineteen-character part numbers are split by character 4: the main intruder
                    // uses the secondary-intruder icon, and the math and hour-counting functions
                    // use their function icons.
                    case 19 when partNumber[4] == 'I' && partNumber == "FN__IntruderMain001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png";
                        break;

                    case 19 when partNumber[4] == 'M' && partNumber == "FN__MathAnalogue001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxmathanalog-32x32.png";
                        break;

                    case 19 when partNumber[4] == 'H' && partNumber == "FN__HourCounting001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxhourcounting-32x32.png";
                        break;

                    case 12 when partNumber[4] == 'T' && partNumber == "FN__Timer001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtimer.png";
                        break;

                    case 12 when partNumber[4] == 'F' && partNumber == "FN__FnSms001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sms-32x32.png";
                        break;

                    case 12 when partNumber[4] == 'S' && partNumber == "FN__SIREN001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxsiren.png";
                        break;

                    case 25 when partNumber[4] == 'M' && partNumber == "FN__ModbusOutputBridge001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/modbus_blue_32x32.png";
                        break;

                    case 25 when partNumber[4] == 'T' && partNumber == "FN__TwinAnalogueOutput001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanalogueoutput-32x32.png";
                        break;

                    case 28 when partNumber[4] == 'M' && partNumber == "FN__ModbusTcpOutputBridge001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/modbus_orange_32x32.png";
                        break;

                    case 28 when partNumber[4] == 'T' && partNumber == "FN__TemperatureRegulation010":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitaltermostatcompatibility-32x32.png";
                        break;

                    // The longest part numbers have no character guard; length plus full equality
                    // already identify them.
                    case 26 when partNumber == "FN__SimulatedHabitation001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxsimabitant.png";
                        break;

                    case 27 when partNumber == "FN__RemoteModbusVariable001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-32x32.png";
                        break;

                    case 13 when partNumber == "FN_MultiOuput":
                        img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                        break;

                    case 7 when partNumber == "FN_Math":
                        img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                        break;

                    // Both twin output group part numbers map to fxtwinanaloguegroup-32x32.png,
                    // including the digital one.
                    case 29 when partNumber == "FN__TwinDigitalOutputGroup001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                        break;

                    case 30 when partNumber == "FN__TwinAnalogueOutputGroup001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                        break;

                    // Unknown part numbers, and known lengths whose guards all fail, end here with
                    // other.png.
                    default:
                        img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                        break;
                }
            }

            // May be empty: an unmatched mode with a null part number, or a table match that sets
            // nothing, returns an empty string, not null.
            return img;
        }

        /// <summary>
        /// Lowercases the whole part number with the current culture so it fits the lowercase
        /// resource names built in the mode lookup; the argument must not be null.
        /// </summary>
        private static string GetPartNumberName(string partNumbersEnum)
        {
            return partNumbersEnum.ToLower();
        }

        /// <summary>
        /// Element-family lookup that prefers _bn variants of function icons, while several
        /// families reuse the normal coloured icons. Its location table lacks the living room,
        /// bathroom, garden, office, level and kitchen families, so those get other.png here.
        /// </summary>
        internal static string GetImageFileInfoBn(IElement element)
        {
            // A null img means no family matched; the null-coalescing return then supplies
            // other.png.
            string img = null;

            switch (element.Family)
            {
                // The Undefined family gets a dedicated logo image instead of the generic
                // other.png placeholder.
                case ElementFamilies.Undefined:
                    img = "pack://application:,,,/UWP.UI;component/Resources/logo_calmeto.png";
                    break;

                // Location icons here are the small ones only; this lookup has no big-icon option.
                case ElementFamilies.Location__Building:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_building.png";
                    break;

                case ElementFamilies.Location__House:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_house.png";
                    break;

                case ElementFamilies.Location__Floor:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_floor.png";
                    break;

                case ElementFamilies.Location__Flat:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_flat.png";
                    break;

                case ElementFamilies.Location__Rooms:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_rooms.png";
                    break;

                case ElementFamilies.Location__Room:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_room.png";
                    break;

                case ElementFamilies.Location__Garage:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_garage.png";
                    break;

                case ElementFamilies.Location__Walls:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_walls.png";
                    break;

                case ElementFamilies.Location__Wall:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_wall.png";
                    break;

                case ElementFamilies.Location__Cabinet:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_cabinet.png";
                    break;

                case ElementFamilies.Location__Box:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_box.png";
                    break;

                case ElementFamilies.Location__Line:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_line.png";
                    break;

                case ElementFamilies.Location__Lane:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_lane.png";
                    break;

                case ElementFamilies.Function__Light:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightitem_bn.png";
                    break;

                case ElementFamilies.Function__LightConstant:
                    img = "pack://application:,,,/UWP.UI;component/Resources/lightwithenergysave-32x32_bn.png";
                    break;

                #region Predefined functions

                case ElementFamilies.Function__LightGroupCommand:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightgroup-32x32.png";
                    break;

                case ElementFamilies.Function__LightDali:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightdali-32x32_bn.png";
                    break;

                case ElementFamilies.Function__AstronomicalClock:
                    img = "pack://application:,,,/UWP.UI;component/Resources/Function.AstronomicalClock.Actions.Add.32x32.png";
                    break;

                case ElementFamilies.Function__CompatibilityLightWithDimmer:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmercompatibility_32x32_bn.png";
                    break;

                case ElementFamilies.Function__LightWithDimmer:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmerwithautomation_bn.png";
                    break;

                case ElementFamilies.Function__CarHeating:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcarheating-32x32_bn.png";
                    break;

                case ElementFamilies.Function__Database:
                    img = "pack://application:,,,/UWP.UI;component/Resources/database-32x32.png";
                    break;

                case ElementFamilies.Function__DimmerSequence:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmersequence-32x32_bn.png";
                    break;

                case ElementFamilies.Function__Sequence:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsequence-32x32_bn.png";
                    break;

                case ElementFamilies.Function__IntruderAlarmMain:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderMain_bn.png";
                    break;

                case ElementFamilies.Function__IntruderAlarmSecondary:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary_bn.png";
                    break;

                case ElementFamilies.Function__WindowControl:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwindowcontrol-32x32_bn.png";
                    break;

                // The or pattern lets standard and no-tilt rollerblinds share one black-and-white
                // icon in a single case.
                case ElementFamilies.Function__Rollerblind or ElementFamilies.Function__RollerblindNoTilt:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxrollerblind-32x32_bn.png";
                    break;

                case ElementFamilies.Function__SmokeAlarm:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsmokealarm-32x32_bn.png";
                    break;

                case ElementFamilies.Function__WaterAlarm:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwateralarm-32x32_bn.png";
                    break;

                case ElementFamilies.Function__HumidityLevel:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxhumidity-32x32_bn.png";
                    break;

                case ElementFamilies.Function__Siren:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsiren-32x32_bn.png";
                    break;

                // Simulated habitation and playback functions share the same black-and-white icon.
                case ElementFamilies.Function__SimulatedHabitation or ElementFamilies.Function__Playback:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsimulatedhabitation-32x32_bn.png";
                    break;

                case ElementFamilies.Function__Multigate:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmultigate-32x32_bn.png";
                    break;

                case ElementFamilies.Function__Timer:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtimer-32x32_bn.png";
                    break;

                case ElementFamilies.Function__Sms:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sms-32x32_bn.png";
                    break;

                case ElementFamilies.Function__Mail:
                    img = "pack://application:,,,/UWP.UI;component/Resources/mail-32x32_bn.png";
                    break;

                case ElementFamilies.Function__AnalogComparator:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcomparator-32x32_bn.png";
                    break;

                case ElementFamilies.Function__Scheduler:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxscheduler-32x32_bn.png";
                    break;

                case ElementFamilies.Function__TemperatureSystemCooling:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-32x32_bn.png";
                    break;

                case ElementFamilies.Function__TemperatureSystemHeating:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-32x32_bn.png";
                    break;

                case ElementFamilies.Function__TemperatureRegulation:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulation-32x32_bn.png";
                    break;

                case ElementFamilies.Function__TempSysCoolingOnly:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-32x32.png";
                    break;

                case ElementFamilies.Function__TempSysHeatOnly:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-32x32.png";
                    break;

                case ElementFamilies.Function__TempRegulation:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulation-32x32.png";
                    break;

                case ElementFamilies.Function__TimerInterval:
                    img = "pack://application:,,,/UWP.UI;component/Resources/interval-32x32_bn.png";
                    break;

                case ElementFamilies.Function__TimerRecycling:
                    img = "pack://application:,,,/UWP.UI;component/Resources/oscillator-32x32_bn.png";
                    break;

                case ElementFamilies.Function__TimerDelay:
                    img = "pack://application:,,,/UWP.UI;component/Resources/delay-32x32_bn.png";
                    break;

                case ElementFamilies.Function__Counter:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcounter-32x32.png";
                    break;

                case ElementFamilies.Function__MathAnalogue:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmathanalog-32x32.png";
                    break;

                case ElementFamilies.Function__AnaloguePid:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxanaloguepid-32x32.png";
                    break;

                case ElementFamilies.Function__ModbusOutputBridge:
                    img = "pack://application:,,,/UWP.UI;component/Resources/modbus_blue_32x32.png";
                    break;

                case ElementFamilies.Function__ModbusTcpOutputBridge:
                    img = "pack://application:,,,/UWP.UI;component/Resources/modbus_orange_32x32.png";
                    break;

                case ElementFamilies.Function__RemoteModbusVariable:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-32x32.png";
                    break;

                case ElementFamilies.Function__DigitalThermostat:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitalthermostat-32x32.png";
                    break;

                case ElementFamilies.Function__AnalogueOutput:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxanalogueoutput-32x32.png";
                    break;

                case ElementFamilies.Function__TwinAnalogueOutput:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanalogueoutput-32x32.png";
                    break;

                case ElementFamilies.Function__TwinDigitalOutput:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwindigitaloutput-32x32.png";
                    break;

                case ElementFamilies.Function__TwinAnalogueOutputGroup:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                    break;

                case ElementFamilies.Function__TwinDigitalOutputGroup:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                    break;

                case ElementFamilies.Function__HourCounting:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxhourcounting-32x32.png";
                    break;

                case ElementFamilies.Function__Base_Modbus:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-32x32.png";
                    break;

                case ElementFamilies.Function__CompatibilityRollerblind:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxrollerblindcompatibility-32x32.png";
                    break;

                case ElementFamilies.Function__CompatibilityWindowControl:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwindowcompatibility-32x32.png";
                    break;

                case ElementFamilies.Function__TemperatureZone:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulationcompatibility-32x32.png";
                    break;

                case ElementFamilies.Function__Dpo:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdpo-32x32.png";
                    break;

                case ElementFamilies.Function__Mzc:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmzc-32x32.png";
                    break;

                case ElementFamilies.Function__FastDisplay:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxfastdisplay-32x32.png";
                    break;

                case ElementFamilies.Function__SystemFunction:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsystemfunction-32x32.png";
                    break;

                case ElementFamilies.Function__Indicator:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxindicator-32x32.png";
                    break;

                case ElementFamilies.Function__Program:
                    // Resolves the element to a typed FnProgram; the element is passed through an
                    // as cast, so a non-IFunction element reaches the helper as null.
                    var fnProgram = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnProgram>(element as IFunction);
                    // Program functions carry a user-selected icon key. ImageCache turns
                    // CustomIcons/key.BW at size 32 into a URI. The only difference from the
                    // normal element lookup is the appended .BW.
                    img = ImageCache.ToImageUri("CustomIcons/" + fnProgram.Info.CustomIcon.Value + ".BW", 32);
                    break;

                case ElementFamilies.Function__Switch:
                    var fnSwitch = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnSwitch>(element as IFunction);
                    // Switch functions read the key from CustomIcon.Content instead of
                    // Info.CustomIcon, and also append .BW.
                    img = ImageCache.ToImageUri("CustomIcons/" + fnSwitch.CustomIcon.Content.Value + ".BW", 32);
                    break;

                    #endregion Predefined functions
            }

            // A null result from ImageCache is also replaced by other.png, so this method never
            // returns null.
            return img ?? "pack://application:,,,/UWP.UI;component/Resources/other.png";
        }

        /// <summary>
        /// Gets the image file information.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="isBigIcon">True to obtain the image in greater resolution</param>
        /// <returns></returns>
        internal static string GetImageFileInfo(this IElement element, bool isBigIcon = false)
        {
            // Normal element-family lookup. isBigIcon switches to the 80x80 variants only for
            // location families; function families, Undefined and the custom icons ignore it and
            // always return their regular image.
            string img = null;

            // Its location cases must stay in step with the family-only overload below, which
            // returns the same strings for the same location families.
            switch (element.Family)
            {
                case ElementFamilies.Undefined:
                    img = "pack://application:,,,/UWP.UI;component/Resources/logo_calmeto.png";
                    break;

                case ElementFamilies.Location__Building:
                    // Every location case picks between a -80x80 file and the plain file with the
                    // same base name. Example: Location__Room with isBigIcon true gives
                    // loc_room-80x80.png, otherwise loc_room.png.
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_building-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_building.png";
                    break;

                case ElementFamilies.Location__House:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_house-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_house.png";
                    break;

                case ElementFamilies.Location__Floor:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_floor-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_floor.png";
                    break;

                case ElementFamilies.Location__Flat:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_flat-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_flat.png";
                    break;

                case ElementFamilies.Location__Rooms:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_rooms-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_rooms.png";
                    break;

                case ElementFamilies.Location__Room:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_room-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_room.png";
                    break;

                case ElementFamilies.Location__Garage:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_garage-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_garage.png";
                    break;

                case ElementFamilies.Location__Walls:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_walls-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_walls.png";
                    break;

                case ElementFamilies.Location__Wall:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_wall-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_wall.png";
                    break;

                case ElementFamilies.Location__Cabinet:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_cabinet-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_cabinet.png";
                    break;

                case ElementFamilies.Location__Box:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_box-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_box.png";
                    break;

                case ElementFamilies.Location__Livingroom:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_livingroom-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_livingroom.png";
                    break;

                case ElementFamilies.Location__Bathroom:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom.png";
                    break;

                case ElementFamilies.Location__Bathroom2:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom2-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom2.png";
                    break;

                case ElementFamilies.Location__Garden:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_garden-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_garden.png";
                    break;

                case ElementFamilies.Location__Office:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_office-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_office.png";
                    break;

                case ElementFamilies.Location__Level:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_level-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_level.png";
                    break;

                case ElementFamilies.Location__Kitchen:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_kitchen-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_kitchen.png";
                    break;

                case ElementFamilies.Location__Line:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_line-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_line.png";
                    break;

                case ElementFamilies.Location__Lane:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_lane-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_lane.png";
                    break;

                // Function icons are the coloured variants, counterparts of the _bn files chosen
                // by the black-and-white lookup.
                case ElementFamilies.Function__Light:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightitem.png";
                    break;

                case ElementFamilies.Function__LightWithDimmer:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmerwithautomation.png";
                    break;

                case ElementFamilies.Function__LightConstant:
                    img = "pack://application:,,,/UWP.UI;component/Resources/lightwithenergysave-32x32.png";
                    break;

                case ElementFamilies.Function__TemperatureSystemCooling:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-32x32.png";
                    break;

                case ElementFamilies.Function__TemperatureSystemHeating:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-32x32.png";
                    break;

                case ElementFamilies.Function__TemperatureRegulation:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulation-32x32.png";
                    break;

                case ElementFamilies.Function__CarHeating:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcarheating-32x32.png";
                    break;

                case ElementFamilies.Function__Database:
                    img = "pack://application:,,,/UWP.UI;component/Resources/database-32x32.png";
                    break;

                case ElementFamilies.Function__DimmerSequence:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmersequence-32x32.png";
                    break;

                case ElementFamilies.Function__Sequence:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsequence-32x32.png";
                    break;

                case ElementFamilies.Function__IntruderAlarmMain:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderMain.png";
                    break;

                case ElementFamilies.Function__IntruderAlarmSecondary:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png";
                    break;

                case ElementFamilies.Function__WindowControl:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwindowcontrol-32x32.png";
                    break;

                // Standard and no-tilt rollerblinds share the coloured rollerblind icon.
                case ElementFamilies.Function__Rollerblind or ElementFamilies.Function__RollerblindNoTilt:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxrollerblind-32x32.png";
                    break;

                case ElementFamilies.Function__SmokeAlarm:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsmokealarm-32x32.png";
                    break;

                case ElementFamilies.Function__WaterAlarm:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwateralarm-32x32.png";
                    break;

                case ElementFamilies.Function__HumidityLevel:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxhumidity-32x32.png";
                    break;

                case ElementFamilies.Function__Siren:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsiren-32x32.png";
                    break;

                case ElementFamilies.Function__SimulatedHabitation or ElementFamilies.Function__Playback:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsimulatedhabitation-32x32.png";
                    break;

                case ElementFamilies.Function__Counter:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcounter-32x32.png";
                    break;

                case ElementFamilies.Function__Multigate:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmultigate-32x32.png";
                    break;

                case ElementFamilies.Function__Timer:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtimer-32x32.png";
                    break;

                case ElementFamilies.Function__Sms:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sms-32x32.png";
                    break;

                case ElementFamilies.Function__Mail:
                    img = "pack://application:,,,/UWP.UI;component/Resources/mail-32x32.png";
                    break;

                case ElementFamilies.Function__AnalogComparator:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcomparator-32x32.png";
                    break;

                case ElementFamilies.Function__Scheduler:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxscheduler-32x32.png";
                    break;

                case ElementFamilies.Function__TempSysCoolingOnly:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-32x32.png";
                    break;

                case ElementFamilies.Function__TempSysHeatOnly:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-32x32.png";
                    break;

                case ElementFamilies.Function__TempRegulation:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulation-32x32.png";
                    break;

                case ElementFamilies.Function__TimerDelay:
                    img = "pack://application:,,,/UWP.UI;component/Resources/delay-32x32.png";
                    break;

                case ElementFamilies.Function__TimerInterval:
                    img = "pack://application:,,,/UWP.UI;component/Resources/interval-32x32.png";
                    break;

                case ElementFamilies.Function__TimerRecycling:
                    img = "pack://application:,,,/UWP.UI;component/Resources/oscillator-32x32.png";
                    break;

                case ElementFamilies.Function__MathAnalogue:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmathanalog-32x32.png";
                    break;

                case ElementFamilies.Function__AnaloguePid:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxanaloguepid-32x32.png";
                    break;

                case ElementFamilies.Function__CompatibilityLightWithDimmer:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmercompatibility_32x32.png";
                    break;

                case ElementFamilies.Function__LightGroupCommand:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightgroup-32x32.png";
                    break;

                case ElementFamilies.Function__LightDali:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightdali-32x32.png";
                    break;

                case ElementFamilies.Function__AstronomicalClock:
                    img = "pack://application:,,,/UWP.UI;component/Resources/Function.AstronomicalClock.Actions.Add.32x32.png";
                    break;

                case ElementFamilies.Function__CompatibilityRollerblind:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxrollerblindcompatibility-32x32.png";
                    break;

                case ElementFamilies.Function__CompatibilityWindowControl:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwindowcompatibility-32x32.png";
                    break;

                case ElementFamilies.Function__ModbusOutputBridge:
                    img = "pack://application:,,,/UWP.UI;component/Resources/modbus_blue_32x32.png";
                    break;

                case ElementFamilies.Function__ModbusTcpOutputBridge:
                    img = "pack://application:,,,/UWP.UI;component/Resources/modbus_orange_32x32.png";
                    break;

                case ElementFamilies.Function__RemoteModbusVariable:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-32x32.png";
                    break;

                case ElementFamilies.Function__AnalogueOutput:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxanalogueoutput-32x32.png";
                    break;

                case ElementFamilies.Function__TwinAnalogueOutput:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanalogueoutput-32x32.png";
                    break;

                case ElementFamilies.Function__TwinDigitalOutput:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwindigitaloutput-32x32.png";
                    break;

                case ElementFamilies.Function__TwinAnalogueOutputGroup:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                    break;

                // The digital twin output group shares the analogue group icon, as in the
                // black-and-white and part-number tables.
                case ElementFamilies.Function__TwinDigitalOutputGroup:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                    break;

                case ElementFamilies.Function__HourCounting:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxhourcounting-32x32.png";
                    break;

                case ElementFamilies.Function__Base_Modbus:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-32x32.png";
                    break;

                case ElementFamilies.Function__DigitalThermostat:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitalthermostat-32x32.png";
                    break;

                case ElementFamilies.Function__TemperatureZone:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulationcompatibility-32x32.png";
                    break;

                case ElementFamilies.Function__Dpo:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdpo-32x32.png";
                    break;

                case ElementFamilies.Function__Mzc:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmzc-32x32.png";
                    break;

                case ElementFamilies.Function__FastDisplay:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxfastdisplay-32x32.png";
                    break;

                case ElementFamilies.Function__SystemFunction:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsystemfunction-32x32.png";
                    break;

                case ElementFamilies.Function__Indicator:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxindicator-32x32.png";
                    break;

                case ElementFamilies.Function__Program:
                    // Same typed resolution as in the black-and-white lookup, but the icon key is
                    // used without the .BW suffix.
                    var fnProgram = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnProgram>(element as IFunction);
                    // Custom icons are always requested at size 32, even when isBigIcon is true.
                    img = ImageCache.ToImageUri("CustomIcons/" + fnProgram.Info.CustomIcon.Value, 32);
                    break;

                case ElementFamilies.Function__Switch:
                    var fnSwitch = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnSwitch>(element as IFunction);
                    // Switch functions take their key from CustomIcon.Content; the size is again
                    // fixed at 32.
                    img = ImageCache.ToImageUri("CustomIcons/" + fnSwitch.CustomIcon.Content.Value, 32);
                    break;
            }

            // Unmatched families and null ImageCache results both become other.png.
            return img ?? "pack://application:,,,/UWP.UI;component/Resources/other.png";
        }

        /// <summary>
        /// Gets the image file information.
        /// </summary>
        /// <param name="elementFamilies">The element.</param>
        /// <param name="isBigIcon">True to obtain the image in greater resolution</param>
        /// <returns></returns>
        internal static string GetImageFileInfo(ElementFamilies elementFamilies, bool isBigIcon = false)
        {
            // Family-only lookup for callers without an element instance. It covers only Undefined
            // and the location families, so every function family returns other.png here.
            string img = null;

            // Location strings must match the element overload above, so adding a location family
            // means updating both.
            switch (elementFamilies)
            {
                case ElementFamilies.Undefined:
                    img = "pack://application:,,,/UWP.UI;component/Resources/logo_calmeto.png";
                    break;

                case ElementFamilies.Location__Building:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_building-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_building.png";
                    break;

                case ElementFamilies.Location__House:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_house-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_house.png";
                    break;

                case ElementFamilies.Location__Floor:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_floor-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_floor.png";
                    break;

                case ElementFamilies.Location__Flat:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_flat-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_flat.png";
                    break;

                case ElementFamilies.Location__Rooms:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_rooms-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_rooms.png";
                    break;

                case ElementFamilies.Location__Room:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_room-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_room.png";
                    break;

                case ElementFamilies.Location__Garage:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_garage-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_garage.png";
                    break;

                case ElementFamilies.Location__Walls:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_walls-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_walls.png";
                    break;

                case ElementFamilies.Location__Wall:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_wall-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_wall.png";
                    break;

                case ElementFamilies.Location__Cabinet:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_cabinet-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_cabinet.png";
                    break;

                case ElementFamilies.Location__Box:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_box-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_box.png";
                    break;

                case ElementFamilies.Location__Livingroom:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_livingroom-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_livingroom.png";
                    break;

                case ElementFamilies.Location__Bathroom:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom.png";
                    break;

                case ElementFamilies.Location__Bathroom2:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom2-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom2.png";
                    break;

                case ElementFamilies.Location__Garden:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_garden-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_garden.png";
                    break;

                case ElementFamilies.Location__Office:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_office-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_office.png";
                    break;

                case ElementFamilies.Location__Level:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_level-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_level.png";
                    break;

                case ElementFamilies.Location__Kitchen:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_kitchen-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_kitchen.png";
                    break;

                case ElementFamilies.Location__Line:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_line-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_line.png";
                    break;

                case ElementFamilies.Location__Lane:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_lane-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_lane.png";
                    break;
            }

            // The null-coalescing fallback makes other.png the answer for every function family.
            return img ?? "pack://application:,,,/UWP.UI;component/Resources/other.png";
        }

        /// <summary>
        /// Gets the image file information.
        /// </summary>
        /// <param name="measureUnits">The measure units.</param>
        /// <returns></returns>
        internal static ImageFilePacks GetImageFileInfo(MeasureUnits measureUnits)
        {
            // Maps a unit to a single icon stored in both properties. Units without a symbol, such
            // as None, Hours, Milliseconds, Milliampere and WM, and any unlisted value, get
            // u_empty.png, so the result is never empty.
            var imgResult = new ImageFilePacks();
            switch (measureUnits)
            {
                case MeasureUnits.None:
                case MeasureUnits.Hours:
                case MeasureUnits.Milliseconds:
                    // The chained assignment stores one string in both fields, so the deactivated
                    // getter returns its own value, which is the same icon.
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_empty.png";
                    break;

                case MeasureUnits.CelsiusDegrees:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_temperature.png";
                    break;

                case MeasureUnits.Fahrenheit:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_farenait.png";
                    break;

                case MeasureUnits.PartsPerMillion:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_ppm.png";
                    break;

                case MeasureUnits.MetersPerSecond:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_meterforseconds.png";
                    break;

                case MeasureUnits.Humidity:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_rh.png";
                    break;

                case MeasureUnits.Seconds:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_second.png";
                    break;

                case MeasureUnits.Minutes:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_min.png";
                    break;

                case MeasureUnits.Lux:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_lux.png";
                    break;

                case MeasureUnits.Ampere:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_ampere.png";
                    break;

                case MeasureUnits.Volt:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_volt.png";
                    break;

                case MeasureUnits.Kwh:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_wh.png";
                    break;

                case MeasureUnits.Watt:
                // Watt and KW share u_w.png, while the Kwh energy unit uses u_wh.png.
                case MeasureUnits.KW:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_w.png";
                    break;

                case MeasureUnits.VA:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_va.png";
                    break;

                case MeasureUnits.VAR:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_var.png";
                    break;

                case MeasureUnits.PowerFactor:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_pf.png";
                    break;

                case MeasureUnits.Percentage:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_percentage.png";
                    break;

                case MeasureUnits.Milliampere:
                case MeasureUnits.WM:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_empty.png";
                    break;

                case MeasureUnits.kVAh:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_kvah.png";
                    break;

                case MeasureUnits.KVA:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_kva.png";
                    break;

                case MeasureUnits.kJ:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_kj.png";
                    break;

                case MeasureUnits.kcal:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_kcal.png";
                    break;

                case MeasureUnits.NormalCubicMeters:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_nm3.png";
                    break;

                case MeasureUnits.kg:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_kg.png";
                    break;

                case MeasureUnits.MeterCube:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_metercube.png";
                    break;

                case MeasureUnits.Hz:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_hz.png";
                    break;

                case MeasureUnits.VARh:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_varh.png";
                    break;

                case MeasureUnits.Degrees:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_azimut.png";
                    break;

                case MeasureUnits.MireK:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_mirek.png";
                    break;

                // Unlisted enum values, including future additions, get the empty unit icon rather
                // than other.png.
                default:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_empty.png";
                    break;
            }
            return imgResult;
        }
        #endregion Internal Methods

        #region Nested Types
        /// <summary>
        /// Pair of activated and deactivated image URIs. The deactivated image falls back to the
        /// activated one, so producers may set only one of them.
        /// </summary>
        public class ImageFilePacks
        {
            #region Private Fields

            /// <summary>
            /// Both fields start null; either may stay unset, and only the deactivated getter
            /// compensates.
            /// </summary>
            private string _imgActivated;
            private string _imgDeactivated;

            #endregion Private Fields

            #region Public Properties
            /// <summary>
            /// Plain pass-through with no fallback: ImgActivated stays null until assigned.
            /// </summary>
            public string ImgActivated { get => _imgActivated; set => _imgActivated = value; }
            public string ImgDeactivated
            {
                get
                {
                    // Null and empty strings both trigger the fallback, so assigning an empty
                    // string to ImgDeactivated also makes it mirror ImgActivated.
                    if (!string.IsNullOrEmpty(_imgDeactivated))
                    {
                        return _imgDeactivated;
                    }
                    else
                    {
                        // Returns the activated value even when that is null too, so a pack with
                        // neither image set yields null from both properties.
                        return _imgActivated;
                    }
                }
                // The setter stores the value as given; the fallback happens only when reading.
                set => _imgDeactivated = value;
            }
            #endregion Public Properties
        }
        #endregion Nested Types
    }
}
