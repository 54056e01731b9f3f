/*
 * Reads option blocks of an XML document into option objects for wired, wireless and DALI
 * type-eight dimmers, relays, motors, SMS modules and SMS signals. Each method receives a
 * navigator on one block and the option object to fill. It returns at once unless the block's name
 * maps to the expected tag. Otherwise it visits the block's child elements, maps each child name
 * to an InstallationTags value and, where it has a case for that tag, converts the child's text
 * into the matching property. Tags a method has no case for are traced by name and skipped. Each
 * method wraps its walk in a single try, so a conversion failure is logged and ends that block
 * while values already assigned remain; the SMS readers pass contact and command children on to
 * helper methods of the same class.
 */
#region using
using System;
using System.Xml.XPath;
using System.Globalization;
using FENTATIA.Model.Options;
using FENTATIA.Model.Extensions;
#endregion

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationDeserializer : Deserializer<InstallationTags>
    {

        /// <summary>
        /// Fills a wired dimmer option from its parameter block. Each child element is matched by
        /// tag, and its text is converted to bool, int or enum, or split into curve points. The
        /// wireless reader below repeats the same mapping with one tag fewer and one more.
        /// Properties for tags the block omits keep their current values, and a tag that appears
        /// twice leaves the later value.
        /// </summary>
        private void SubResumeOption_DimmerModule(XPathNavigator dimmerNav, OptionDimmerModule dimmerOpt)
        {

            // Guards against being handed the wrong block: if the element's name does not map to
            // the dimmer parameter tag, nothing is read and nothing is logged, so a node of
            // another kind is ignored quietly.
            if (GetInstallationTag(dimmerNav.Name, "") != InstallationTags.option_dimmermodule_parameters)
                return;

            XPathNodeIterator nodeIt = null;
            // A navigator that is not on a node leaves dimmerOpt untouched.
            if (dimmerNav.IsNode)
            {

                // Passing the block's own node type selects only children of that type. For an
                // element block these are the child elements, so whitespace, text and comment
                // nodes between parameters are never visited.
                nodeIt = dimmerNav.SelectChildren(dimmerNav.NodeType);
                // The try surrounds the whole loop rather than each child, so the first conversion
                // that throws ends reading of this block. Earlier children keep their assigned
                // values and later ones are not applied.
                try
                {
                    while (nodeIt.MoveNext())
                    {
                        // Current may be the same navigator object that MoveNext repositions, so a
                        // clone gives each step a copy whose position does not shift while the
                        // child is processed.
                        XPathNavigator nav = nodeIt.Current.Clone();
                        // The child's name is mapped to an InstallationTags value; every reader in
                        // this class passes an empty second argument to this lookup.
                        var tag = GetInstallationTag(nav.Name, "");

                        // HasChildren is true only when the element holds text or nested nodes.
                        // Both <x/> and <x></x> are therefore skipped, and the property keeps its
                        // previous value instead of failing on empty text.
                        if (nav.HasChildren)
                        {
                            switch (tag)
                            {
                                case InstallationTags.dim_permits_change_scene:
                                    // Convert.ToBoolean accepts only "True" or "False" in any
                                    // letter case, with surrounding white space allowed. Text such
                                    // as "1" or "yes" throws FormatException, which the catch
                                    // below turns into a logged message that stops the block.
                                    dimmerOpt.DimPermitsChangeScene = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.dim_permits_save_scene:
                                    dimmerOpt.DimPermitsSaveScene = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.dim_scene_default_value_s1:
                                    // ValueAsInt parses the element's text as an XML integer: "40"
                                    // gives 40, while "40.5" or a number beyond the Int32 range
                                    // throws and ends the block through the catch.
                                    dimmerOpt.DimSceneDefaultValueS1 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_scene_default_value_s2:
                                    dimmerOpt.DimSceneDefaultValueS2 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_scene_default_value_s3:
                                    dimmerOpt.DimSceneDefaultValueS3 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_scene_default_value_s4:
                                    dimmerOpt.DimSceneDefaultValueS4 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_scene_default_value_s5:
                                    dimmerOpt.DimSceneDefaultValueS5 = nav.ValueAsInt;
                                    break;

                                // The five start speeds, like the five stop speeds and scene
                                // defaults above, map one tag to one property per scene index. No
                                // range check is made here, so any Int32 the text holds is stored.
                                case InstallationTags.dim_start_speed_s1:
                                    dimmerOpt.DimStartSpeedS1 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_start_speed_s2:
                                    dimmerOpt.DimStartSpeedS2 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_start_speed_s3:
                                    dimmerOpt.DimStartSpeedS3 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_start_speed_s4:
                                    dimmerOpt.DimStartSpeedS4 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_start_speed_s5:
                                    dimmerOpt.DimStartSpeedS5 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_stop_speed_s1:
                                    dimmerOpt.DimStopSpeedS1 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_stop_speed_s2:
                                    dimmerOpt.DimStopSpeedS2 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_stop_speed_s3:
                                    dimmerOpt.DimStopSpeedS3 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_stop_speed_s4:
                                    dimmerOpt.DimStopSpeedS4 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_stop_speed_s5:
                                    dimmerOpt.DimStopSpeedS5 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.ramp_speed:
                                    dimmerOpt.RampSpeed = nav.ValueAsInt;
                                    break;

                                case InstallationTags.soft_start:
                                    dimmerOpt.SoftStart = nav.ValueAsInt;
                                    break;

                                case InstallationTags.soft_stop:
                                    dimmerOpt.SoftStop = nav.ValueAsInt;
                                    break;

                                case InstallationTags.is_percentage:
                                    dimmerOpt.IsPercentage = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.disable_hwprotection:
                                    dimmerOpt.DisableHWProtection = Convert.ToBoolean(nav.Value);
                                    break;

                                // Each load-type flag is set on its own; this method does not
                                // clear the other load-type flags when one is read.
                                case InstallationTags.load_rlc:
                                    dimmerOpt.LoadTypeRLC = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.load_led_1:
                                    dimmerOpt.LoadTypeLED1 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.load_led_2:
                                    dimmerOpt.LoadTypeLED2 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.load_led_3:
                                    dimmerOpt.LoadTypeLED3 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.load_led_4:
                                    dimmerOpt.LoadTypeLED4 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.load_led_5:
                                    dimmerOpt.LoadTypeLED5 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.load_type_advanced:
                                    dimmerOpt.LoadTypeAdvanced = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.selected_dimming_curve:
                                    // Enum.TryParse is case-sensitive and accepts either a member
                                    // name or numeric text, and numeric text parses even when no
                                    // member has that value. When parsing fails, the current
                                    // SelectedDimmingCurve is written back, so a bad curve name
                                    // leaves the previous choice in place rather than throwing.
                                    if (!Enum.TryParse(nav.Value, out Common.CustomPoints.DimmingCurve curve))
                                        curve = dimmerOpt.SelectedDimmingCurve;
                                    dimmerOpt.SelectedDimmingCurve = curve;
                                    break;

                                case InstallationTags.selected_angle_type:
                                    // Unlike the curve, a failed angle parse does not keep the
                                    // previous value: the angle type falls back to Auto.
                                    if (!Enum.TryParse(nav.Value, out Common.CustomPoints.AngleType angle))
                                        angle = Common.CustomPoints.AngleType.Auto;
                                    dimmerOpt.SelectedAngleType = angle;
                                    break;

                                case InstallationTags.custom_points:
                                    // Custom points arrive as one string of pairs separated by
                                    // bars. With text "10:20|30:40|" the split yields "10:20" and
                                    // "30:40", and RemoveEmptyEntries drops the trailing empty
                                    // entry. ToString with a culture on a string returns the same
                                    // string and does not affect the number parsing below.
                                    var cust1 = nav.Value.ToString(CultureInfo.InvariantCulture).Split(new string[] { "|", }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (var cust2 in cust1)
                                    {
                                        // Each pair is split on the colon: "10:20" becomes "10"
                                        // and "20", and UpdateCustomCurve is then called with 10
                                        // and 20.
                                        var points = cust2.ToString(CultureInfo.InvariantCulture).Split(new string[] { ":", }, StringSplitOptions.RemoveEmptyEntries);
                                        // Entries that do not split into exactly two parts, such
                                        // as "5" or "1:2:3", are skipped silently. A two-part
                                        // entry with non-numeric text such as "a:2" makes
                                        // Convert.ToInt32 throw and ends the block.
                                        if (points.Length == 2)
                                            dimmerOpt.UpdateCustomCurve(Convert.ToInt32(points[0]), Convert.ToInt32(points[1]));
                                    }
                                    break;

                                // The three fail-state flags are read as separate booleans; this
                                // method sets whichever appear and does not clear the others.
                                case InstallationTags.fail_state_always_on:
                                    dimmerOpt.Dim_Fail_StateAlwaysOn = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.fail_state_always_off:
                                    dimmerOpt.Dim_Fail_StateAlwaysOff = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.fail_state_memory:
                                    dimmerOpt.Dim_Fail_StateWithMemory = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.control_type2:
                                    dimmerOpt.ControlType2 = Convert.ToBoolean(nav.Value);
                                    break;

                                // RelativeMin and RelativeMax are stored as given; nothing here
                                // checks that the minimum is below the maximum.
                                case InstallationTags.relative_min:
                                    dimmerOpt.RelativeMin = nav.ValueAsInt;
                                    break;

                                case InstallationTags.relative_max:
                                    dimmerOpt.RelativeMax = nav.ValueAsInt;
                                    break;

                                case InstallationTags.power_on_level:
                                    dimmerOpt.PowerOnLevel = nav.ValueAsInt;
                                    break;

                                case InstallationTags.fail_dali_level:
                                    dimmerOpt.FailDaliLevel = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dali_ballast_id:
                                    dimmerOpt.BallastId = nav.ValueAsInt;
                                    break;

                                // Tags with no case here, including tags that other module readers
                                // handle, are only traced by name. The element is skipped and
                                // reading goes on with the next sibling.
                                default:
                                    _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                    break;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Only the message is logged and the exception is not rethrown, so the caller
                    // gets no signal that the block was read only in part.
                    _logger.Error(exc.Message);
                }
            }
        }

        /// <summary>
        /// Fills a DALI type-eight dimmer option. Most values are narrowed to byte, the Tc values
        /// and the ballast index stay int, and the sixteen group memberships are booleans. The
        /// child walk, skip rule and error handling match the wired dimmer reader above.
        /// </summary>
        private void SubResumeOption_DimmerDaliTypeEight(XPathNavigator dimmerNav, OptionDimmerDaliTypeEightModule opt)
        {

            // The expected block tag differs from those of the other dimmer readers, so a wired or
            // wireless dimmer block passed here is ignored.
            if (GetInstallationTag(dimmerNav.Name, "") != InstallationTags.option_dimmer_dali_type_eight_module)
                return;

            XPathNodeIterator nodeIt = null;
            if (dimmerNav.IsNode)
            {

                nodeIt = dimmerNav.SelectChildren(dimmerNav.NodeType);
                try
                {
                    while (nodeIt.MoveNext())
                    {
                        XPathNavigator nav = nodeIt.Current.Clone();
                        var tag = GetInstallationTag(nav.Name, "");

                        // Childless elements are skipped here too, so an empty group element
                        // leaves that group flag as it was.
                        if (nav.HasChildren)
                        {
                            switch (tag)
                            {
                                case InstallationTags.signal_configured_status:
                                    // ValueAsInt yields an Int32 that is narrowed to byte. In C#'s
                                    // default unchecked context only the low eight bits survive,
                                    // with no exception: 200 stays 200, 300 is stored as 44 and -1
                                    // as 255.
                                    opt.SignalConfiguredStatus = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.discovery_item_status:
                                    opt.DiscoveryItemStatus = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.rdn_0:
                                    opt.Rdn0 = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.rdn_1:
                                    opt.Rdn1 = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.rdn_2:
                                    opt.Rdn2 = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.new_sa:
                                    opt.NewSA = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.old_sa:
                                    opt.OldSA = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.error_counter:
                                    opt.ErrorCounter = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.type_byte_0:
                                    opt.TypeByte0 = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.type_byte_1:
                                    opt.TypeByte1 = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.type_byte_2:
                                    opt.TypeByte2 = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.type_byte_3:
                                    opt.TypeByte3 = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.physical_min_level:
                                    opt.PhysicalMinLevel = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.min_level:
                                    opt.MinLevel = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.max_level:
                                    opt.MaxLevel = (byte)nav.ValueAsInt;
                                    break;

                                // power_on_level is the same tag the wired dimmer reads as int; in
                                // this block it is narrowed to byte like the other level values.
                                case InstallationTags.power_on_level:
                                    opt.PowerOnLevel = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.system_failure_level:
                                    opt.SystemFailureLevel = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.fade_time:
                                    opt.FadeTime = (byte)nav.ValueAsInt;
                                    break;

                                case InstallationTags.fade_rate:
                                    opt.FadeRate = (byte)nav.ValueAsInt;
                                    break;

                                // The Tc values are assigned as full Int32 without a cast, so
                                // values above 255 are kept intact here.
                                case InstallationTags.tc_physical_min:
                                    opt.TcPhysicalMin = nav.ValueAsInt;
                                    break;

                                case InstallationTags.tc_physical_max:
                                    opt.TcPhysicalMax = nav.ValueAsInt;
                                    break;

                                case InstallationTags.tc_min:
                                    opt.TcMin = nav.ValueAsInt;
                                    break;

                                case InstallationTags.tc_max:
                                    opt.TcMax = nav.ValueAsInt;
                                    break;

                                case InstallationTags.tc_power_on_level:
                                    opt.TcPowerOnLevel = nav.ValueAsInt;
                                    break;

                                case InstallationTags.tc_system_failure_level:
                                    opt.TcSystemFailureLevel = nav.ValueAsInt;
                                    break;

                                // Each of the sixteen group tags sets its own flag. A group
                                // missing from the block keeps its current setting rather than
                                // being cleared.
                                case InstallationTags.group_1:
                                    opt.Group1 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_2:
                                    opt.Group2 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_3:
                                    opt.Group3 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_4:
                                    opt.Group4 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_5:
                                    opt.Group5 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_6:
                                    opt.Group6 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_7:
                                    opt.Group7 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_8:
                                    opt.Group8 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_9:
                                    opt.Group9 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_10:
                                    opt.Group10 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_11:
                                    opt.Group11 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_12:
                                    opt.Group12 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_13:
                                    opt.Group13 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_14:
                                    opt.Group14 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_15:
                                    opt.Group15 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.group_16:
                                    opt.Group16 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.is_linked:
                                    opt.IsLinked = Convert.ToBoolean(nav.Value);
                                    break;

                                // BallastIndex is kept as int, unlike the byte-sized fields above.
                                case InstallationTags.ballast_index:
                                    opt.BallastIndex = nav.ValueAsInt;
                                    break;

                                default:
                                    _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                    break;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // As in the other readers, a parse failure stops the rest of this block and is
                    // reported only through the log.
                    _logger.Error(exc.Message);
                }
            }
        }

        /// <summary>
        /// Fills a wireless dimmer option with the same tag-to-property mapping as the wired dimmer
        /// reader, with two differences. load_type_advanced has no case here and is only traced,
        /// and feedback_mode is read as an extra boolean. A change to a shared tag has to be made
        /// in both readers for the two option kinds to read alike.
        /// </summary>
        private void SubResumeOption_DimmerWirelessModule(XPathNavigator dimmerNav, OptionDimmerWirelessModule dimmerOpt)
        {

            // Only a block tagged as wireless dimmer parameters is accepted; a wired dimmer block
            // returns at once.
            if (GetInstallationTag(dimmerNav.Name, "") != InstallationTags.option_dimmerwirelessmodule_parameters)
                return;

            XPathNodeIterator nodeIt = null;
            if (dimmerNav.IsNode)
            {

                nodeIt = dimmerNav.SelectChildren(dimmerNav.NodeType);
                try
                {
                    while (nodeIt.MoveNext())
                    {
                        XPathNavigator nav = nodeIt.Current.Clone();
                        var tag = GetInstallationTag(nav.Name, "");

                        if (nav.HasChildren)
                        {
                            switch (tag)
                            {
                                case InstallationTags.dim_permits_change_scene:
                                    dimmerOpt.DimPermitsChangeScene = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.dim_permits_save_scene:
                                    dimmerOpt.DimPermitsSaveScene = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.dim_scene_default_value_s1:
                                    dimmerOpt.DimSceneDefaultValueS1 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_scene_default_value_s2:
                                    dimmerOpt.DimSceneDefaultValueS2 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_scene_default_value_s3:
                                    dimmerOpt.DimSceneDefaultValueS3 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_scene_default_value_s4:
                                    dimmerOpt.DimSceneDefaultValueS4 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_scene_default_value_s5:
                                    dimmerOpt.DimSceneDefaultValueS5 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_start_speed_s1:
                                    dimmerOpt.DimStartSpeedS1 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_start_speed_s2:
                                    dimmerOpt.DimStartSpeedS2 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_start_speed_s3:
                                    dimmerOpt.DimStartSpeedS3 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_start_speed_s4:
                                    dimmerOpt.DimStartSpeedS4 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_start_speed_s5:
                                    dimmerOpt.DimStartSpeedS5 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_stop_speed_s1:
                                    dimmerOpt.DimStopSpeedS1 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_stop_speed_s2:
                                    dimmerOpt.DimStopSpeedS2 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_stop_speed_s3:
                                    dimmerOpt.DimStopSpeedS3 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_stop_speed_s4:
                                    dimmerOpt.DimStopSpeedS4 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dim_stop_speed_s5:
                                    dimmerOpt.DimStopSpeedS5 = nav.ValueAsInt;
                                    break;

                                case InstallationTags.ramp_speed:
                                    dimmerOpt.RampSpeed = nav.ValueAsInt;
                                    break;

                                case InstallationTags.soft_start:
                                    dimmerOpt.SoftStart = nav.ValueAsInt;
                                    break;

                                case InstallationTags.soft_stop:
                                    dimmerOpt.SoftStop = nav.ValueAsInt;
                                    break;

                                case InstallationTags.is_percentage:
                                    dimmerOpt.IsPercentage = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.disable_hwprotection:
                                    dimmerOpt.DisableHWProtection = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.load_rlc:
                                    dimmerOpt.LoadTypeRLC = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.load_led_1:
                                    dimmerOpt.LoadTypeLED1 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.load_led_2:
                                    dimmerOpt.LoadTypeLED2 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.load_led_3:
                                    dimmerOpt.LoadTypeLED3 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.load_led_4:
                                    dimmerOpt.LoadTypeLED4 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.load_led_5:
                                    dimmerOpt.LoadTypeLED5 = Convert.ToBoolean(nav.Value);
                                    break;

                                // On a failed parse the curve keeps its current value, while the
                                // angle type below is reset to Auto, so the two cases behave
                                // differently on bad text.
                                case InstallationTags.selected_dimming_curve:
                                    if (!Enum.TryParse(nav.Value, out Common.CustomPoints.DimmingCurve curve))
                                        curve = dimmerOpt.SelectedDimmingCurve;
                                    dimmerOpt.SelectedDimmingCurve = curve;
                                    break;

                                case InstallationTags.selected_angle_type:
                                    if (!Enum.TryParse(nav.Value, out Common.CustomPoints.AngleType angle))
                                        angle = Common.CustomPoints.AngleType.Auto;
                                    dimmerOpt.SelectedAngleType = angle;
                                    break;

                                // Uses the same pair format as the wired reader: "0:0|50:70"
                                // results in UpdateCustomCurve(0, 0) and then
                                // UpdateCustomCurve(50, 70), in the order written.
                                case InstallationTags.custom_points:
                                    var cust1 = nav.Value.ToString(CultureInfo.InvariantCulture).Split(new string[] { "|", }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (var cust2 in cust1)
                                    {
                                        var points = cust2.ToString(CultureInfo.InvariantCulture).Split(new string[] { ":", }, StringSplitOptions.RemoveEmptyEntries);
                                        if (points.Length == 2)
                                            dimmerOpt.UpdateCustomCurve(Convert.ToInt32(points[0]), Convert.ToInt32(points[1]));
                                    }
                                    break;

                                case InstallationTags.fail_state_always_on:
                                    dimmerOpt.Dim_Fail_StateAlwaysOn = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.fail_state_always_off:
                                    dimmerOpt.Dim_Fail_StateAlwaysOff = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.fail_state_memory:
                                    dimmerOpt.Dim_Fail_StateWithMemory = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.control_type2:
                                    dimmerOpt.ControlType2 = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.relative_min:
                                    dimmerOpt.RelativeMin = nav.ValueAsInt;
                                    break;

                                case InstallationTags.relative_max:
                                    dimmerOpt.RelativeMax = nav.ValueAsInt;
                                    break;

                                case InstallationTags.power_on_level:
                                    dimmerOpt.PowerOnLevel = nav.ValueAsInt;
                                    break;

                                case InstallationTags.fail_dali_level:
                                    dimmerOpt.FailDaliLevel = nav.ValueAsInt;
                                    break;

                                case InstallationTags.dali_ballast_id:
                                    dimmerOpt.BallastId = nav.ValueAsInt;
                                    break;

                                // feedback_mode is read only by this reader; in a wired dimmer
                                // block the same tag reaches the default branch and is only
                                // traced.
                                case InstallationTags.feedback_mode:
                                    dimmerOpt.FeedbackMode = Convert.ToBoolean(nav.Value);
                                    break;

                                default:
                                    _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                    break;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    _logger.Error(exc.Message);
                }
            }
        }

        /// <summary>
        /// Fills a relay option from its parameter block: four fail-state flags, the cycling on and
        /// off values and WirelessFailStateTOut. Children are filtered with IsEmptyElement instead
        /// of HasChildren, which changes how empty elements are treated.
        /// </summary>
        private void SubResumeOption_ReleModule(XPathNavigator releNav, OptionReleModule releOpt)
        {

            if (GetInstallationTag(releNav.Name, "") != InstallationTags.option_relemodule_parameters)
                return;

            XPathNodeIterator nodeIt = null;
            if (releNav.IsNode)
            {

                nodeIt = releNav.SelectChildren(releNav.NodeType);
                try
                {
                    while (nodeIt.MoveNext())
                    {
                        XPathNavigator nav = nodeIt.Current.Clone();
                        var tag = GetInstallationTag(nav.Name, "");

                        // IsEmptyElement is true only for the self-closing form, so
                        // <fail_state_on/> is skipped but <fail_state_on></fail_state_on> passes.
                        // Its empty text then makes Convert.ToBoolean or ValueAsInt throw, and the
                        // catch ends the block there.
                        if (!nav.IsEmptyElement)
                        {
                            switch (tag)
                            {

                                // The four fail-state flags are read independently, so any
                                // combination of them can be stored as true.
                                case InstallationTags.fail_state_on:
                                    releOpt.FailStateOn = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.fail_state_off:
                                    releOpt.FailStateOff = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.fail_state_memory:
                                    releOpt.FailStateMemory = Convert.ToBoolean(nav.Value);
                                    break;

                                case InstallationTags.fail_state_cycle:
                                    releOpt.FailStateCycle = Convert.ToBoolean(nav.Value);
                                    break;

                                // CyclingOn and CyclingOff take the integer text as it is, with no
                                // lower bound, so zero and negative numbers are stored.
                                case InstallationTags.cyclying_on:
                                    releOpt.CyclingOn = nav.ValueAsInt;
                                    break;

                                case InstallationTags.cyclying_off:
                                    releOpt.CyclingOff = nav.ValueAsInt;
                                    break;

                                case InstallationTags.wireless_fail_state_out:
                                    releOpt.WirelessFailStateTOut = nav.ValueAsInt;
                                    break;

                                default:
                                    _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                    break;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Reading stops at the first failing child; flags and cycling values read
                    // before it stay set on releOpt.
                    _logger.Error(exc.Message);
                }
            }
        }

        /// <summary>
        /// Checks for the motor-module parameter block and walks its non-empty child elements like
        /// the relay reader. Its switch holds only the default branch, so each child tag is traced
        /// and motorOpt is not written.
        /// </summary>
        private void SubResumeOption_MotorModule(XPathNavigator releNav, OptionMotorModule motorOpt)
        {

            if (GetInstallationTag(releNav.Name, "") != InstallationTags.option_motormodule_parameters)
                return;

            XPathNodeIterator nodeIt = null;
            if (releNav.IsNode)
            {

                nodeIt = releNav.SelectChildren(releNav.NodeType);
                try
                {
                    while (nodeIt.MoveNext())
                    {
                        XPathNavigator nav = nodeIt.Current.Clone();
                        var tag = GetInstallationTag(nav.Name, "");

                        if (!nav.IsEmptyElement)
                        {
                            switch (tag)
                            {
                                default:
                                    _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                    break;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    _logger.Error(exc.Message);
                }
            }
        }

        /// <summary>
        /// Fills an SMS module option with a password and its contacts. This reader makes no empty
        /// check per child, so empty elements reach the switch. A contacts element is descended
        /// into, and each of its children is handed to the contacts helper.
        /// </summary>
        private void SubResumeOption_SmsModule(XPathNavigator smsModuleNav, OptionSmsModule smsModuleOpt)
        {

            if (GetInstallationTag(smsModuleNav.Name, "") != InstallationTags.option_smsmodule_parameters)
                return;

            XPathNodeIterator nodeIt = null;
            if (smsModuleNav.IsNode)
            {

                nodeIt = smsModuleNav.SelectChildren(smsModuleNav.NodeType);
                try
                {
                    while (nodeIt.MoveNext())
                    {
                        XPathNavigator nav = nodeIt.Current.Clone();
                        var tag = GetInstallationTag(nav.Name, "");

                        // Every child element is dispatched, empty or not; an empty contacts
                        // element simply has no children to visit.
                        switch (tag)
                        {
                            case InstallationTags.password:
                                // The stored password text goes through the FromBase64String
                                // extension before assignment. If that call throws, the catch ends
                                // the block and any contacts after the password are not read.
                                smsModuleOpt.Password = nav.Value.FromBase64String(true);
                                break;

                            case InstallationTags.contacts:
                                // Selecting by the contacts node's own type yields its child
                                // elements. Each is cloned so the helper can move its navigator
                                // freely, and every contact is given the same smsModuleOpt.
                                var contactsNodeIt = nav.SelectChildren(nav.NodeType);
                                while (contactsNodeIt.MoveNext())
                                    SubResumeOption_SmsModule_Contacts(contactsNodeIt.Current.Clone(), smsModuleOpt);
                                break;

                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Exceptions escaping SubResumeOption_SmsModule_Contacts are caught here as
                    // well, so one failing contact stops the remaining contacts and any later
                    // siblings.
                    _logger.Error(exc.Message);
                }
            }
        }

        /// <summary>
        /// Reads an SMS signal block: each command child element is handed to
        /// SubResumeOption_SmsSignal_ConfiguredCommand together with the signal option, and every
        /// other tag is traced.
        /// </summary>
        private void SubResumeOption_SmsSignal(XPathNavigator smsSignalNav, OptionSmsSignal smsSignalOpt)
        {

            if (GetInstallationTag(smsSignalNav.Name, "") != InstallationTags.option_smssignal_parameters)
                return;

            XPathNodeIterator nodeIt = null;
            if (smsSignalNav.IsNode)
            {

                nodeIt = smsSignalNav.SelectChildren(smsSignalNav.NodeType);
                try
                {
                    while (nodeIt.MoveNext())
                    {
                        XPathNavigator nav = nodeIt.Current.Clone();
                        var tag = GetInstallationTag(nav.Name, "");

                        // No empty check precedes the switch, so even an empty command element is
                        // passed to the helper.
                        switch (tag)
                        {
                            case InstallationTags.command:
                                // nav is already a clone of the iterator's current node, so the
                                // helper may reposition it without disturbing this loop.
                                SubResumeOption_SmsSignal_ConfiguredCommand(nav, smsSignalOpt);
                                break;

                            default:
                                _logger.Trace("PARAMETRI SERIALIZZATI, NON GESTITI: <" + tag.ToString() + ">.");
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    // A failure in any command helper call ends the walk, so commands after the
                    // failing one are not read.
                    _logger.Error(exc.Message);
                }
            }
        }
    }
}
