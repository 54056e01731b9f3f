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
            BitmapImage image = null;
            var uri = new Uri(imageFile.FullName);
            // A missing file gives null instead of an exception. Callers must handle a null image.
            if (File.Exists(imageFile.FullName))
            {
                image = new BitmapImage(uri);
            }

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
            var imgResult = new ImageFilePacks();

            switch (option.OptionFamily)
            {
                // Families with both an activated and a deactivated image supply a black-and-white
                // variant for the deactivated state. The other families set only ImgActivated, and
                // the deactivated getter mirrors it.
                case OptionFamilies.ENABLE_DISABLE:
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

                case OptionFamilies.ADD_FUNCTION:
                    imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;

                case OptionFamilies.NONE:
                    imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;

                // Column 0 is left rotation and column 1 is right rotation.
                case OptionFamilies.KNX_OUTPUT_STATUS:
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

                // Both roller window families share the open (0) and close (1) icons.
                case OptionFamilies.ROLLER_WINDOW:
                case OptionFamilies.ROLLER_WINDOW_ENCODER:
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

                case OptionFamilies.FILTER:
                    // Columns 0, 1 and 2 select the low, medium and high filter icons.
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

                case OptionFamilies.FEEDBACK:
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

                case OptionFamilies.DISABLE_PROBE:
                    // Only exclusive-selection options over signal modalities are handled. Any
                    // other option type in this family leaves the icon empty, so the generic icon
                    // is used.
                    if (option is OptionExclusiveSelectionValued<SignalModalities> option_aux)
                    {
                        // col indexes Options directly, so it must be within the option list's
                        // range. An entry that is not a Selectable of this type yields null and no
                        // icon.
                        var selectable = option_aux.Options[col] as Selectable<SignalModalities>;
                        if (selectable != null)
                        {
                            // Thermistor and one-wire probes are shown by the current measure unit
                            // passed in, not by their modality. With the default of
                            // MeasureUnits.None, the empty unit image results.
                            if (selectable.OptionValue == SignalModalities.INPUT_THERMISTOR || selectable.OptionValue == SignalModalities.INPUT_THERMISTOR_T9
                                || selectable.OptionValue == SignalModalities.INPUT_THERMISTOR_T10 || selectable.OptionValue == SignalModalities.INPUT_THERMISTOR_B2T
                                || selectable.OptionValue == SignalModalities.INPUT_THERMISTOR_B2B || selectable.OptionValue == SignalModalities.INPUT_THERMISTOR_B2L || selectable.OptionValue == SignalModalities.INPUT_DALLASONEWIREBUS)
                            {
                                // This break leaves the whole switch, so the modality lookup below
                                // is skipped for probe inputs.
                                imgResult.ImgActivated = GetImageFileInfo(currenMeasureUnit).ImgActivated;
                                break;
                            }
                        }

                        if (selectable != null)
                        {
                            // The null part number and ordinal request the generic, unsuffixed
                            // icon for the modality. The null signal means measure-unit-dependent
                            // modalities yield an empty string, which is replaced at the end.
                            imgResult.ImgActivated = GetImageFileInfo(selectable.OptionValue, null, null);
                        }
                    }
                    break;

                case OptionFamilies.DISABLE_ACTION:
                    switch (col)
                    {
                        case 0:
                            // Action columns map to fixed modalities: 0 button, 1 INPUT_PM, 2
                            // tenant. Other columns fall to the generic icon.
                            imgResult.ImgActivated = GetImageFileInfo(SignalModalities.INPUT_BUTTON, null, null);
                            break;

                        case 1:
                            imgResult.ImgActivated = GetImageFileInfo(SignalModalities.INPUT_PM, null, null);
                            break;

                        case 2:
                            imgResult.ImgActivated = GetImageFileInfo(SignalModalities.INPUT_TENANT, null, null);
                            break;
                    }
                    break;

                case OptionFamilies.VOLTAGE_SWITCH:
                    imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                // The auxiliary enable/disable families mirror ENABLE_DISABLE exactly, including
                // the black-and-white deactivated images.
                case OptionFamilies.ENABLE_DISABLE_AUX:
                case OptionFamilies.ENABLE_DISABLE_AUX_EXT:
                case OptionFamilies.ENABLE_DISABLE_AUX_2:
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

                case OptionFamilies.DUPLINE_MODE:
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

                case OptionFamilies.GUIDE_LIGHT:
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

                case OptionFamilies.ENABLE_DISABLE_SWITCH:
                    // Unlike ENABLE_DISABLE, this family has no black-and-white variant, so the
                    // deactivated image equals the activated one.
                    switch (col)
                    {
                        case 0:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/enable.png";
                            break;

                        case 1:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/disable.png";
                            break;
                    }
                    break;

                case OptionFamilies.INTEGRATION_MODE:
                    imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;

                case OptionFamilies.FILL_TIME_CONF:
                    imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;

                case OptionFamilies.ONOFF_CONTROL:
                    // Columns 0, 3 and 4 show the generic icon, while columns 1 and 2 share the
                    // LED icon. Other columns also end up generic through the check below.
                    switch (col)
                    {
                        case 0:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                            break;

                        case 1:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_led.png";
                            break;

                        case 2:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/sign_led.png";
                            break;

                        case 3:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                            break;

                        case 4:
                            imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                            break;
                    }
                    break;

                case OptionFamilies.DUPLINE_POWER:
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

                case OptionFamilies.OCCUPANCY_REACTION:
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

                default:
                    imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;
            }

            // Catch-all for any family or column that set nothing, and for lookups that returned
            // empty. ImgDeactivated is not set here; it reads through to ImgActivated.
            if (string.IsNullOrEmpty(imgResult.ImgActivated))
            {
                imgResult.ImgActivated = "pack://application:,,,/UWP.UI;component/Resources/other.png";
            }
            return imgResult;
        }

        /// <summary>
        /// Gets the image file information.
        /// </summary>
        /// <param name="signal">The signal.</param>
        /// <returns></returns>
        internal static string GetImageFileInfo(ISignal signal)
        {
            switch (signal.CurrentWorkMode)
            {
                // For math outputs, the "FN__MathAnalogue001" and "FN__Counter001" functions show
                // the icon of their configured measure unit. Other function providers go straight
                // to the mode lookup. A non-function provider breaks out to the common call at the
                // end.
                case SignalModalities.OUT_MATH:

                    if (signal.Provider is IFunction)
                    {
                        if (signal.Provider.PartNumber.Equals("FN__MathAnalogue001"))
                        {
                            // If the function cannot be obtained as this predefined type, there is
                            // no early return. Control reaches the common call at the end, so the
                            // result falls back to the mode and part number.
                            if (PredefinedFunctionHelper.GetAsPredefinedFunction(signal.Provider as IFunction) is FnMathAnalogue001
                                function_Math_Analogue)
                            {
                                // Only the activated path is used. For measure units it equals the
                                // deactivated one anyway.
                                return GetImageFileInfo(function_Math_Analogue.MathOptions.MeasureUnitType).ImgActivated;
                            }
                        }
                        else if (signal.Provider.PartNumber.Equals("FN__Counter001"))
                        {
                            if (PredefinedFunctionHelper.GetAsPredefinedFunction(signal.Provider as IFunction) is FnCounter001 function_Counter)
                            {
                                return GetImageFileInfo(function_Counter.OptionsCounter.MeasureUnitType).ImgActivated;
                            }
                        }
                        else
                        {
                            // Passes the signal along so that measure-unit-dependent modes can
                            // read signal.MeasureUnit.
                            return GetImageFileInfo(signal.CurrentWorkMode, signal.OrdinalCounter, signal.Provider.PartNumber, signal);
                        }
                    }

                    break;

                // Loop-on signals from "FN__Switch" show the switch function's own element icon,
                // which may be a custom icon. Any other provider falls through to the mode lookup.
                case SignalModalities.PROGRAM_LOOP_ON:
                    if (signal.Provider is IFunction iFunctionSwitch && signal.Provider.PartNumber.Equals("FN__Switch"))
                    {
                        if (PredefinedFunctionHelper.GetAsPredefinedFunction(signal.Provider as IFunction) is FnSwitch function)
                        {
                            // Resolved through the overload that accepts RawFunction's type. For
                            // an element, that is the family-based lookup with small icons.
                            return GetImageFileInfo(function.RawFunction);
                        }
                    }
                    break;

                // Same pattern as the loop-on case, for "FN__Program" providers of loop-off
                // signals.
                case SignalModalities.PROGRAM_LOOP_OFF:
                    if (signal.Provider is IFunction iFunctionProgram && signal.Provider.PartNumber.Equals("FN__Program"))
                    {
                        if (PredefinedFunctionHelper.GetAsPredefinedFunction(signal.Provider as IFunction) is FnProgram function)
                        {
                            return GetImageFileInfo(function.RawFunction);
                        }
                    }
                    break;
            }

            // Common fallback. The ordinal is always passed, so suffix-capable modes always get an
            // ordinal suffix here when OrdinalCounter is non-null.
            return GetImageFileInfo(signal.CurrentWorkMode, signal.OrdinalCounter, signal.Provider.PartNumber, signal);
        }

        /// <summary>
        /// Builds the icon for a signal modality. Optional suffixes let a signal pick an icon
        /// specific to the product and to its position. Example: mode OUTPUT_LED, partNumber
        /// "FN__Dpo001", ordinal 2 gives "sign_led_fn__dpo001_2.png". With neither suffix the LED
        /// cases use the separate "circle" icon instead. The composed name is not checked for
        /// existence here.
        /// </summary>
        private static string GetImageFileInfo(SignalModalities mode, int? pOrdinal = null, string partNumber = null, ISignal signal = null)
        {
            // Sufijo que diferencia un icono generico de uno con mayor especificidad
            var ordinal = string.Empty;
            if (pOrdinal != null)
            {
                // The ordinal becomes "_N"; a null ordinal adds nothing, and 0 still adds "_0".
                ordinal = $"_{pOrdinal}";
            }
            // Sufijo que indica el producto que contiene la señal tratada
            var partNumberName = string.Empty;
            if (!string.IsNullOrEmpty(partNumber))
            {
                // The part number is lowercased before going into a resource name, so the composed
                // file names must use the lowercase form.
                partNumberName = $"_{GetPartNumberName(partNumber)}";
            }

            var img = string.Empty;

            switch (mode)
            {
                #region Buses

                case SignalModalities.INPUT_THERMISTORT4M30C85:
                case SignalModalities.INPUT_THERMISTOR_T9:
                case SignalModalities.INPUT_THERMISTOR_T10:
                case SignalModalities.INPUT_THERMISTOR_B2T:
                case SignalModalities.INPUT_THERMISTOR:
                case SignalModalities.INPUT_DALLASONEWIREBUS:
                    // Temperature-type inputs take their icon from the signal's measure unit, not
                    // from the mode. Without a signal, img stays empty and the part-number
                    // fallback, or an empty result, applies.
                    if (signal != null)
                    {
                        img = GetImageFileInfo(signal.MeasureUnit).ImgActivated;
                    }

                    break;

                case SignalModalities.SHORT_V:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                case SignalModalities.VOLTAGE_LEVEL_BUS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                case SignalModalities.VOLTAGE_DROP_POWER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                case SignalModalities.VOLTAGE_DROP_DUPLINE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                case SignalModalities.VOLTAGE_BUS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                case SignalModalities.VOLTAGE_BUS_REPEAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                case SignalModalities.SHORT_I:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_a.png";
                    break;

                case SignalModalities.SHORT_I_2:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_a.png";
                    break;

                case SignalModalities.CURRENT_BUS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_a.png";
                    break;

                case SignalModalities.SHORT_W:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_w.png";
                    break;

                case SignalModalities.SHORT_W_2:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_w.png";
                    break;

                case SignalModalities.POWER_BUS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_w.png";
                    break;

                case SignalModalities.SHORT_WH:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_wh.png";
                    break;

                case SignalModalities.SHORT_WH_2:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_wh.png";
                    break;

                case SignalModalities.ENERGY_BUS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_wh.png";
                    break;

                case SignalModalities.BOOL_WH_2:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_wh.png";
                    break;

                case SignalModalities.PT100:
                    img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;

                case SignalModalities.PY1000:
                    img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;

                case SignalModalities.VOLT_0_10:
                    img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;

                #endregion Buses

                #region Inputs

                case SignalModalities.INPUT_BUTTON:
                    // Front plugin families always use the plain push icon and ignore both
                    // suffixes. The null-conditional covers a null signal, but a signal whose
                    // Provider is null would throw here.
                    if (signal?.Provider.Family is ElementFamilies.FXFRONT_PLUGIN or ElementFamilies.FXFRONT_PLUGIN_ADVANCED)
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_push.png";
                    }
                    else
                    {
                        // For other providers, the push icon name carries the part number and
                        // ordinal when present. With both empty it collapses to "sign_push.png".
                        img = $"pack://application:,,,/UWP.UI;component/Resources/sign_push{partNumberName}{ordinal}.png";
                    }
                    break;

                case SignalModalities.OUTPUT_OPTION:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_option_led{partNumberName}{ordinal}.png";
                    break;

                case SignalModalities.OUTPUT_OPTION_:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_option{partNumberName}{ordinal}.png";
                    break;

                case SignalModalities.INPUT_AUTO_MANUAL:
                case SignalModalities.INPUT_SWITCH:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_switch.png";
                    break;

                case SignalModalities.INPUT_PIR_AUX:
                    // The auxiliary PIR modes always use the "_1" suffix whatever the signal's own
                    // ordinal is. The part number suffix is still applied.
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_pir{partNumberName}{"_1"}.png";
                    break;

                case SignalModalities.INPUT_PIR_AUX2:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_pir{partNumberName}{"_1"}.png";
                    break;

                case SignalModalities.INPUT_ALARM_FUNCTION:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_alarm.png";
                    break;

                case SignalModalities.INPUT_PIR:
                case SignalModalities.INPUT_PIR_AUTOMATIC:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_pir{partNumberName}{ordinal}.png";
                    break;

                case SignalModalities.INPUT_SENSOR_FXTEMPSYSCOOL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempsyscool.png";
                    break;

                case SignalModalities.INPUT_SENSOR_FXTEMPSYSHEAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempsysheat.png";
                    break;

                case SignalModalities.INPUT_PHASE:
                case SignalModalities.INPUT_WIND:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_pir{partNumberName}{ordinal}.png";
                    break;

                case SignalModalities.OUTPUT_OPTION_REG0:
                    // Uses the empty measure-unit image, so this mode shows a blank icon rather
                    // than the generic one.
                    img = $"pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_empty.png";
                    break;

                case SignalModalities.OUTPUT_PUSHBUTTON:
                    // The generic push icon is chosen only when both suffixes are empty. With
                    // either one present, the specific name is composed. The else branch would
                    // produce the same name when both are empty, so the split only makes that case
                    // explicit.
                    if (string.IsNullOrEmpty(partNumberName) && string.IsNullOrEmpty(ordinal))
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_push.png";
                    }
                    else
                    {
                        img = $"pack://application:,,,/UWP.UI;component/Resources/sign_push{partNumberName}{ordinal}.png";
                    }
                    break;

                case SignalModalities.OUTPUT_DIMMER_INTERFACE:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_diminterface{partNumberName}{ordinal}.png";
                    break;

                case SignalModalities.OUTPUT_TEMDIS_INTERFACE:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_temdisinterface{partNumberName}{ordinal}.png";
                    break;

                case SignalModalities.OUTPUT_LED_WHITE:
                    // Same rule as the push button: without suffixes the white LED uses a
                    // different base name ("circle") than the suffixed variant.
                    if (string.IsNullOrEmpty(partNumberName) && string.IsNullOrEmpty(ordinal))
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_led_circle_white.png";
                    }
                    else
                    {
                        img = $"pack://application:,,,/UWP.UI;component/Resources/sign_led_white{partNumberName}{ordinal}.png";
                    }
                    break;

                case SignalModalities.OUTPUT_LED_BLUE:
                    // Same split as the white LED, for the blue variant.
                    if (string.IsNullOrEmpty(partNumberName) && string.IsNullOrEmpty(ordinal))
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_led_circle_blue.png";
                    }
                    else
                    {
                        img = $"pack://application:,,,/UWP.UI;component/Resources/sign_led_blue{partNumberName}{ordinal}.png";
                    }
                    break;

                case SignalModalities.OUTPUT_INDICATOR:
                    img = $"pack://application:,,,/UWP.UI;component/Resources/sign_indicator{partNumberName}{ordinal}.png";
                    break;

                case SignalModalities.OUTPUT_LED:
                    // Same split for the plain LED: "sign_led_circle.png" when there are no
                    // suffixes, "sign_led{part}{ordinal}.png" otherwise.
                    if (string.IsNullOrEmpty(partNumberName) && string.IsNullOrEmpty(ordinal))
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_led_circle.png";
                    }
                    else
                    {
                        img = $"pack://application:,,,/UWP.UI;component/Resources/sign_led{partNumberName}{ordinal}.png";
                    }
                    break;

                case SignalModalities.OUTPUT_PREDOWN_DISPLAY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_predown_display.png";
                    break;

                case SignalModalities.OUTPUT_RELE:
                // This product-specific mode shares the relay icon with the generic relay output.
                case SignalModalities.XHTOUCH2L_RELEHT101I1_FUNCTION:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_rele.png";
                    break;

                case SignalModalities.OUTPUT_MOTOR:
                case SignalModalities.OUTPUT_MOTOR_RIGHT:
                case SignalModalities.OUTPUT_MOTOR_LEFT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_motor.png";
                    break;

                case SignalModalities.OUTPUT_DIMMER:
                case SignalModalities.OUTPUT_TRAVEL_DIMMER:
                case SignalModalities.ENABLE_DIMMER_MODBUS:
                case SignalModalities.INPUT_VALUE_RVD2:
                case SignalModalities.OUTPUT_LED_WDALI:
                case SignalModalities.OUTPUT_SWITCH_WDALI:
                case SignalModalities.OUTPUT_TUNABLEWHITE_WDALI:
                case SignalModalities.OUTPUT_HUETUNABLE_WDALI:
                case SignalModalities.BALLAST_LEVEL_WDALI:
                case SignalModalities.OUTPUT_DIMMER_DALI:
                case SignalModalities.OUTPUT_DIMMER_0_10V:
                case SignalModalities.OUTPUT_RGB_WDALI:
                case SignalModalities.OUTPUT_COLOUR_WDALI:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_dimmer.png";
                    break;

                case SignalModalities.OUT_V:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_volt.png";
                    break;

                case SignalModalities.OUTPUT_ROOM_STATUS:
                case SignalModalities.OUTPUT_ROOM_SENSOR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_troom.png";
                    break;

                case SignalModalities.OUTPUT_PROGRESS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/progress.png";
                    break;

                case SignalModalities.OUTPUT_PY1000:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_led_red.png";
                    break;

                case SignalModalities.OUTPUT_TROOM:
                case SignalModalities.OUTPUT_TROOM_:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_troom.png";
                    break;

                case SignalModalities.OUTPUT_TSYSTEM:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_tsystem.png";
                    break;

                case SignalModalities.OUTPUT_LUX:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_lux.png";
                    break;

                case SignalModalities.OUTPUT_BUZZER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_buzzer.png";
                    break;

                case SignalModalities.OUTPUT_KEY_KEYPAD:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_keypadbell.png";
                    break;

                case SignalModalities.OUTPUT_ATTEMPTS_KEYPAD:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_keypadlock.png";
                    break;

                case SignalModalities.OUTPUT_WATER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_water.png";
                    break;

                case SignalModalities.OUTPUT_HUMIDITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxhumidity-32x32.png";
                    break;

                case SignalModalities.OUTPUT_HUMIDITY_R:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_thermistor.png";
                    break;

                case SignalModalities.OUTPUT_PENTAGON:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_potentiometer.png";
                    break;

                case SignalModalities.OUTPUT_PERCENTAGE:
                case SignalModalities.OUTPUT_CPERCENTAGE:
                case SignalModalities.OUT_PERCENTAGE_RVD2:
                    // Percentage outputs also depend on the signal's measure unit. A null signal
                    // leaves img empty, just as for the temperature inputs.
                    if (signal != null)
                    {
                        img = GetImageFileInfo(signal.MeasureUnit).ImgActivated;
                    }
                    break;

                case SignalModalities.OUTPUT_FLOW:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_vdmd.png";
                    break;

                case SignalModalities.OUTPUT_EW:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_wh.png";
                    break;

                case SignalModalities.OUTPUT_P:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_w.png";
                    break;

                case SignalModalities.OUTPUT_S:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_va.png";
                    break;

                case SignalModalities.OUTPUT_Q:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_var.png";
                    break;

                case SignalModalities.OUTPUT_I:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_a.png";
                    break;

                case SignalModalities.OUTPUT_PF:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_pfact.png";
                    break;

                case SignalModalities.OUTPUT_SMOKE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_smoke.png";
                    break;

                case SignalModalities.OUTPUT_CO2:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_co2.png";
                    break;

                case SignalModalities.ON_BOOL_AUX:
                    img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;

                case SignalModalities.ACT_SIREN:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxsiren.png";
                    break;

                case SignalModalities.ACT_LIGHT_GROUP:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightgroup-32x32.png";
                    break;

                case SignalModalities.ACT_DIMMER_FXDIMMER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxdimmer.png";
                    break;

                case SignalModalities.OUT_DIMMER_DIRECTIONCOMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmercompatibility_32x32.png";
                    break;

                case SignalModalities.OUT_TEMP_DIGITALTHERMOSTAT_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitalthermostat-32x32.png";
                    break;

                case SignalModalities.OUT_STATUS_ALARM:
                case SignalModalities.OUT_STATUS_ALARM_2:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxwindow.png";
                    break;

                case SignalModalities.ACT_ROLLERBLIND:
                case SignalModalities.OUT_STATUS_ALARM_BLIND:
                case SignalModalities.OUT_STATUS_MODBUSROLLERBLIND:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxrollerblind.png";
                    break;

                case SignalModalities.OUTPUT_STATUS_FXSMOKEALARM:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxsmokealarm.png";
                    break;

                case SignalModalities.OUTPUT_STATUS_FXWATER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxwater.png";
                    break;

                case SignalModalities.OUTPUT_STATUS_FXINTRUDERSECONDARY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png";
                    break;

                case SignalModalities.OUTPUT_STATUS_FXINTRUDERMAIN:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png";
                    break;

                case SignalModalities.OUT_STATUS_INTRUDER_PRE1:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png";
                    break;

                case SignalModalities.OUT_STATUS_LIGHTING:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxlight.png";
                    break;

                case SignalModalities.OUTPUT_STATUS_FXLIGHTWITHENERGYSAVE:
                case SignalModalities.MIDDLE_START_LIGHT:
                case SignalModalities.STOP_LIGHT:
                case SignalModalities.START_HOUR_LIGHTWITHENERGYSAVE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/lightwithenergysave-32x32.png";
                    break;

                case SignalModalities.OUT_STATUS_FXLIGHTDALI:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightdali-32x32.png";
                    break;

                case SignalModalities.SCHEDULE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/Function.AstronomicalClock.Actions.Add.32x32.png";
                    break;

                case SignalModalities.OUT_STATUS_AIR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxcarheating.png";
                    break;

                case SignalModalities.OUT_STATUS_HUMIDITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxhumidity.png";
                    break;

                case SignalModalities.OUT_STATUS_MULTIGATE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxmultigate.png";
                    break;

                case SignalModalities.MULTI_LIGHT_SET_ACTUAL_LEVEL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmersequence-32x32.png";
                    break;

                case SignalModalities.OUT_STATUS_FXSEQUENCE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxsequence.png";
                    break;

                case SignalModalities.OUT_TEMP_COOL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempcooling.png";
                    break;

                case SignalModalities.ACT_FX_MODBUS_OUTPUT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-32x32.png";
                    break;

                case SignalModalities.OUT_BLUE_MODBUS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/modbus_blue_32x32.png";
                    break;

                case SignalModalities.OUT_ORANGE_MODBUS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/modbus_orange_32x32.png";
                    break;

                case SignalModalities.OUT_STATUS_TEMPERATURE_GENERAL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempregulation.png";
                    break;

                case SignalModalities.OUT_STATUS_FXTEMPSYSHEAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempsysheat.png";
                    break;

                case SignalModalities.OUT_STATUS_TIMER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtimer.png";
                    break;

                case SignalModalities.OUT_STATUS_FXSIMULATEDHABITATION:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxsimabitant.png";
                    break;

                case SignalModalities.OUT_STATUS_FXANALOGUECOMPARATOR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxanaloguecomparator.png";
                    break;

                case SignalModalities.OUT_DATE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxcalendar.png";
                    break;

                case SignalModalities.OUTPUT_STATUS_FXINTRUDERPRE1:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png";
                    break;

                case SignalModalities.ACT_INTRUDER_MAIN:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxintruder.png";
                    break;

                case SignalModalities.ACT_MULTIPULSE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_pulse.png";
                    break;

                case SignalModalities.OUT_VELW:
                case SignalModalities.OUT_ROSEW:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_wind.png";
                    break;

                case SignalModalities.OUT_BUZZER_MODBUS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_buzzer.png";
                    break;

                case SignalModalities.OUT_STATUS_FXDIGITALTHERMOSTAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitalthermostat-32x32.png";
                    break;

                case SignalModalities.ACT_TWINOUT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_triac.png";
                    break;

                case SignalModalities.OUT_STATUS_CARBONMONOXIDE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fx_luxmeter_night.png";
                    break;

                case SignalModalities.OUT_TEMP_WINDOW_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwindowcompatibility-32x32.png";
                    break;

                case SignalModalities.OUTPUT_TEMP_ROLLERBLIND_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxrollerblindcompatibility-32x32.png";
                    break;

                case SignalModalities.INT_DELAY_HOUR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/delay-32x32.png";
                    break;

                case SignalModalities.RHYTHM_INTERVAL_HOUR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/interval-32x32.png";
                    break;

                case SignalModalities.INT_OSCILLATOR_HOUR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/oscillator-32x32.png";
                    break;

                case SignalModalities.OUT_MATH_ANALOG:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmathanalog-32x32.png";
                    break;

                case SignalModalities.OUT_LOCK_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitaltermostatcompatibility-32x32.png";
                    break;

                case SignalModalities.OUT_OPENPAUSECLOSE:
                case SignalModalities.OUTPUT_DATE:
                case SignalModalities.OUTPUT_TIME:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxcalendar.png";
                    break;

                case SignalModalities.OUT_COUNTER_HOURS:
                case SignalModalities.OUTPUT_COUNTER:
                case SignalModalities.SET_COUNTER:
                case SignalModalities.COUNTER:
                case SignalModalities.CNT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcounter-32x32.png";
                    break;

                case SignalModalities.OUT_PID_ANALOGUE:
                case SignalModalities.OUT_PID_DIGITAL:
                case SignalModalities.OUT_PID_HUMIDITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxanaloguepid-32x32.png";
                    break;

                case SignalModalities.OUT_ANALOGUE_COLOR:
                case SignalModalities.OUT_ANALOGUE_COLOR_TW:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxanalogueoutput-32x32.png";
                    break;

                case SignalModalities.OUT_TWIN_ANALOGUE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanalogueoutput-32x32.png";
                    break;

                case SignalModalities.OUT_TWIN_DIGITAL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwindigitaloutput-32x32.png";
                    break;

                case SignalModalities.OUT_TWINANALOGUEGROUP_TEMPERATURE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                    break;

                case SignalModalities.OUT_STATUS_TWIN_VALUE:
                case SignalModalities.OUT_STATUS_TWIN_STATUS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxhourcounting-32x32.png";
                    break;

                case SignalModalities.OUTPUT_ACTUAL_HOUR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-32x32.png";
                    break;

                case SignalModalities.OUT_MATH_ANALOGUE:
                case SignalModalities.OUT_MATH_DIGITAL:
                case SignalModalities.OUT_MATH_HOUR:
                case SignalModalities.OUT_MATH_ANALOGUE_RECURRENT:
                case SignalModalities.OUT_MATH_DIGITAL_RECURRENT:
                case SignalModalities.OUT_MATH_SCALING:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmathanalog-32x32.png";
                    break;

                case SignalModalities.OUT_PHR_RE1_RE2:
                case SignalModalities.OUT_PHR_RE_1_RE_2:
                case SignalModalities.OUT_PHR_RN1_RN2:
                    // A twin analogue output provider gets the analogue icon. Every other
                    // provider, and a null signal, gets the digital one. This line reads
                    // signal.Provider.PartNumber, so the provider must be non-null whenever signal
                    // is.
                    if (signal != null && signal.Provider.PartNumber == "FN__TwinAnalogueOutput001")
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanalogueoutput-32x32.png";
                    }
                    else
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxtwindigitaloutput-32x32.png";
                    }
                    break;

                case SignalModalities.FP_ON_OFF_NIGHT:
                case SignalModalities.FP_ON_OFF_NIGHT_ECO:
                case SignalModalities.FP_ON_OFF_NIGHT_ECO_PRE:
                case SignalModalities.FP_ON_OFF_NIGHT_PRE:
                case SignalModalities.FP_NIGHT_ECO:
                case SignalModalities.FP_NIGHT_PRE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxtempregulation.png";
                    break;

                case SignalModalities.ASTRO:
                case SignalModalities.CALENDAR:
                    // The automation icon applies only when no part number was passed, as for the
                    // DISABLE_ACTION and DISABLE_PROBE option paths. With a part number, img stays
                    // empty and the part-number table picks the icon, so a calendar signal from
                    // "Calendar_Function" gets the calendar icon.
                    if (partNumber == null)
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/disable_automations.png";
                    }

                    break;

                case SignalModalities.OUT_OVERRIDE_ON:
                    // Same rule: the override icon is used only without a part number. Otherwise
                    // the provider's part number decides.
                    if (partNumber == null)
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/fx_overrindeon_on.png";
                    }

                    break;

                case SignalModalities.OUT_OVERRIDE_OFF:
                    // Same rule as OUT_OVERRIDE_ON, for the off state.
                    if (partNumber == null)
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/fx_overrindeoff_on.png";
                    }

                    break;

                case SignalModalities.OUT_STATUS_DIGITALTHERMISTAT_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitaltermostatcompatibility-32x32.png";
                    break;

                case SignalModalities.OUT_AUTOFILL_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitaltermostatcompatibility-32x32.png";
                    break;

                case SignalModalities.OUT_MODULE_PRESENT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/module_is_present.png";
                    break;

                case SignalModalities.OUT_MODULE_CONFIGURED:
                    img = "pack://application:,,,/UWP.UI;component/Resources/module_is_configured.png";
                    break;

                case SignalModalities.OUT_SERVICE_DISCONNECTED_FAULT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/display_disconnected.png";
                    break;

                case SignalModalities.OUT_SERVICE_BAD_FAULT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/display_not_correct.png";
                    break;
                // Several voltage diagnostics share one bus voltage image.
                // DIAGNOSTIC_PEAK_OVERSUPPLY further down also reuses it.
                case SignalModalities.DIAG_V:
                case SignalModalities.DEVICE_VOLTAGE:
                case SignalModalities.DIAGNOSTIC_BUS_VOLTAGE:
                case SignalModalities.DIAGNOSTIC_BUS_VOLTAGE_REPEAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/V_bus-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_BUS_CURRENT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/I_bus-32x32.png";
                    break;

                case SignalModalities.DIAG_OVL_WARN:
                    img = "pack://application:,,,/UWP.UI;component/Resources/overload-warning-32x32.png";
                    break;

                case SignalModalities.DIAG_OVL_PROT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/overload-protection-32x32.png";
                    break;

                case SignalModalities.DIAG_HW_ERROR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/HW_error-32x32.png";
                    break;

                case SignalModalities.DIAG_PEAK:
                    img = "pack://application:,,,/UWP.UI;component/Resources/peak_oversupply-32x32.png";
                    break;

                case SignalModalities.DIAG_OVT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/over_temperature-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_NOLOAD:
                    img = "pack://application:,,,/UWP.UI;component/Resources/load_not_present-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_SHORTCIRCUIT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/shortcircuit-32x32.png";
                    break;

                case SignalModalities.DIAG_WV:
                case SignalModalities.DIAGNOSTIC_DP_VOLTAGE_REPEAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/voltage_bus_repeated-32x32.png";
                    break;

                case SignalModalities.DIAG_WI:
                case SignalModalities.DIAGNOSTIC_DP_CURRENT_REPEAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/bus_current_repeated-32x32.png";
                    break;

                case SignalModalities.MODULE_DUP_BUS_INVERTED:
                    img = "pack://application:,,,/UWP.UI;component/Resources/module_dup_bus_inverted.png";
                    break;

                case SignalModalities.DIAG_OVER_PEAK:
                    img = "pack://application:,,,/UWP.UI;component/Resources/overpeak-32x32.png";
                    break;

                case SignalModalities.DIAG_BATTERY_LOW:
                    img = "pack://application:,,,/UWP.UI;component/Resources/batterylow.png";
                    break;

                case SignalModalities.DIAG_OVER_1_SPIKE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/overvoltagespike.png";
                    break;

                case SignalModalities.DIAGNOSTIC_DIRTY_SENSOR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sensor_dirty-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_DUPLINE_BUS:
                case SignalModalities.DIAGNOSTIC_DUPLINE_BUS_VOLTAGE:
                case SignalModalities.DIAGNOSTIC_DUPLINE_BUS_CURRENT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/dupline_bus-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_RESULT_DO:
                case SignalModalities.DIAGNOSTIC_RESULT_DO2:
                    img = "pack://application:,,,/UWP.UI;component/Resources/diagnostic-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_LAMP_FAILURE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/DALI_lamp-failure-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_BUS_SHORT_CIRCUIT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/DALI_bus-short-circuit-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_BALLAST_NOT_RESPONDING:
                    img = "pack://application:,,,/UWP.UI;component/Resources/DALI_ballast-not-answering-32x32.png";
                    break;

                case SignalModalities.DIAG_BATTERY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/no_battery-32x32.png";
                    break;

                case SignalModalities.DIAG_BATTERY_FULL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/batteryfull.png";
                    break;

                case SignalModalities.DIAG_FXDPO_MANOUVRIG:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdpo-32x32.png";
                    break;

                case SignalModalities.OUTPUT_AUDIO_BROADCAST:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmzc-32x32.png";
                    break;

                case SignalModalities.OUT_FAST_DISPLAY_PV_PARAMETER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxfastdisplay-32x32.png";
                    break;

                case SignalModalities.DIAG_FX_SYSTEM_FUNCTION:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsystemfunction-32x32.png";
                    break;

                case SignalModalities.DIAG_FX_INDICATOR_FUNCTION:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxindicator-32x32.png";
                    break;

                case SignalModalities.CONFIGURATION_MODE_COMPLETED:
                    img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                    break;

                case SignalModalities.CONFIGURATION_MODE_IN_PROGRESS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_startup-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_CROSSTALK:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_crosstalk-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_BUS_UNSTABLE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_sign_unstable-32x32.png";
                    break;

                case SignalModalities.INPUT_VOLTAGE_LEVEL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_power-voltage-level-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_POWER_VOLTAGE_DROP:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_power-voltage-drop-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_DUPLINE_VOLTAGE_DROP:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_dupline-voltage-drop-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_REMOTE_CALIBRATION_MODE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_remote-calibration-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_LOCAL_CALIBRATION_MODE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_local-calibration-32x32.png";
                    break;

                case SignalModalities.DIAGNOSTIC_CURRENT_LEVEL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_car.png";
                    break;

                case SignalModalities.DEVICE_CURRENT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_car.png";
                    break;

                case SignalModalities.DIAGNOSTIC_BASE_HOLDER_FAULT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_base_holder_fault.png";
                    break;

                case SignalModalities.DIAGNOSTIC_LOCAL_BUTTON_FAULT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_local_button_fault.png";
                    break;

                case SignalModalities.DIAGNOSTIC_CALIBRATION_ERROR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_calibration_error.png";
                    break;

                case SignalModalities.DIAGNOSTIC_PEAK_OVERSUPPLY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/V_bus-32x32.png";
                    break;

                case SignalModalities.SENSOR_ERROR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sign_sensor_error.png";
                    break;

                case SignalModalities.DIAGNOSTIC_LORA_AUTOSCAN_IN_PROGRESS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/diagnostic_lora_autoscan_in_progress.png";
                    break;

                case SignalModalities.DIAGNOSTIC_LORA_NO_METER_CONNECTED:
                    img = "pack://application:,,,/UWP.UI;component/Resources/diagnostic_lora_no_meter_connected.png";
                    break;

                case SignalModalities.DIAGNOSTIC_LORA_INVALID_METER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/diagnostic_lora_invalid_meter.png";
                    break;

                case SignalModalities.DIAGNOSTIC_LORA_INVALID_METER_SETUP:
                    img = "pack://application:,,,/UWP.UI;component/Resources/diagnostic_lora_invalid_meter_setup.png";
                    break;

                case SignalModalities.DIAGNOSTIC_LORA_SIGNAL_STRENGTH:
                    img = "pack://application:,,,/UWP.UI;component/Resources/diagnostic_lora_rssi.png";
                    break;

                case SignalModalities.OUT_STATUS_INTERVAL:
                    // Same rule: the interval icon only without a part number; otherwise the
                    // part-number table applies.
                    if (partNumber == null)
                    {
                        img = "pack://application:,,,/UWP.UI;component/Resources/fx_temp_interval_low_small.png";
                    }

                    break;

                    #endregion Inputs
            }

            // Fallback by part number. It runs only when the mode switch above left img empty and
            // a part number was given. With a null part number and no matching mode case, the
            // method returns an empty string rather than other.png. Within the switch, the length
            // and single-character guards only narrow the candidates; the full string equality in
            // each `when` decides the match. For example, "FN__Counter001" has length 14 and 'r'
            // at index 10, so only its own case can match it.
            if (string.IsNullOrEmpty(img) && partNumber != null)
            {
                // Each case tests length first, so a character index in a guard is always inside
                // the string. A new entry must use its real length and a character at an index
                // below that length, or it will never be reached.
                switch (partNumber.Length)
                {
                    case 14 when partNumber[10] == 'T' && partNumber == "FN__BAS_NOT001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                        break;

                    case 14 when partNumber[10] == 'i' && partNumber == "FN__SmartLight":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxlightdali-32x32.png";
                        break;

                    // This case matches but assigns nothing, so "FN__TempReg001" leaves img empty
                    // and the method returns an empty string instead of falling to the default
                    // icon.
                    case 14 when partNumber[10] == 'g' && partNumber == "FN__TempReg001":
                        break;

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

                    // Several ten-character part numbers share 'L' at index 4. The equality check
                    // tells them apart, so the order among these cases does not change the result.
                    case 10 when partNumber[4] == 'L' && partNumber == "FN__LGT002":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxlight.png";
                        break;

                    case 10 when partNumber[4] == 'L' && partNumber == "FN__LGT004":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxdimmer.png";
                        break;

                    case 10 when partNumber[4] == 'L' && partNumber == "FN__LGT005":
                        img = "pack://application:,,,/UWP.UI;component/Resources/lightwithenergysave-32x32.png";
                        break;

                    case 10 when partNumber[4] == 'a' && partNumber == "FN_Mail001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/mail-32x32.png";
                        break;

                    case 10 when partNumber[4] == 'D' && partNumber == "FN__Dpo001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxdpo-32x32.png";
                        break;

                    case 10 when partNumber[4] == 'M' && partNumber == "FN__Mzc001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxmzc-32x32.png";
                        break;

                    case 23 when partNumber[3] == 'L' && partNumber == "FN_LightGroupCommand001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxlightgroup-32x32.png";
                        break;

                    case 23 when partNumber[3] == '_' && partNumber == "FN__AnalogComparator001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxanaloguecomparator.png";
                        break;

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

                    case 17 when partNumber[4] == 'n' && partNumber == "Calendar_Function":
                        img = "pack://application:,,,/UWP.UI;component/Resources/sign_status_fxcalendar.png";
                        break;

                    case 16 when partNumber[4] == 'W' && partNumber == "FN__WindSpeed001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                        break;

                    case 16 when partNumber[4] == 'M' && partNumber == "FN__Multigate001":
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

                    // Like the "FN__TempReg001" case, this one matches without assigning. For this
                    // part number the result stays empty, not other.png.
                    case 24 when partNumber[4] == 'M' && partNumber == "FN__MuliPulseFunction001":
                        break;

                    case 24 when partNumber[4] == 'T' && partNumber == "FN__TwinDigitalOutput001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxtwindigitaloutput-32x32.png";
                        break;

                    // Three rollerblind part numbers share length 18 and 'l' at index 11. Only the
                    // full comparison separates "001", "002" and "010", and "010" maps to the
                    // compatibility icon.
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

                    // Cases from here on have no character prefilter; the length plus full
                    // equality is enough.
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

                    case 29 when partNumber == "FN__TwinDigitalOutputGroup001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                        break;

                    case 30 when partNumber == "FN__TwinAnalogueOutputGroup001":
                        img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                        break;

                    // Any other non-null part number gets the generic icon. So once a part number
                    // is supplied, the only empty results come from the two cases that match
                    // without assigning.
                    default:
                        img = "pack://application:,,,/UWP.UI;component/Resources/other.png";
                        break;
                }
            }

            return img;
        }

        /// <summary>
        /// Only lowercases its argument. A null argument would throw, but the one caller checks for
        /// null and empty first.
        /// </summary>
        private static string GetPartNumberName(string partNumbersEnum)
        {
            // ToLower uses the current culture's casing rules.
            return partNumbersEnum.ToLower();
        }

        /// <summary>
        /// Variant of the element lookup that uses the "_bn" resource names for many families. It
        /// has no large-icon option, and for location families only the small images are used.
        /// Families not listed, including the room-type locations, get the generic icon.
        /// </summary>
        internal static string GetImageFileInfoBn(IElement element)
        {
            string img = null;

            switch (element.Family)
            {
                case ElementFamilies.NONE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/logo_calmeto.png";
                    break;

                case ElementFamilies.LOCATION_BUILDING:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_building.png";
                    break;

                case ElementFamilies.LOCATION_HOUSE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_house.png";
                    break;

                case ElementFamilies.LOCATION_INDUSTRIAL_ESTABLISHEMT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_building.png";
                    break;

                case ElementFamilies.LOCATION_FLOOR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_floor.png";
                    break;

                case ElementFamilies.LOCATION_FLAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_flat.png";
                    break;

                case ElementFamilies.LOCATION_ROOMS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_rooms.png";
                    break;

                case ElementFamilies.LOCATION_ROOM:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_room.png";
                    break;

                case ElementFamilies.LOCATION_GARAGE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_garage.png";
                    break;

                case ElementFamilies.LOCATION_WALLS:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_walls.png";
                    break;

                case ElementFamilies.LOCATION_WALL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_wall.png";
                    break;

                case ElementFamilies.LOCATION_CABINET:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_cabinet.png";
                    break;

                case ElementFamilies.LOCATION_BOX:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_box.png";
                    break;

                case ElementFamilies.LOCATION_LINE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_line.png";
                    break;

                case ElementFamilies.LOCATION_STREET:
                    img = "pack://application:,,,/UWP.UI;component/Resources/loc_lane.png";
                    break;

                case ElementFamilies.ON_OFF_LIGHT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightitem_bn.png";
                    break;

                case ElementFamilies.LED_LIGHT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/lightwithenergysave-32x32_bn.png";
                    break;

                #region Predefined functions

                case ElementFamilies.LIGHT_GROUP:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightgroup-32x32.png";
                    break;

                case ElementFamilies.LIGHT_DALI:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightdali-32x32_bn.png";
                    break;

                case ElementFamilies.ASTRONOMICAL_CLOCK:
                    img = "pack://application:,,,/UWP.UI;component/Resources/Function.AstronomicalClock.Actions.Add.32x32.png";
                    break;

                case ElementFamilies.DIMMER_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmercompatibility_32x32_bn.png";
                    break;

                case ElementFamilies.DIMMER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmerwithautomation_bn.png";
                    break;

                case ElementFamilies.CAR_HEATING:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcarheating-32x32_bn.png";
                    break;

                case ElementFamilies.CHRONO_PROGRAM:
                    img = "pack://application:,,,/UWP.UI;component/Resources/database-32x32.png";
                    break;

                case ElementFamilies.DIMMER_SEQUENCE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmersequence-32x32_bn.png";
                    break;

                case ElementFamilies.FUNCTION_SEQUENCE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsequence-32x32_bn.png";
                    break;

                case ElementFamilies.INTRUDER_MAIN:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderMain_bn.png";
                    break;

                case ElementFamilies.INTRUDER_SECONDARY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary_bn.png";
                    break;

                case ElementFamilies.WINDOW_CONTROL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwindowcontrol-32x32_bn.png";
                    break;

                case ElementFamilies.ROLLER_BLINDS_CONTROL or ElementFamilies.ROLLER_BLINDS_CONTROL_ADVANCED:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxrollerblind-32x32_bn.png";
                    break;

                case ElementFamilies.SMOKE_ALARM:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsmokealarm-32x32_bn.png";
                    break;

                case ElementFamilies.WATER_ALARM_MANAGEMENT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwateralarm-32x32_bn.png";
                    break;

                case ElementFamilies.HUMIDITY_CONTROL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxhumidity-32x32_bn.png";
                    break;

                case ElementFamilies.SIREN:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsiren-32x32_bn.png";
                    break;

                case ElementFamilies.SIMULATED_HABITATION or ElementFamilies.SIMULATED_HABITATION_ADVANCED:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsimulatedhabitation-32x32_bn.png";
                    break;

                case ElementFamilies.MULTIGATE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmultigate-32x32_bn.png";
                    break;

                case ElementFamilies.TIMER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtimer-32x32_bn.png";
                    break;

                case ElementFamilies.SMS_PLUGIN:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sms-32x32_bn.png";
                    break;

                case ElementFamilies.EMAIL_PLUGIN:
                    img = "pack://application:,,,/UWP.UI;component/Resources/mail-32x32_bn.png";
                    break;

                case ElementFamilies.ANALOG_COMPARATOR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcomparator-32x32_bn.png";
                    break;

                case ElementFamilies.SCHEDULER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxscheduler-32x32_bn.png";
                    break;

                case ElementFamilies.TEMPERATURE_SYSTEM_COOL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-32x32_bn.png";
                    break;

                case ElementFamilies.TEMPERATURE_SYSTEM_HEAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-32x32_bn.png";
                    break;

                case ElementFamilies.TEMPERATURE_REGULATOR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulation-32x32_bn.png";
                    break;

                case ElementFamilies.FX_TEMPSYSCOOL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-32x32.png";
                    break;

                case ElementFamilies.FX_TEMPSYSHEAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-32x32.png";
                    break;

                case ElementFamilies.FAN_TEMPERATURE_REGULATION:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulation-32x32.png";
                    break;

                case ElementFamilies.OSCILLATOR_INT_BY_HOUR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/interval-32x32_bn.png";
                    break;

                case ElementFamilies.INTEGRATION_RHYTHM_INTERVAL_HOUR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/oscillator-32x32_bn.png";
                    break;

                case ElementFamilies.INTERVAL_INT_BY_HOUR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/delay-32x32_bn.png";
                    break;

                case ElementFamilies.COUNTER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcounter-32x32.png";
                    break;

                case ElementFamilies.MATH_ANALOG:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmathanalog-32x32.png";
                    break;

                case ElementFamilies.FX_ANALOG_PID:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxanaloguepid-32x32.png";
                    break;

                case ElementFamilies.MODBUS_OUTPUT_BRIDGE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/modbus_blue_32x32.png";
                    break;

                case ElementFamilies.MODBUS_TCP_OUTPUT_BRIDGE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/modbus_orange_32x32.png";
                    break;

                case ElementFamilies.REMOTE_MODBUS_VARIABLE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-32x32.png";
                    break;

                case ElementFamilies.DIGITAL_THERMOSTAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitalthermostat-32x32.png";
                    break;

                case ElementFamilies.ANALOGUE_OUTPUT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxanalogueoutput-32x32.png";
                    break;

                case ElementFamilies.TWIN_ANALOGUE_OUTPUT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanalogueoutput-32x32.png";
                    break;

                case ElementFamilies.TWIN_DIGITAL_OUTPUT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwindigitaloutput-32x32.png";
                    break;

                case ElementFamilies.TWIN_ANALOGUE_OUTPUT_GROUP:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                    break;

                case ElementFamilies.TWIN_DIGITAL_OUTPUT_GROUP:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                    break;

                case ElementFamilies.HOUR_COUNTING:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxhourcounting-32x32.png";
                    break;

                case ElementFamilies.MODBUS_OUTPUT_VARIABLE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-32x32.png";
                    break;

                case ElementFamilies.ROLLER_BLINDS_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxrollerblindcompatibility-32x32.png";
                    break;

                case ElementFamilies.WINDOW_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwindowcompatibility-32x32.png";
                    break;

                case ElementFamilies.TEMPERATURE_REGULATION_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulationcompatibility-32x32.png";
                    break;

                case ElementFamilies.DPO:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdpo-32x32.png";
                    break;

                case ElementFamilies.MZC:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmzc-32x32.png";
                    break;

                case ElementFamilies.FAST_DISPLAY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxfastdisplay-32x32.png";
                    break;

                case ElementFamilies.SYSTEM_FUNCTION:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsystemfunction-32x32.png";
                    break;

                case ElementFamilies.INDICATOR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxindicator-32x32.png";
                    break;

                case ElementFamilies.PROGRAM:
                    // The cast must produce a program function. The returned function and its
                    // Info.CustomIcon are dereferenced without a check, so a failed conversion
                    // would throw here. The icon name gets ".BW" appended and is requested at size
                    // 32.
                    var fnProgram = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnProgram>(element as IFunction);
                    img = ImageCache.ToImageUri("CustomIcons/" + fnProgram.Info.CustomIcon.Value + ".BW", 32);
                    break;

                case ElementFamilies.SWITCH:
                    // Same as the program case, reading the switch's CustomIcon.Content. The ".BW"
                    // suffix selects the black-and-white custom icon.
                    var fnSwitch = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnSwitch>(element as IFunction);
                    img = ImageCache.ToImageUri("CustomIcons/" + fnSwitch.CustomIcon.Content.Value + ".BW", 32);
                    break;

                    #endregion Predefined functions
            }

            // Unlisted families get the generic icon, so this method never returns null.
            return img ?? "pack://application:,,,/UWP.UI;component/Resources/other.png";
        }

        /// <summary>
        /// Gets the image file information.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="isBigIcon">True to obtain the image in greater resolution</param>
        /// <returns></returns>
        internal static string GetImageFileInfo(IElement element, bool isBigIcon = false)
        {
            string img = null;

            switch (element.Family)
            {
                case ElementFamilies.NONE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/logo_calmeto.png";
                    break;

                case ElementFamilies.LOCATION_BUILDING:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_building-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_building.png";
                    break;

                case ElementFamilies.LOCATION_HOUSE:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_house-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_house.png";
                    break;

                case ElementFamilies.LOCATION_INDUSTRIAL_ESTABLISHEMT:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_building-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_building.png";
                    break;

                case ElementFamilies.LOCATION_FLOOR:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_floor-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_floor.png";
                    break;

                case ElementFamilies.LOCATION_FLAT:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_flat-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_flat.png";
                    break;

                case ElementFamilies.LOCATION_ROOMS:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_rooms-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_rooms.png";
                    break;

                case ElementFamilies.LOCATION_ROOM:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_room-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_room.png";
                    break;

                case ElementFamilies.LOCATION_GARAGE:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_garage-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_garage.png";
                    break;

                case ElementFamilies.LOCATION_WALLS:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_walls-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_walls.png";
                    break;

                case ElementFamilies.LOCATION_WALL:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_wall-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_wall.png";
                    break;

                case ElementFamilies.LOCATION_CABINET:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_cabinet-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_cabinet.png";
                    break;

                case ElementFamilies.LOCATION_BOX:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_box-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_box.png";
                    break;

                case ElementFamilies.LOCATION_LIVING_ROOM:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_livingroom-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_livingroom.png";
                    break;

                case ElementFamilies.LOCATION_BATHROOM:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom.png";
                    break;

                case ElementFamilies.LOCATION_SHOWERBATH:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom2-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom2.png";
                    break;

                case ElementFamilies.LOCATION_GARDEN:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_garden-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_garden.png";
                    break;

                case ElementFamilies.LOCATION_OFFICE:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_office-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_office.png";
                    break;

                case ElementFamilies.LOCATION_LEVEL:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_level-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_level.png";
                    break;

                case ElementFamilies.LOCATION_KITCHEN:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_kitchen-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_kitchen.png";
                    break;

                case ElementFamilies.LOCATION_LINE:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_line-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_line.png";
                    break;

                case ElementFamilies.LOCATION_STREET:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_lane-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_lane.png";
                    break;

                case ElementFamilies.ON_OFF_LIGHT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightitem.png";
                    break;

                case ElementFamilies.DIMMER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmerwithautomation.png";
                    break;

                case ElementFamilies.LED_LIGHT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/lightwithenergysave-32x32.png";
                    break;

                case ElementFamilies.TEMPERATURE_SYSTEM_COOL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-32x32.png";
                    break;

                case ElementFamilies.TEMPERATURE_SYSTEM_HEAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-32x32.png";
                    break;

                case ElementFamilies.TEMPERATURE_REGULATOR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulation-32x32.png";
                    break;

                case ElementFamilies.CAR_HEATING:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcarheating-32x32.png";
                    break;

                case ElementFamilies.CHRONO_PROGRAM:
                    img = "pack://application:,,,/UWP.UI;component/Resources/database-32x32.png";
                    break;

                case ElementFamilies.DIMMER_SEQUENCE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmersequence-32x32.png";
                    break;

                case ElementFamilies.FUNCTION_SEQUENCE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsequence-32x32.png";
                    break;

                case ElementFamilies.INTRUDER_MAIN:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderMain.png";
                    break;

                case ElementFamilies.INTRUDER_SECONDARY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png";
                    break;

                case ElementFamilies.WINDOW_CONTROL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwindowcontrol-32x32.png";
                    break;

                case ElementFamilies.ROLLER_BLINDS_CONTROL or ElementFamilies.ROLLER_BLINDS_CONTROL_ADVANCED:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxrollerblind-32x32.png";
                    break;

                case ElementFamilies.SMOKE_ALARM:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsmokealarm-32x32.png";
                    break;

                case ElementFamilies.WATER_ALARM_MANAGEMENT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwateralarm-32x32.png";
                    break;

                case ElementFamilies.HUMIDITY_CONTROL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxhumidity-32x32.png";
                    break;

                case ElementFamilies.SIREN:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsiren-32x32.png";
                    break;

                case ElementFamilies.SIMULATED_HABITATION or ElementFamilies.SIMULATED_HABITATION_ADVANCED:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsimulatedhabitation-32x32.png";
                    break;

                case ElementFamilies.COUNTER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcounter-32x32.png";
                    break;

                case ElementFamilies.MULTIGATE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmultigate-32x32.png";
                    break;

                case ElementFamilies.TIMER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtimer-32x32.png";
                    break;

                case ElementFamilies.SMS_PLUGIN:
                    img = "pack://application:,,,/UWP.UI;component/Resources/sms-32x32.png";
                    break;

                case ElementFamilies.EMAIL_PLUGIN:
                    img = "pack://application:,,,/UWP.UI;component/Resources/mail-32x32.png";
                    break;

                case ElementFamilies.ANALOG_COMPARATOR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxcomparator-32x32.png";
                    break;

                case ElementFamilies.SCHEDULER:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxscheduler-32x32.png";
                    break;

                case ElementFamilies.FX_TEMPSYSCOOL:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-32x32.png";
                    break;

                case ElementFamilies.FX_TEMPSYSHEAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-32x32.png";
                    break;

                case ElementFamilies.FAN_TEMPERATURE_REGULATION:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulation-32x32.png";
                    break;

                case ElementFamilies.INTERVAL_INT_BY_HOUR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/delay-32x32.png";
                    break;

                case ElementFamilies.OSCILLATOR_INT_BY_HOUR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/interval-32x32.png";
                    break;

                case ElementFamilies.INTEGRATION_RHYTHM_INTERVAL_HOUR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/oscillator-32x32.png";
                    break;

                case ElementFamilies.MATH_ANALOG:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmathanalog-32x32.png";
                    break;

                case ElementFamilies.FX_ANALOG_PID:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxanaloguepid-32x32.png";
                    break;

                case ElementFamilies.DIMMER_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdimmercompatibility_32x32.png";
                    break;

                case ElementFamilies.LIGHT_GROUP:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightgroup-32x32.png";
                    break;

                case ElementFamilies.LIGHT_DALI:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxlightdali-32x32.png";
                    break;

                case ElementFamilies.ASTRONOMICAL_CLOCK:
                    img = "pack://application:,,,/UWP.UI;component/Resources/Function.AstronomicalClock.Actions.Add.32x32.png";
                    break;

                case ElementFamilies.ROLLER_BLINDS_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxrollerblindcompatibility-32x32.png";
                    break;

                case ElementFamilies.WINDOW_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxwindowcompatibility-32x32.png";
                    break;

                case ElementFamilies.MODBUS_OUTPUT_BRIDGE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/modbus_blue_32x32.png";
                    break;

                case ElementFamilies.MODBUS_TCP_OUTPUT_BRIDGE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/modbus_orange_32x32.png";
                    break;

                case ElementFamilies.REMOTE_MODBUS_VARIABLE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-32x32.png";
                    break;

                case ElementFamilies.ANALOGUE_OUTPUT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxanalogueoutput-32x32.png";
                    break;

                case ElementFamilies.TWIN_ANALOGUE_OUTPUT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanalogueoutput-32x32.png";
                    break;

                case ElementFamilies.TWIN_DIGITAL_OUTPUT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwindigitaloutput-32x32.png";
                    break;

                case ElementFamilies.TWIN_ANALOGUE_OUTPUT_GROUP:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                    break;

                case ElementFamilies.TWIN_DIGITAL_OUTPUT_GROUP:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-32x32.png";
                    break;

                case ElementFamilies.HOUR_COUNTING:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxhourcounting-32x32.png";
                    break;

                case ElementFamilies.MODBUS_OUTPUT_VARIABLE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-32x32.png";
                    break;

                case ElementFamilies.DIGITAL_THERMOSTAT:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdigitalthermostat-32x32.png";
                    break;

                case ElementFamilies.TEMPERATURE_REGULATION_COMPATIBILITY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulationcompatibility-32x32.png";
                    break;

                case ElementFamilies.DPO:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxdpo-32x32.png";
                    break;

                case ElementFamilies.MZC:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxmzc-32x32.png";
                    break;

                case ElementFamilies.FAST_DISPLAY:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxfastdisplay-32x32.png";
                    break;

                case ElementFamilies.SYSTEM_FUNCTION:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxsystemfunction-32x32.png";
                    break;

                case ElementFamilies.INDICATOR:
                    img = "pack://application:,,,/UWP.UI;component/Resources/fxindicator-32x32.png";
                    break;

                case ElementFamilies.PROGRAM:
                    // Same conversion as the "_bn" variant, without the ".BW" suffix, so the
                    // colour custom icon is used at size 32.
                    var fnProgram = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnProgram>(element as IFunction);
                    img = ImageCache.ToImageUri("CustomIcons/" + fnProgram.Info.CustomIcon.Value, 32);
                    break;

                case ElementFamilies.SWITCH:
                    var fnSwitch = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnSwitch>(element as IFunction);
                    img = ImageCache.ToImageUri("CustomIcons/" + fnSwitch.CustomIcon.Content.Value, 32);
                    break;
            }

            // The null-coalescing fallback guarantees a non-null path for every family.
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
            string img = null;

            switch (elementFamilies)
            {
                case ElementFamilies.NONE:
                    img = "pack://application:,,,/UWP.UI;component/Resources/logo_calmeto.png";
                    break;

                case ElementFamilies.LOCATION_BUILDING:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_building-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_building.png";
                    break;

                case ElementFamilies.LOCATION_HOUSE:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_house-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_house.png";
                    break;

                case ElementFamilies.LOCATION_INDUSTRIAL_ESTABLISHEMT:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_building-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_building.png";
                    break;

                case ElementFamilies.LOCATION_FLOOR:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_floor-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_floor.png";
                    break;

                case ElementFamilies.LOCATION_FLAT:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_flat-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_flat.png";
                    break;

                case ElementFamilies.LOCATION_ROOMS:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_rooms-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_rooms.png";
                    break;

                case ElementFamilies.LOCATION_ROOM:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_room-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_room.png";
                    break;

                case ElementFamilies.LOCATION_GARAGE:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_garage-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_garage.png";
                    break;

                case ElementFamilies.LOCATION_WALLS:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_walls-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_walls.png";
                    break;

                case ElementFamilies.LOCATION_WALL:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_wall-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_wall.png";
                    break;

                case ElementFamilies.LOCATION_CABINET:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_cabinet-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_cabinet.png";
                    break;

                case ElementFamilies.LOCATION_BOX:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_box-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_box.png";
                    break;

                case ElementFamilies.LOCATION_LIVING_ROOM:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_livingroom-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_livingroom.png";
                    break;

                case ElementFamilies.LOCATION_BATHROOM:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom.png";
                    break;

                case ElementFamilies.LOCATION_SHOWERBATH:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom2-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_bathroom2.png";
                    break;

                case ElementFamilies.LOCATION_GARDEN:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_garden-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_garden.png";
                    break;

                case ElementFamilies.LOCATION_OFFICE:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_office-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_office.png";
                    break;

                case ElementFamilies.LOCATION_LEVEL:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_level-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_level.png";
                    break;

                case ElementFamilies.LOCATION_KITCHEN:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_kitchen-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_kitchen.png";
                    break;

                case ElementFamilies.LOCATION_LINE:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_line-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_line.png";
                    break;

                case ElementFamilies.LOCATION_STREET:
                    img = isBigIcon ? "pack://application:,,,/UWP.UI;component/Resources/loc_lane-80x80.png" : "pack://application:,,,/UWP.UI;component/Resources/loc_lane.png";
                    break;
            }

            return img ?? "pack://application:,,,/UWP.UI;component/Resources/other.png";
        }

        /// <summary>
        /// Gets the image file information.
        /// </summary>
        /// <param name="measureUnits">The measure units.</param>
        /// <returns></returns>
        internal static ImageFilePacks GetImageFileInfo(MeasureUnits measureUnits)
        {
            var imgResult = new ImageFilePacks();
            switch (measureUnits)
            {
                case MeasureUnits.None:
                case MeasureUnits.Steps:
                case MeasureUnits.Hours:
                case MeasureUnits.Day:
                case MeasureUnits.Second:
                case MeasureUnits.Minute:
                case MeasureUnits.Milliseconds:
                    // Assigning both keeps the pair explicit, although the deactivated getter
                    // would mirror the activated one anyway.
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_empty.png";
                    break;

                case MeasureUnits.Temperature:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_temperature.png";
                    break;

                case MeasureUnits.Fahrenheit:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_farenait.png";
                    break;

                case MeasureUnits.Ppm:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_ppm.png";
                    break;

                case MeasureUnits.MeterForSeconds:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_meterforseconds.png";
                    break;

                case MeasureUnits.RelativeHumidity:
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

                case MeasureUnits.Amperes:
                case MeasureUnits.Amperes10So:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_ampere.png";
                    break;

                case MeasureUnits.Volts:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_volt.png";
                    break;

                case MeasureUnits.EnergyWh:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_wh.png";
                    break;

                case MeasureUnits.EnergyWs1So:
                case MeasureUnits.Power:
                case MeasureUnits.KiloWatt:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_w.png";
                    break;

                case MeasureUnits.EnergyVAh:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_va.png";
                    break;

                case MeasureUnits.EnergyVARh:
                case MeasureUnits.EnergyVAr1So:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_var.png";
                    break;

                case MeasureUnits.PowerFactor:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_pf.png";
                    break;

                case MeasureUnits.Percentage:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_percentage.png";
                    break;

                case MeasureUnits.Milliampere:
                case MeasureUnits.Megaampere:
                case MeasureUnits.Ah:
                case MeasureUnits.MilliAh:
                case MeasureUnits.Variation:
                case MeasureUnits.Microsecond:
                // These units have no dedicated image and share the empty one with the default
                // case.
                case MeasureUnits.SecondsSo2:
                case MeasureUnits.Delta:
                case MeasureUnits.Wm2:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_empty.png";
                    break;

                case MeasureUnits.KVAh:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_kvah.png";
                    break;

                case MeasureUnits.KVA:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_kva.png";
                    break;

                case MeasureUnits.KiloJoule:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_kj.png";
                    break;

                case MeasureUnits.KiloCalorie:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_kcal.png";
                    break;

                case MeasureUnits.NM3:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_nm3.png";
                    break;

                case MeasureUnits.Kilogram:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_kg.png";
                    break;

                case MeasureUnits.MeterCube:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_metercube.png";
                    break;

                case MeasureUnits.DP22Hz:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_hz.png";
                    break;

                case MeasureUnits.Varh:
                case MeasureUnits.DP34VARH:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_varh.png";
                    break;

                case MeasureUnits.AzimutSolar:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_azimut.png";
                    break;

                case MeasureUnits.Mireds:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_mirek.png";
                    break;

                default:
                    imgResult.ImgActivated = imgResult.ImgDeactivated = "pack://application:,,,/UWP.UI;component/Resources/MeasureUnits/u_empty.png";
                    break;
            }
            return imgResult;
        }
        #endregion Internal Methods

        #region Nested Types
        /// <summary>
        /// Pair of pack URIs for a cell's active and inactive look. Only ImgActivated is required.
        /// An unset or empty deactivated image reads as the activated one.
        /// </summary>
        public class ImageFilePacks
        {
            #region Private Fields

            private string _imgActivated;
            private string _imgDeactivated;

            #endregion Private Fields

            #region Public Properties
            public string ImgActivated { get => _imgActivated; set => _imgActivated = value; }
            public string ImgDeactivated
            {
                // Null and empty both count as unset, so assigning "" to ImgDeactivated still
                // makes it return ImgActivated.
                get
                {
                    if (!string.IsNullOrEmpty(_imgDeactivated))
                    {
                        return _imgDeactivated;
                    }
                    else
                    {
                        // May itself return null if neither image was set. The option lookup
                        // prevents that by always filling ImgActivated.
                        return _imgActivated;
                    }
                }
                set => _imgDeactivated = value;
            }
            #endregion Public Properties
        }
        #endregion Nested Types
    }
}
