/*
 * Writes the parameter blocks of valued function items (auto-scene dimmers, scenery, dimmer option
 * sets, heating, luxmeter, percentage, setpoint, time span and multigate) as XML-style text into a
 * StringBuilder supplied by the caller. Each overload takes one function item type, so the C#
 * compiler picks the method from the static type of the argument. Every overload returns false and
 * writes nothing when that argument is null. Otherwise it writes an opening tag, one element per
 * property in a fixed order, and the matching closing tag, then returns true. Element text comes
 * from the serializer's GetAsXML, GetAsXMLTagOpen, GetAsXMLTagClose and SerializePropertyOption
 * helpers, and the three dimmer option overloads also flatten their custom curve points into one
 * delimited string.
 */
using System.Text;

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationSerializer : Serializer<InstallationTags>
    {
        #region Function Serialization

        /// <summary>
        /// Writes the auto-scene dimmer block: nine night values, nine day values, then eight
        /// timeouts, each on its own line via AppendLine.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemValuedAutosceneDimmer fAutoDimmer)
        {
            // The null check comes before any append, so a false return means the builder was not
            // touched by this call.
            if (fAutoDimmer == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.auto_scene_dimmer_parameters));

            // Night group: full level, scenes S1 to S5, off, then the two PIR states with pir_on
            // before pir_off.
            sb.AppendLine(GetAsXML(InstallationTags.night_100, fAutoDimmer.Night100));
            sb.AppendLine(GetAsXML(InstallationTags.night_s1, fAutoDimmer.NightS1));
            sb.AppendLine(GetAsXML(InstallationTags.night_s2, fAutoDimmer.NightS2));
            sb.AppendLine(GetAsXML(InstallationTags.night_s3, fAutoDimmer.NightS3));
            sb.AppendLine(GetAsXML(InstallationTags.night_s4, fAutoDimmer.NightS4));
            sb.AppendLine(GetAsXML(InstallationTags.night_s5, fAutoDimmer.NightS5));
            sb.AppendLine(GetAsXML(InstallationTags.night_off, fAutoDimmer.NightOff));
            sb.AppendLine(GetAsXML(InstallationTags.night_pir_on, fAutoDimmer.NightPirOn));
            sb.AppendLine(GetAsXML(InstallationTags.night_pir_off, fAutoDimmer.NightPirOff));

            // Day group uses the same tags as the night group, but here pir_off is written before
            // pir_on.
            sb.AppendLine(GetAsXML(InstallationTags.day_100, fAutoDimmer.Day100));
            sb.AppendLine(GetAsXML(InstallationTags.day_s1, fAutoDimmer.DayS1));
            sb.AppendLine(GetAsXML(InstallationTags.day_s2, fAutoDimmer.DayS2));
            sb.AppendLine(GetAsXML(InstallationTags.day_s3, fAutoDimmer.DayS3));
            sb.AppendLine(GetAsXML(InstallationTags.day_s4, fAutoDimmer.DayS4));
            sb.AppendLine(GetAsXML(InstallationTags.day_s5, fAutoDimmer.DayS5));
            sb.AppendLine(GetAsXML(InstallationTags.day_off, fAutoDimmer.DayOff));
            sb.AppendLine(GetAsXML(InstallationTags.day_pir_off, fAutoDimmer.DayPirOff));
            sb.AppendLine(GetAsXML(InstallationTags.day_pir_on, fAutoDimmer.DayPirOn));

            // Timeouts for scenes S1 to S5, then the 100 level, whose tag timeout_100 is filled
            // from the property TimeoutS100, then the PIR timeouts with off before on.
            sb.AppendLine(GetAsXML(InstallationTags.timeout_s1, fAutoDimmer.TimeoutS1));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_s2, fAutoDimmer.TimeoutS2));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_s3, fAutoDimmer.TimeoutS3));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_s4, fAutoDimmer.TimeoutS4));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_s5, fAutoDimmer.TimeoutS5));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_100, fAutoDimmer.TimeoutS100));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_pir_off, fAutoDimmer.TimeoutPirOff));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_pir_on, fAutoDimmer.TimeoutPirOn));

            // The closing tag is written only after every child element, which keeps the block
            // nested inside its wrapper.
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.auto_scene_dimmer_parameters));
            return true;
        }

        /// <summary>
        /// Same scheme for the PIR-lux variant of the auto-scene dimmer, which has its own wrapper
        /// tag. Compared with the plain variant it adds six leading switch and threshold elements,
        /// writes no day PIR values, adds timeout_off, and writes the PIR timeouts in on-then-off
        /// order.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemValuedAutosceneDimmerPirLux fAutoDimmer)
        {
            if (fAutoDimmer == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.auto_scene_dimmer_pir_lux_parameters));

            // Leading group: day/night threshold, the two enable switches and the two
            // presence-detection flags. The none tag holds the property named None.
            sb.AppendLine(GetAsXML(InstallationTags.day_night_threshold, fAutoDimmer.DayNightThreShold));
            sb.AppendLine(GetAsXML(InstallationTags.enable_disable, fAutoDimmer.EnableDisable));
            sb.AppendLine(GetAsXML(InstallationTags.enable_disable_scene, fAutoDimmer.EnableDisableScene));
            sb.AppendLine(GetAsXML(InstallationTags.enable_presence_detection_day, fAutoDimmer.PresenceDetectionDayEnable));
            sb.AppendLine(GetAsXML(InstallationTags.enable_presence_detection_night, fAutoDimmer.PresenceDetectionNightEnable));
            sb.AppendLine(GetAsXML(InstallationTags.none, fAutoDimmer.None));

            // The night group matches the plain auto-scene dimmer in tags and order.
            sb.AppendLine(GetAsXML(InstallationTags.night_100, fAutoDimmer.Night100));
            sb.AppendLine(GetAsXML(InstallationTags.night_s1, fAutoDimmer.NightS1));
            sb.AppendLine(GetAsXML(InstallationTags.night_s2, fAutoDimmer.NightS2));
            sb.AppendLine(GetAsXML(InstallationTags.night_s3, fAutoDimmer.NightS3));
            sb.AppendLine(GetAsXML(InstallationTags.night_s4, fAutoDimmer.NightS4));
            sb.AppendLine(GetAsXML(InstallationTags.night_s5, fAutoDimmer.NightS5));
            sb.AppendLine(GetAsXML(InstallationTags.night_off, fAutoDimmer.NightOff));
            sb.AppendLine(GetAsXML(InstallationTags.night_pir_on, fAutoDimmer.NightPirOn));
            sb.AppendLine(GetAsXML(InstallationTags.night_pir_off, fAutoDimmer.NightPirOff));

            // The day group stops at day_off, so day_pir_on and day_pir_off are not written for
            // this variant.
            sb.AppendLine(GetAsXML(InstallationTags.day_100, fAutoDimmer.Day100));
            sb.AppendLine(GetAsXML(InstallationTags.day_s1, fAutoDimmer.DayS1));
            sb.AppendLine(GetAsXML(InstallationTags.day_s2, fAutoDimmer.DayS2));
            sb.AppendLine(GetAsXML(InstallationTags.day_s3, fAutoDimmer.DayS3));
            sb.AppendLine(GetAsXML(InstallationTags.day_s4, fAutoDimmer.DayS4));
            sb.AppendLine(GetAsXML(InstallationTags.day_s5, fAutoDimmer.DayS5));
            sb.AppendLine(GetAsXML(InstallationTags.day_off, fAutoDimmer.DayOff));

            // timeout_off sits between the day group and the scene timeouts. It has no counterpart
            // in the plain auto-scene dimmer block.
            sb.AppendLine(GetAsXML(InstallationTags.timeout_off, fAutoDimmer.TimeoutOff));

            sb.AppendLine(GetAsXML(InstallationTags.timeout_s1, fAutoDimmer.TimeoutS1));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_s2, fAutoDimmer.TimeoutS2));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_s3, fAutoDimmer.TimeoutS3));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_s4, fAutoDimmer.TimeoutS4));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_s5, fAutoDimmer.TimeoutS5));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_100, fAutoDimmer.TimeoutS100));
            // Here the PIR timeouts are written on first, then off, which is the reverse of the
            // plain variant.
            sb.AppendLine(GetAsXML(InstallationTags.timeout_pir_on, fAutoDimmer.TimeoutPirOn));
            sb.AppendLine(GetAsXML(InstallationTags.timeout_pir_off, fAutoDimmer.TimeoutPirOff));

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.auto_scene_dimmer_pir_lux_parameters));
            return true;
        }

        /// <summary>
        /// Dimmer scenery block with six properties. Each is handed, together with the builder and
        /// its tag, to SerializePropertyOption rather than formatted here with GetAsXML. Null input
        /// returns false with nothing written.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemValuedDimmerScenery fDimmerScenery)
        {
            if (fDimmerScenery == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.dimmer_scenery_parameters));
            SerializePropertyOption(sb, InstallationTags.soft_start_enabled, fDimmerScenery.IsSoftStartEnabled);
            SerializePropertyOption(sb, InstallationTags.soft_stop_enabled, fDimmerScenery.IsSoftStopEnabled);
            SerializePropertyOption(sb, InstallationTags.soft_start, fDimmerScenery.SoftStart);
            SerializePropertyOption(sb, InstallationTags.soft_stop, fDimmerScenery.SoftStop);
            SerializePropertyOption(sb, InstallationTags.percentage, fDimmerScenery.Percentage);
            // LuxCalibrated is written under the cal_table_measured tag. The tag and property
            // names differ, so a search on one will not find the other.
            SerializePropertyOption(sb, InstallationTags.cal_table_measured, fDimmerScenery.LuxCalibrated);


            sb.AppendLine(GetAsXMLTagClose(InstallationTags.dimmer_scenery_parameters));
            return true;
        }

        /// <summary>
        /// The constant scenery block holds a single element: the item's Value under the lux_value
        /// tag. Null input returns false.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemValuedConstantScenery fConstantScenery)
        {
            if (fConstantScenery == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.constant_scenery_parameters));
            SerializePropertyOption(sb, InstallationTags.lux_value, fConstantScenery.Value);
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.constant_scenery_parameters));
            return true;
        }

        /// <summary>
        /// Dimmer timeout block with three elements. Null input returns false before anything is
        /// appended.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemValuedDimmerTimeout fDimmerTimeout)
        {
            if (fDimmerTimeout == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.dimmer_timeout_parameters));
            // The delay is written from DelayTimeOut.CurrentValue, the held value rather than the
            // DelayTimeOut object itself, while ExpiredSet and StartedSet are passed directly.
            sb.AppendLine(GetAsXML(InstallationTags.delay_timeout, fDimmerTimeout.DelayTimeOut.CurrentValue));
            sb.AppendLine(GetAsXML(InstallationTags.expired_set, fDimmerTimeout.ExpiredSet));
            // StartedSet goes under the start_scenary tag.
            sb.AppendLine(GetAsXML(InstallationTags.start_scenary, fDimmerTimeout.StartedSet));

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.dimmer_timeout_parameters));
            return true;
        }
        /// <summary>
        /// Standard dimmer options block. Scalar options go through SerializePropertyOption, the
        /// angle type and dimming curve are written as their ToString() text, and the custom curve
        /// points are flattened into one string element just before the closing tag. Null input
        /// returns false.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemDimmerOptions fDimmerOpt)
        {
            if (fDimmerOpt == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.dimmer_options_parameters));
            SerializePropertyOption(sb, InstallationTags.constantlight_max_lux, fDimmerOpt.ConstantLightMaxLux);
            SerializePropertyOption(sb, InstallationTags.is_constant_ligth, fDimmerOpt.IsFunctionDimmerConstantLight);
            SerializePropertyOption(sb, InstallationTags.disable_hwprotection, fDimmerOpt.DisableHWProtection);
            SerializePropertyOption(sb, InstallationTags.ramp_speed, fDimmerOpt.RampTime);
            SerializePropertyOption(sb, InstallationTags.dim_permits_save_scene, fDimmerOpt.DimPermitsSaveScene);
            SerializePropertyOption(sb, InstallationTags.dim_permits_change_scene, fDimmerOpt.DimPermitsChangeScene);
            SerializePropertyOption(sb, InstallationTags.load_rlc, fDimmerOpt.LoadTypeRLC);
            SerializePropertyOption(sb, InstallationTags.load_led_1, fDimmerOpt.LoadTypeLED1);
            SerializePropertyOption(sb, InstallationTags.load_led_2, fDimmerOpt.LoadTypeLED2);
            SerializePropertyOption(sb, InstallationTags.load_led_3, fDimmerOpt.LoadTypeLED3);
            SerializePropertyOption(sb, InstallationTags.load_led_4, fDimmerOpt.LoadTypeLED4);
            SerializePropertyOption(sb, InstallationTags.load_led_5, fDimmerOpt.LoadTypeLED5);
            SerializePropertyOption(sb, InstallationTags.load_type_advanced, fDimmerOpt.LoadTypeAdvanced);
            // log_enabled is written by this overload only; the DALI and constant-light option
            // blocks have no such element.
            SerializePropertyOption(sb, InstallationTags.log_enabled, fDimmerOpt.IsLogEnabled);
            SerializePropertyOption(sb, InstallationTags.fail_state_always_on, fDimmerOpt.Dim_Fail_StateAlwaysOn);
            SerializePropertyOption(sb, InstallationTags.fail_state_always_off, fDimmerOpt.Dim_Fail_StateAlwaysOff);
            SerializePropertyOption(sb, InstallationTags.fail_state_memory, fDimmerOpt.Dim_Fail_StateWithMemory);
            SerializePropertyOption(sb, InstallationTags.relative_max, fDimmerOpt.RelativeMax);
            SerializePropertyOption(sb, InstallationTags.relative_min, fDimmerOpt.RelativeMin);
            SerializePropertyOption(sb, InstallationTags.power_on_level, fDimmerOpt.PowerOnLevel);
            SerializePropertyOption(sb, InstallationTags.fail_dali_level, fDimmerOpt.FailDaliLevel);
            SerializePropertyOption(sb, InstallationTags.start_on_level, fDimmerOpt.StartOnLevel);
            SerializePropertyOption(sb, InstallationTags.start_from_percentage, fDimmerOpt.StartFromPercentage);
            SerializePropertyOption(sb, InstallationTags.constant_light_down_regulation_time, fDimmerOpt.ConstantLightDownRegulationTime);
            // SelectedAngleType and SelectedDimmingCurve are turned into text with ToString() and
            // passed with false as the third argument, the same call form used for the custom
            // points string below.
            sb.AppendLine(GetAsXML(InstallationTags.selected_angle_type, fDimmerOpt.SelectedAngleType.ToString(), false));
            sb.AppendLine(GetAsXML(InstallationTags.selected_dimming_curve, fDimmerOpt.SelectedDimmingCurve.ToString(), false));
            // Builds Index:PointValue pairs separated by '|', in the enumeration order of
            // ObsCustomPoints. The bar is left off only after a point whose Index is 90, not after
            // whichever point comes last. Example: points (0,10), (45,50), (90,100) give
            // "0:10|45:50|90:100", while (0,10), (45,50) alone give "0:10|45:50|" with a trailing
            // bar. An empty collection leaves the string empty.
            string strPoints = string.Empty;
            foreach (var custom in fDimmerOpt.ObsCustomPoints)
            {
                // The test is on the Index value, not on the position of the point in the loop.
                if (custom.Index == 90)
                {
                    strPoints = strPoints + custom.Index + ":" + custom.PointValue;
                }
                else
                {
                    strPoints = strPoints + custom.Index + ":" + custom.PointValue + "|";

                }
            }
            // String.ToString with a format provider returns the same string, so the element text
            // is exactly the concatenation built above. The numbers were already turned into text
            // during that concatenation.
            sb.AppendLine(GetAsXML(InstallationTags.custom_points, (strPoints.ToString(System.Globalization.CultureInfo.InvariantCulture)), false));

            // The closing tag follows the custom points, so the points element stays inside the
            // options block.
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.dimmer_options_parameters));
            return true;
        }
        /// <summary>
        /// DALI variant of the dimmer options, under its own wrapper tag. It keeps most standard
        /// option elements but writes no log_enabled. It adds the faulty-DALI output level, the
        /// type-8 curve value, the adjustment time, and soft start and soft stop values per scene
        /// S1 to S5, which follow the angle type and dimming curve.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemDimmerDaliFxOptions fDimmerOpt)
        {
            // Null input returns false before the DALI wrapper tag is opened.
            if (fDimmerOpt == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.dimmer_options_dali_parameters));
            SerializePropertyOption(sb, InstallationTags.constantlight_max_lux, fDimmerOpt.ConstantLightMaxLux);
            SerializePropertyOption(sb, InstallationTags.is_constant_ligth, fDimmerOpt.IsFunctionDimmerConstantLight);
            SerializePropertyOption(sb, InstallationTags.disable_hwprotection, fDimmerOpt.DisableHWProtection);
            SerializePropertyOption(sb, InstallationTags.ramp_speed, fDimmerOpt.RampTime);
            SerializePropertyOption(sb, InstallationTags.dim_permits_save_scene, fDimmerOpt.DimPermitsSaveScene);
            SerializePropertyOption(sb, InstallationTags.dim_permits_change_scene, fDimmerOpt.DimPermitsChangeScene);
            SerializePropertyOption(sb, InstallationTags.load_rlc, fDimmerOpt.LoadTypeRLC);
            SerializePropertyOption(sb, InstallationTags.load_led_1, fDimmerOpt.LoadTypeLED1);
            SerializePropertyOption(sb, InstallationTags.load_led_2, fDimmerOpt.LoadTypeLED2);
            SerializePropertyOption(sb, InstallationTags.load_led_3, fDimmerOpt.LoadTypeLED3);
            SerializePropertyOption(sb, InstallationTags.load_led_4, fDimmerOpt.LoadTypeLED4);
            SerializePropertyOption(sb, InstallationTags.load_led_5, fDimmerOpt.LoadTypeLED5);
            SerializePropertyOption(sb, InstallationTags.load_type_advanced, fDimmerOpt.LoadTypeAdvanced);
            SerializePropertyOption(sb, InstallationTags.fail_state_always_on, fDimmerOpt.Dim_Fail_StateAlwaysOn);
            SerializePropertyOption(sb, InstallationTags.fail_state_always_off, fDimmerOpt.Dim_Fail_StateAlwaysOff);
            SerializePropertyOption(sb, InstallationTags.fail_state_memory, fDimmerOpt.Dim_Fail_StateWithMemory);
            SerializePropertyOption(sb, InstallationTags.relative_max, fDimmerOpt.RelativeMax);
            SerializePropertyOption(sb, InstallationTags.relative_min, fDimmerOpt.RelativeMin);
            SerializePropertyOption(sb, InstallationTags.power_on_level, fDimmerOpt.PowerOnLevel);
            SerializePropertyOption(sb, InstallationTags.fail_dali_level, fDimmerOpt.FailDaliLevel);
            // Written between fail_dali_level and start_on_level; neither of the other option
            // blocks has this element.
            SerializePropertyOption(sb, InstallationTags.output_level_if_dali_faulty, fDimmerOpt.OutputLevelIfDaliFaulty);
            SerializePropertyOption(sb, InstallationTags.start_on_level, fDimmerOpt.StartOnLevel);
            SerializePropertyOption(sb, InstallationTags.start_from_percentage, fDimmerOpt.StartFromPercentage);
            // DALI-only elements: the type-8 curve value and the adjustment time, placed before
            // the down-regulation time that the standard block also writes.
            SerializePropertyOption(sb, InstallationTags.curve_dali_type8_value, fDimmerOpt.CurveDaliType8Value);
            SerializePropertyOption(sb, InstallationTags.adjustment_time, fDimmerOpt.DaliAdjustmentTime);
            SerializePropertyOption(sb, InstallationTags.constant_light_down_regulation_time, fDimmerOpt.ConstantLightDownRegulationTime);
            sb.AppendLine(GetAsXML(InstallationTags.selected_angle_type, fDimmerOpt.SelectedAngleType.ToString(), false));
            sb.AppendLine(GetAsXML(InstallationTags.selected_dimming_curve, fDimmerOpt.SelectedDimmingCurve.ToString(), false));

            // Soft start values for scenes S1 to S5, then soft stop values in the same scene
            // order. The scenery block above writes a single soft start and a single soft stop
            // instead.
            SerializePropertyOption(sb, InstallationTags.soft_start_s1, fDimmerOpt.SoftStartS1);
            SerializePropertyOption(sb, InstallationTags.soft_start_s2, fDimmerOpt.SoftStartS2);
            SerializePropertyOption(sb, InstallationTags.soft_start_s3, fDimmerOpt.SoftStartS3);
            SerializePropertyOption(sb, InstallationTags.soft_start_s4, fDimmerOpt.SoftStartS4);
            SerializePropertyOption(sb, InstallationTags.soft_start_s5, fDimmerOpt.SoftStartS5);

            SerializePropertyOption(sb, InstallationTags.soft_stop_s1, fDimmerOpt.SoftStopS1);
            SerializePropertyOption(sb, InstallationTags.soft_stop_s2, fDimmerOpt.SoftStopS2);
            SerializePropertyOption(sb, InstallationTags.soft_stop_s3, fDimmerOpt.SoftStopS3);
            SerializePropertyOption(sb, InstallationTags.soft_stop_s4, fDimmerOpt.SoftStopS4);
            SerializePropertyOption(sb, InstallationTags.soft_stop_s5, fDimmerOpt.SoftStopS5);
            // Custom points use the same format and Index 90 rule as the standard options block:
            // "Index:PointValue" pairs joined by '|', with no bar after the Index 90 pair.
            string strPoints = string.Empty;
            foreach (var custom in fDimmerOpt.ObsCustomPoints)
            {
                if (custom.Index == 90)
                {
                    strPoints = strPoints + custom.Index + ":" + custom.PointValue;
                }
                else
                {
                    strPoints = strPoints + custom.Index + ":" + custom.PointValue + "|";

                }
            }
            // The custom points element is the last child before the DALI block's closing tag.
            sb.AppendLine(GetAsXML(InstallationTags.custom_points, (strPoints.ToString(System.Globalization.CultureInfo.InvariantCulture)), false));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.dimmer_options_dali_parameters));
            return true;
        }
        /// <summary>
        /// Constant-light variant of the dimmer options, under its own wrapper tag. It writes the
        /// shared hardware, ramp, permit, load type, fail state, relative level, power-on and DALI
        /// fail level elements. It writes no constant-light maximum lux, constant-light flag, log
        /// flag, start level, start percentage or down-regulation time.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemDimmerConstantLightOptions fDimmerOpt)
        {
            // Null input returns false before the constant-light wrapper tag is opened.
            if (fDimmerOpt == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.dimmer_constant_light_options_parameters));
            SerializePropertyOption(sb, InstallationTags.disable_hwprotection, fDimmerOpt.DisableHWProtection);
            SerializePropertyOption(sb, InstallationTags.ramp_speed, fDimmerOpt.RampTime);
            SerializePropertyOption(sb, InstallationTags.dim_permits_save_scene, fDimmerOpt.DimPermitsSaveScene);
            SerializePropertyOption(sb, InstallationTags.dim_permits_change_scene, fDimmerOpt.DimPermitsChangeScene);
            SerializePropertyOption(sb, InstallationTags.load_rlc, fDimmerOpt.LoadTypeRLC);
            SerializePropertyOption(sb, InstallationTags.load_led_1, fDimmerOpt.LoadTypeLED1);
            SerializePropertyOption(sb, InstallationTags.load_led_2, fDimmerOpt.LoadTypeLED2);
            SerializePropertyOption(sb, InstallationTags.load_led_3, fDimmerOpt.LoadTypeLED3);
            SerializePropertyOption(sb, InstallationTags.load_led_4, fDimmerOpt.LoadTypeLED4);
            SerializePropertyOption(sb, InstallationTags.load_led_5, fDimmerOpt.LoadTypeLED5);
            SerializePropertyOption(sb, InstallationTags.load_type_advanced, fDimmerOpt.LoadTypeAdvanced);
            SerializePropertyOption(sb, InstallationTags.fail_state_always_on, fDimmerOpt.Dim_Fail_StateAlwaysOn);
            SerializePropertyOption(sb, InstallationTags.fail_state_always_off, fDimmerOpt.Dim_Fail_StateAlwaysOff);
            SerializePropertyOption(sb, InstallationTags.fail_state_memory, fDimmerOpt.Dim_Fail_StateWithMemory);
            SerializePropertyOption(sb, InstallationTags.relative_max, fDimmerOpt.RelativeMax);
            SerializePropertyOption(sb, InstallationTags.relative_min, fDimmerOpt.RelativeMin);
            SerializePropertyOption(sb, InstallationTags.power_on_level, fDimmerOpt.PowerOnLevel);
            SerializePropertyOption(sb, InstallationTags.fail_dali_level, fDimmerOpt.FailDaliLevel);
            // Angle type and curve are written as ToString() text, followed by the custom points
            // built with the same '|' and Index 90 rule as the other option blocks.
            sb.AppendLine(GetAsXML(InstallationTags.selected_angle_type, fDimmerOpt.SelectedAngleType.ToString(), false));
            sb.AppendLine(GetAsXML(InstallationTags.selected_dimming_curve, fDimmerOpt.SelectedDimmingCurve.ToString(), false));
            string strPoints = string.Empty;
            foreach (var custom in fDimmerOpt.ObsCustomPoints)
            {
                if (custom.Index == 90)
                {
                    strPoints = strPoints + custom.Index + ":" + custom.PointValue;
                }
                else
                {
                    strPoints = strPoints + custom.Index + ":" + custom.PointValue + "|";

                }
            }
            sb.AppendLine(GetAsXML(InstallationTags.custom_points, (strPoints.ToString(System.Globalization.CultureInfo.InvariantCulture)), false));

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.dimmer_constant_light_options_parameters));
            return true;
        }

        /// <summary>
        /// Heating options block: two flags are written directly and three values are formatted
        /// with the invariant culture, so the text does not follow the machine's culture settings.
        /// A fractional value such as 5.5 comes out as "5.5", not "5,5" as it would under a culture
        /// with a decimal comma. Null input returns false.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemValuedHeatingOption fHeatOpt)
        {
            if (fHeatOpt == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.value_heating_options_parameters));
            // Flags use the two-argument GetAsXML call, while the pre-formatted strings below use
            // the form with false.
            sb.AppendLine(GetAsXML(InstallationTags.is_antifreeze_enabled, fHeatOpt.IsAntifreezeEnabled));
            sb.AppendLine(GetAsXML(InstallationTags.antifreeze_temperature, fHeatOpt.AntifreezeTemperature.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.is_safe_mode_enabled, fHeatOpt.IsSafeModeEnabled));
            sb.AppendLine(GetAsXML(InstallationTags.safe_on_time, fHeatOpt.SafeOnTime.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.safe_off_time, fHeatOpt.SafeOffTime.ToString(System.Globalization.CultureInfo.InvariantCulture), false));

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.value_heating_options_parameters));
            return true;
        }
        /// <summary>
        /// Luxmeter block: every element is read from the CurrentValue of its property, so the held
        /// values are written, not the property objects. Null input returns false.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemValuedLuxmeter fLuxmeter)
        {
            if (fLuxmeter == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.luxmeter_parameters));
            // Tags and properties are paired as written here: setpoint_night takes Hysteresys and
            // cloud_filter takes OnDelay. Renaming either side must keep this pairing if the
            // output is to stay the same.
            sb.AppendLine(GetAsXML(InstallationTags.setpoint_day, fLuxmeter.SetPointDay.CurrentValue));
            sb.AppendLine(GetAsXML(InstallationTags.setpoint_night, fLuxmeter.Hysteresys.CurrentValue));
            sb.AppendLine(GetAsXML(InstallationTags.cloud_filter, fLuxmeter.OnDelay.CurrentValue));
            // The two condition tags are filled from IsLightOffWithDayCondition and
            // IsLightOnWithNightCondition, in that order.
            sb.AppendLine(GetAsXML(InstallationTags.light_off_whith_day_condition, fLuxmeter.IsLightOffWithDayCondition.CurrentValue));
            sb.AppendLine(GetAsXML(InstallationTags.light_off_whith_night_condition, fLuxmeter.IsLightOnWithNightCondition.CurrentValue));
            sb.AppendLine(GetAsXML(InstallationTags.switch_on_signal_enable, fLuxmeter.IsSwitchOnSignalsEnabled.CurrentValue));

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.luxmeter_parameters));
            return true;
        }
        /// <summary>
        /// Percentage block for scenes S1 to S5 and the 100 level. Null input returns false.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemValuedPercentage fPercent)
        {
            if (fPercent == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.percentage_parameters));
            // These six elements use Append, not AppendLine. Unless GetAsXML ends its text with a
            // line break, they run together on one line, and the closing tag written next follows
            // them on that same line.
            sb.Append(GetAsXML(InstallationTags.s1, fPercent.AutosceneS1));
            sb.Append(GetAsXML(InstallationTags.s2, fPercent.AutosceneS2));
            sb.Append(GetAsXML(InstallationTags.s3, fPercent.AutosceneS3));
            sb.Append(GetAsXML(InstallationTags.s4, fPercent.AutosceneS4));
            sb.Append(GetAsXML(InstallationTags.s5, fPercent.AutosceneS5));
            sb.Append(GetAsXML(InstallationTags.s100, fPercent.Autoscene100));
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.percentage_parameters));
            return true;
        }
        /// <summary>
        /// Setpoint block with three values, T1 to T3. Each is formatted with the invariant culture
        /// before being passed with false, so the written text does not vary with the machine's
        /// culture. Null input returns false.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemValuedSetpoint fSetPoint)
        {
            if (fSetPoint == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.valued_setpoint_option_parameters));
            sb.AppendLine(GetAsXML(InstallationTags.t1, fSetPoint.T1.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.t2, fSetPoint.T2.ToString(System.Globalization.CultureInfo.InvariantCulture), false));
            sb.AppendLine(GetAsXML(InstallationTags.t3, fSetPoint.T3.ToString(System.Globalization.CultureInfo.InvariantCulture), false));

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.valued_setpoint_option_parameters));
            return true;
        }
        /// <summary>
        /// Time span block with one element: DelayTimeSpan is handed to SerializePropertyOption
        /// under delay_time_span. Null input returns false.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemValuedTimeSpan fTimeSpan)
        {
            if (fTimeSpan == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.time_span_parameters));
            SerializePropertyOption(sb, InstallationTags.delay_time_span, fTimeSpan.DelayTimeSpan);

            sb.AppendLine(GetAsXMLTagClose(InstallationTags.time_span_parameters));
            return true;
        }
        /// <summary>
        /// Multigate block: one element per gate option, in the order and, or, not, nand, xor, nor,
        /// each handed to SerializePropertyOption. Null input returns false.
        /// </summary>
        private bool SubSerializeFunctionItem_Valued(StringBuilder sb, Core.Functions.FunctionItemValuedMultigateOption fMultiGate)
        {
            if (fMultiGate == null)
                return false;

            sb.AppendLine(GetAsXMLTagOpen(InstallationTags.multigate_parameters));
            SerializePropertyOption(sb, InstallationTags.and, fMultiGate.And);
            SerializePropertyOption(sb, InstallationTags.or, fMultiGate.Or);
            SerializePropertyOption(sb, InstallationTags.not, fMultiGate.Not);
            SerializePropertyOption(sb, InstallationTags.nand, fMultiGate.Nand);
            SerializePropertyOption(sb, InstallationTags.xor, fMultiGate.Xor);
            SerializePropertyOption(sb, InstallationTags.nor, fMultiGate.Nor);

            // The closing tag follows all six gate elements, so the gate options stay nested
            // inside the multigate block.
            sb.AppendLine(GetAsXMLTagClose(InstallationTags.multigate_parameters));
            return true;
        }


        #endregion
    }
}
