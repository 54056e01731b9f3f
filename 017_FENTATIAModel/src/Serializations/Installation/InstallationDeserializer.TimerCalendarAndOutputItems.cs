/*
 * Reads the parameter blocks of several function-item kinds from an installation XML document into
 * function-item objects that already exist, with one private reader per expected element name.
 * Each reader first checks that the navigator's element maps to its InstallationTags value. It
 * then walks the element's children, maps each child name through GetInstallationTag, and does one
 * of three things: hands the child to SubResumePropertyOption for the matching option, parses it
 * into an enum property, or resumes nested calendar activities through ResumeOption. Unrecognised
 * children are logged to the shared _logger and skipped. A reader returns false when the element
 * is of another kind, is not a node, throws, or holds a calendar activity that cannot be resumed.
 */
using NLog;
using System;
using System.Globalization;
using System.Linq;
using System.Xml.XPath;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Serializations.Installation
{
    public partial class InstallationDeserializer : Deserializer<InstallationTags>
    {
        #region Functions - Deserialize Sub-Functions
        /// <summary>
        /// Fills the timer-modality options of fiResumed from a timer_modality_opt_parameters
        /// element; false means the element was of another kind, was not a node, or threw while
        /// being read.
        /// </summary>
        private bool SubResumeFI_Valued_TimerModalityOption(XPathNavigator fiNav,
                                                FunctionItemTimerModalityOption fiResumed)
        {
            // A mismatched element is rejected silently: nothing is logged and fiResumed is left
            // untouched.
            if (GetInstallationTag(fiNav.Name) != InstallationTags.timer_modality_opt_parameters)
                return false;

            // Starts true and turns false only on an exception or a non-node navigator; children
            // that are merely unrecognised do not change it.
            bool setFunctionOk = true;

            XPathNodeIterator iterator = null;
            if (fiNav.IsNode)
            {
                // Passing the parent's own node type to SelectChildren returns the element
                // children of an element, so text, comment and whitespace nodes are skipped.
                iterator = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    // The flag is part of the loop condition, but in this reader nothing inside
                    // the loop clears it; a thrown exception leaves the loop through the catch
                    // instead.
                    while (iterator.MoveNext() && setFunctionOk)
                    {
                        // The clone gives the property reader its own cursor, so moving it into
                        // the child's content does not shift the position the iterator holds.
                        XPathNavigator currentNav = iterator.Current.Clone();
                        // Whatever tag the child name maps to decides the branch below; any tag
                        // without its own case falls to the default branch.
                        InstallationTags _currentTag = GetInstallationTag(currentNav.Name);

                        switch (_currentTag)
                        {
                            case InstallationTags.delay_on_off:
                                // Each case passes the option object, not the property, so
                                // SubResumePropertyOption can change that object's state but
                                // cannot replace the option on fiResumed.
                                SubResumePropertyOption(currentNav, InstallationTags.delay_on_off, fiResumed.DelayOnDelayOff);
                                break;
                            case InstallationTags.recycler:
                                SubResumePropertyOption(currentNav, InstallationTags.recycler, fiResumed.Recycler);
                                break;
                            case InstallationTags.interval:
                                SubResumePropertyOption(currentNav, InstallationTags.interval, fiResumed.Interval);
                                break;
                            case InstallationTags.start_with_off:
                                SubResumePropertyOption(currentNav, InstallationTags.start_with_off, fiResumed.StartWithOff);
                                break;
                            case InstallationTags.start_with_on:
                                SubResumePropertyOption(currentNav, InstallationTags.start_with_on, fiResumed.StartWithOn);
                                break;
                            case InstallationTags.eon_option:
                                SubResumePropertyOption(currentNav, InstallationTags.eon_option, fiResumed.EOnOption);
                                break;
                            case InstallationTags.eoff_option:
                                SubResumePropertyOption(currentNav, InstallationTags.eoff_option, fiResumed.EOffOption);
                                break;
                            case InstallationTags.eoffon_option:
                                SubResumePropertyOption(currentNav, InstallationTags.eoffon_option, fiResumed.EOffOnOption);
                                break;
                            default:
                                // Unknown children are only logged at info level and skipped, so a
                                // tag in the file with no case here loses its value without
                                // failing the load.
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + _currentTag.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Only the message is logged. Values already applied to fiResumed before the
                    // exception stay applied, and the remaining children are not read.
                    _logger.Error(exc.Message);
                    setFunctionOk = false;
                }
            }
            else
            {
                // A navigator that does not stand on a node yields false without anything being
                // logged.
                setFunctionOk = false;
            }
            return setFunctionOk;
        }

        /// <summary>
        /// Same walk as the timer reader, applied to a function_item_remote_modbus_variable_option
        /// element; six children go to option objects and the object type is parsed straight into
        /// an enum property.
        /// </summary>
        private bool SubResumeFI_Valued_RemoteModbusVariableOption(XPathNavigator fiNav, FunctionItemRemoteModbusVariableOption fiResumed)
        {
            if (GetInstallationTag(fiNav.Name) != InstallationTags.function_item_remote_modbus_variable_option)
                return false;

            bool setFunctionOk = true;

            XPathNodeIterator iterator = null;
            if (fiNav.IsNode)
            {
                iterator = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (iterator.MoveNext() && setFunctionOk)
                    {
                        XPathNavigator currentNav = iterator.Current.Clone();
                        InstallationTags _currentTag = GetInstallationTag(currentNav.Name);

                        switch (_currentTag)
                        {
                            case InstallationTags.function_code:
                                SubResumePropertyOption(currentNav, InstallationTags.function_code, fiResumed.FunctionCode);
                                break;

                            case InstallationTags.address:
                                SubResumePropertyOption(currentNav, InstallationTags.address, fiResumed.Address);
                                break;

                            case InstallationTags.num_word:
                                SubResumePropertyOption(currentNav, InstallationTags.num_word, fiResumed.NumWord);
                                break;

                            case InstallationTags.multiplier:
                                SubResumePropertyOption(currentNav, InstallationTags.multiplier, fiResumed.Multiplier);
                                break;

                            case InstallationTags.selected_connected_id:
                                SubResumePropertyOption(currentNav, InstallationTags.selected_connected_id, fiResumed.SelectedConnectedId);
                                break;

                            case InstallationTags.modbus_device_id:
                                // The modbus_device_id tag fills the property named DeviceId, so
                                // the tag name and the property name differ here.
                                SubResumePropertyOption(currentNav, InstallationTags.modbus_device_id, fiResumed.DeviceId);
                                break;

                            case InstallationTags.selected_object_type:
                                // TryParse overwrites the initial value either way, and
                                // SelectedObjectType changes only when parsing succeeds. This
                                // overload is case-sensitive and also accepts numeric text:
                                // "integer_unsigned" parses, "Integer_Unsigned" fails and leaves
                                // the property as it was, and a digit string such as "7" is
                                // accepted even if no member has that value.
                                FunctionItemRemoteModbusVariableOption.ObjectType _objectType = FunctionItemRemoteModbusVariableOption.ObjectType.integer_unsigned;
                                if (Enum.TryParse(currentNav.Value, out _objectType))
                                {
                                    fiResumed.SelectedObjectType = _objectType;
                                }
                                break;

                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + _currentTag.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    _logger.Error(exc.Message);
                    setFunctionOk = false;
                }
            }
            else
            {
                setFunctionOk = false;
            }
            return setFunctionOk;
        }

        /// <summary>
        /// Reads the day, night and all-day action and percentage settings of a dimmer time-span
        /// item from a function_item_timespan_dimmer element; each of the six children maps
        /// one-to-one onto an option of fiResumed.
        /// </summary>
        private bool SubResumeFI_Valued_TimeSpanDimmer(XPathNavigator fiNav,
                                               FunctionItemValuedTimeSpanForDimmer fiResumed)
        {
            if (GetInstallationTag(fiNav.Name) != InstallationTags.function_item_timespan_dimmer)
                return false;

            bool setFunctionOk = true;

            XPathNodeIterator iterator = null;
            if (fiNav.IsNode)
            {
                iterator = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (iterator.MoveNext() && setFunctionOk)
                    {
                        XPathNavigator currentNav = iterator.Current.Clone();
                        InstallationTags _currentTag = GetInstallationTag(currentNav.Name);

                        switch (_currentTag)
                        {
                            // Action and percentage options come in pairs per time band, but each
                            // child is applied on its own, so a file holding only one half of a
                            // pair updates just that option.
                            case InstallationTags.action_on_nighttime:
                                SubResumePropertyOption(currentNav, InstallationTags.action_on_nighttime,
                                    fiResumed.ActionOnNightTime);
                                break;
                            case InstallationTags.percentage_on_nighttime:
                                SubResumePropertyOption(currentNav, InstallationTags.percentage_on_nighttime,
                                    fiResumed.PercentageOnNightTime);
                                break;
                            case InstallationTags.action_on_daytime:
                                SubResumePropertyOption(currentNav, InstallationTags.action_on_daytime,
                                    fiResumed.ActionOnDayTime);
                                break;
                            case InstallationTags.percentage_on_daytime:
                                SubResumePropertyOption(currentNav, InstallationTags.percentage_on_daytime,
                                    fiResumed.PercentageOnDayTime);
                                break;
                            case InstallationTags.action_on_all_daytime:
                                SubResumePropertyOption(currentNav, InstallationTags.action_on_all_daytime,
                                    fiResumed.ActionOnAllDayTime);
                                break;
                            case InstallationTags.percentage_on_all_daytime:
                                SubResumePropertyOption(currentNav, InstallationTags.percentage_on_all_daytime,
                                    fiResumed.PercentageOnAllDayTime);
                                break;
                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + _currentTag.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    _logger.Error(exc.Message);
                    setFunctionOk = false;
                }
            }
            else
            {
                setFunctionOk = false;
            }
            return setFunctionOk;
        }

        /// <summary>
        /// Reads the first calendar format, tagged calendar_parameters, into the same
        /// FunctionItemValuedCalendarV2 type that the V2 reader fills. Unlike that reader, it reads
        /// fewer flag tags, passes no owner to ResumeOption and, after the walk, forces the
        /// calendar-kind flags from the owner's part number.
        /// </summary>
        private bool SubResumeFIValuedCalendar(XPathNavigator fiNav,
                                               FunctionItemValuedCalendarV2 fiResumed)
        {
            if (GetInstallationTag(fiNav.Name) != InstallationTags.calendar_parameters)
                return false;

            bool setFunctionOk = true;

            XPathNodeIterator iterator = null;
            if (fiNav.IsNode)
            {
                iterator = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (iterator.MoveNext() && setFunctionOk)
                    {
                        XPathNavigator currentNav = iterator.Current.Clone();
                        InstallationTags _currentTag = GetInstallationTag(currentNav.Name);

                        switch (_currentTag)
                        {
                            case InstallationTags.only_for_roller:
                                // The three calendar-kind flags read here can be overwritten by
                                // the part-number block after the loop.
                                SubResumePropertyOption(currentNav, InstallationTags.only_for_roller, fiResumed.OnlyForRoller);
                                break;

                            case InstallationTags.is_level_calendar:
                                SubResumePropertyOption(currentNav, InstallationTags.is_level_calendar, fiResumed.LevelCalendar);
                                break;

                            case InstallationTags.is_standard_calendar:
                                SubResumePropertyOption(currentNav, InstallationTags.is_standard_calendar, fiResumed.StandardCalendar);
                                break;

                            // These tags are recognised but not read; giving them a case keeps
                            // them out of the default branch and so out of the unhandled-parameter
                            // info log.
                            case InstallationTags.start_date:
                            case InstallationTags.stop_date:
                            case InstallationTags.is_steady_selection_enabled:
                            case InstallationTags.is_override:
                                break;

                            // The try/catch absorbs the ArgumentOutOfRangeException that
                            // Substring(4) raises for values shorter than four characters, so such
                            // a value never reaches the outer catch and never fails the load.
                            case InstallationTags.start_none:
                                try
                                {
                                    currentNav.Value.Substring(4).Insert(0, DateTime.Now.Year.ToString(CultureInfo.InvariantCulture));
                                }
                                catch { }
                                break;
                            // Recognised and skipped, so it is not logged as unhandled.
                            case InstallationTags.is_weekly_show:
                                break;
                            // Same guarded handling as start_none: a value shorter than four
                            // characters is absorbed here rather than failing the calendar.
                            case InstallationTags.end_none:
                                try
                                {
                                    currentNav.Value.Substring(4).Insert(0, DateTime.Now.Year.ToString(CultureInfo.InvariantCulture));
                                }
                                catch { }
                                break;
                            // Recognised and skipped like is_weekly_show.
                            case InstallationTags.is_enable_selection_selected:
                                break;
                            case InstallationTags.activities:
                                // An activities element without children leaves the current
                                // activity list unchanged and keeps the result true.
                                if (currentNav.HasChildren)
                                {
                                    OptionCalendarActivityV2 _activityOpt = null;
                                    // Each child is resumed as a generic option. Only results that
                                    // are OptionCalendarActivityV2 instances are kept, because the
                                    // as-cast yields null for any other type.
                                    XPathNodeIterator iteratorActivities = currentNav.SelectChildren(currentNav.NodeType);
                                    while (iteratorActivities.MoveNext())
                                    {
                                        // The owning calendar is not passed here, whereas the V2
                                        // reader passes fiResumed as the last argument.
                                        _activityOpt = ResumeOption(iteratorActivities.Current, null, true, null) as OptionCalendarActivityV2;
                                        if (_activityOpt != null)
                                        {
                                            // Duplicates, as judged by the list's Contains and
                                            // therefore by the activity type's equality, are
                                            // skipped. Activities already in the list before
                                            // loading are kept.
                                            if (!fiResumed.Activities.Contains(_activityOpt))
                                            {
                                                fiResumed.Activities.Add(_activityOpt);
                                            }
                                        }
                                        else
                                        {
                                            // A null result stops the inner loop. Because the
                                            // outer loop tests setFunctionOk, no further children
                                            // of the calendar element are read either, but the
                                            // owner-based flag setup below still runs.
                                            setFunctionOk = false;
                                            break;
                                        }
                                    }
                                }
                                break;
                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + _currentTag.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    _logger.Error(exc.Message);
                    setFunctionOk = false;
                }
            }
            else
            {
                setFunctionOk = false;
            }
            #region Inizializzazione per il caso CarHeating e RollerBlind
            // This block runs after the walk whether it succeeded or not, including the non-node
            // case, but not when the element name was rejected at the top. A calendar without an
            // owner keeps the flags exactly as read from the file.
            if (fiResumed.OwnerFunction != null)
            {
                // For this part number the flags read from the file are overridden and only the
                // car-heating flag stays set. For example, a file with is_standard_calendar true
                // still ends with StandardCalendar false.
                if (fiResumed.OwnerFunction.PartNumber == "FN__CarHeating001")
                {
                    fiResumed.CarHeatingCalendar.CurrentValue = true;
                    fiResumed.StandardCalendar.CurrentValue = false;
                    fiResumed.LevelCalendar.CurrentValue = false;
                    fiResumed.LightDali.CurrentValue = false;
                    fiResumed.LightDaliDisable.CurrentValue = false;
                    fiResumed.OnlyForRoller.CurrentValue = false;
                }
                else if (fiResumed.OwnerFunction.PartNumber == "FN__Rollerblind001")
                {
                    // For the second part number only OnlyForRoller ends up true. Any other owner
                    // part number leaves all flags as read.
                    fiResumed.CarHeatingCalendar.CurrentValue = false;
                    fiResumed.StandardCalendar.CurrentValue = false;
                    fiResumed.LevelCalendar.CurrentValue = false;
                    fiResumed.LightDali.CurrentValue = false;
                    fiResumed.LightDaliDisable.CurrentValue = false;
                    fiResumed.OnlyForRoller.CurrentValue = true;
                }
            }
            #endregion
            // The flag overrides above do not affect the return value, which reflects only the
            // walk.
            return setFunctionOk;
        }

        /// <summary>
        /// Reads the V2 calendar format, tagged calendarv2_parameters, which adds the car-heating
        /// flag and two DALI flags to the V1 set and merges activities in one of two ways depending
        /// on the DALI-disable flag. No owner-based flag override follows, so the flags stay
        /// exactly as read.
        /// </summary>
        private bool SubResumeFIValuedCalendarV2(XPathNavigator fiNav,
                                               FunctionItemValuedCalendarV2 fiResumed)
        {
            if (GetInstallationTag(fiNav.Name) != InstallationTags.calendarv2_parameters)
                return false;

            bool setFunctionOk = true;

            XPathNodeIterator iterator = null;
            if (fiNav.IsNode)
            {
                iterator = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (iterator.MoveNext() && setFunctionOk)
                    {
                        XPathNavigator currentNav = iterator.Current.Clone();
                        InstallationTags _currentTag = GetInstallationTag(currentNav.Name);

                        switch (_currentTag)
                        {
                            case InstallationTags.only_for_roller:
                                SubResumePropertyOption(currentNav, InstallationTags.only_for_roller, fiResumed.OnlyForRoller);
                                break;

                            case InstallationTags.is_level_calendar:
                                SubResumePropertyOption(currentNav, InstallationTags.is_level_calendar, fiResumed.LevelCalendar);
                                break;

                            case InstallationTags.is_standard_calendar:
                                SubResumePropertyOption(currentNav, InstallationTags.is_standard_calendar, fiResumed.StandardCalendar);
                                break;

                            case InstallationTags.is_carheating_calendar:
                                // The car-heating flag is read from the file here, whereas the V1
                                // reader only sets it from the owner's part number.
                                SubResumePropertyOption(currentNav, InstallationTags.is_carheating_calendar, fiResumed.CarHeatingCalendar);
                                break;

                            case InstallationTags.is_dimmer_dali_calendar:
                                SubResumePropertyOption(currentNav, InstallationTags.is_dimmer_dali_calendar, fiResumed.LightDali);
                                break;

                            case InstallationTags.is_dimmer_dali_disable_calendar:
                                // LightDaliDisable is read as a plain option, but its current
                                // value also selects how the activities below are merged.
                                SubResumePropertyOption(currentNav, InstallationTags.is_dimmer_dali_disable_calendar, fiResumed.LightDaliDisable);
                                break;

                            // Activities are merged one at a time. The branch used for each one
                            // depends on LightDaliDisable's value when this element is reached,
                            // and so on the order of the children in the file.
                            case InstallationTags.activities:
                                if (currentNav.HasChildren)
                                {
                                    OptionCalendarActivityV2 _activityOpt = null;
                                    XPathNodeIterator iteratorActivities = currentNav.SelectChildren(currentNav.NodeType);
                                    while (iteratorActivities.MoveNext())
                                    {
                                        // fiResumed is passed as the last argument to
                                        // ResumeOption, unlike the V1 reader, which passes null.
                                        _activityOpt = ResumeOption(iteratorActivities.Current, null, true, fiResumed) as OptionCalendarActivityV2;
                                        if (_activityOpt != null)
                                        {                                            
                                            // The flag is read as it stands when activities is
                                            // processed. If is_dimmer_dali_disable_calendar comes
                                            // after activities in the file, the earlier value
                                            // applies; for example, a value still false at that
                                            // point sends every activity through the plain add
                                            // branch.
                                            if (fiResumed.LightDaliDisable.CurrentValue)
                                            {
                                                // associo lo stato delle raise e fall configurato nelle attivita
                                                //dimmer a quelle gestite dal calendario per il relè associato. Lo faccio
                                                //perchè siccome i calendari non si visualizzano c'è la possibilità che siano
                                                //errate
                                                var calendarActivity = fiResumed.Activities.Where(a => a.Index == _activityOpt.Index).FirstOrDefault();
                                                // Matching is by Index only and the first match
                                                // wins. When no existing activity has the same
                                                // Index, the parsed activity is dropped and the list
                                                // is left unchanged, so in this branch the list
                                                // never grows.
                                                if (calendarActivity != null)
                                                {
                                                    // The existing activity object stays in the list and
                                                    // is updated field by field; the parsed object
                                                    // itself is not inserted, so the list keeps the same
                                                    // instances it held before loading.
                                                    calendarActivity.Raise.CurrentValue = _activityOpt.Raise.CurrentValue;
                                                    calendarActivity.Fall.CurrentValue = _activityOpt.Fall.CurrentValue;
                                                    calendarActivity.Steady.CurrentValue = _activityOpt.Steady.CurrentValue;
                                                    // Id and the schedule fields are plain properties
                                                    // assigned directly, while the raise and fall
                                                    // settings are option objects whose CurrentValue is
                                                    // copied.
                                                    calendarActivity.Id = _activityOpt.Id;                                                    
                                                    calendarActivity.ActivityName = _activityOpt.ActivityName;
                                                    calendarActivity.StartMonth = _activityOpt.StartMonth;
                                                    calendarActivity.EndMonth = _activityOpt.EndMonth;
                                                    calendarActivity.StartDay = _activityOpt.StartDay;
                                                    calendarActivity.EndDay = _activityOpt.EndDay;
                                                    calendarActivity.WeekDaysNum = _activityOpt.WeekDaysNum;
                                                    calendarActivity.StartTime = _activityOpt.StartTime;
                                                    calendarActivity.EndTime = _activityOpt.EndTime;
                                                    calendarActivity.ActivityType = _activityOpt.ActivityType;
                                                    calendarActivity.RaiseEnableAutomationSignalCheckEs.CurrentValue = _activityOpt.RaiseEnableAutomationSignalCheckEs.CurrentValue;
                                                    calendarActivity.RaiseLevelSet.CurrentValue = _activityOpt.RaiseLevelSet.CurrentValue;
                                                    calendarActivity.RaiseColorSet.CurrentValue = _activityOpt.RaiseColorSet.CurrentValue;
                                                    calendarActivity.RaiseOption.CurrentValue = _activityOpt.RaiseOption.CurrentValue;                                                    
                                                    calendarActivity.FallEnableAutomationSignalCheckEs.CurrentValue = _activityOpt.FallEnableAutomationSignalCheckEs.CurrentValue;
                                                    calendarActivity.FallLevelSet.CurrentValue = _activityOpt.FallLevelSet.CurrentValue;
                                                    calendarActivity.FallColorSet.CurrentValue = _activityOpt.FallColorSet.CurrentValue;
                                                    calendarActivity.FallOption.CurrentValue = _activityOpt.FallOption.CurrentValue;                                                    
                                                    // After the values are copied, the eight raise and
                                                    // fall sub-options take the parsed activity's UIds
                                                    // through ResetUId, so the kept objects carry the
                                                    // identifiers read from the file. Raise, Fall and
                                                    // Steady receive values only, not UIds.
                                                    calendarActivity.RaiseEnableAutomationSignalCheckEs.ResetUId(_activityOpt.RaiseEnableAutomationSignalCheckEs.UId);
                                                    calendarActivity.RaiseLevelSet.ResetUId(_activityOpt.RaiseLevelSet.UId);
                                                    calendarActivity.RaiseColorSet.ResetUId(_activityOpt.RaiseColorSet.UId);
                                                    calendarActivity.RaiseOption.ResetUId(_activityOpt.RaiseOption.UId);                                                    
                                                    calendarActivity.FallEnableAutomationSignalCheckEs.ResetUId(_activityOpt.FallEnableAutomationSignalCheckEs.UId);
                                                    calendarActivity.FallLevelSet.ResetUId(_activityOpt.FallLevelSet.UId);
                                                    calendarActivity.FallColorSet.ResetUId(_activityOpt.FallColorSet.UId);
                                                    calendarActivity.FallOption.ResetUId(_activityOpt.FallOption.UId);
                                                }
                                            }
                                            else
                                            {
                                                // Without DALI-disable the parsed activity is
                                                // appended, unless Contains already finds an equal
                                                // one.
                                                if (!fiResumed.Activities.Contains(_activityOpt))
                                                {
                                                    fiResumed.Activities.Add(_activityOpt);
                                                }
                                            }                                            
                                        }
                                        else
                                        {
                                            // A null activity ends both loops as in the V1 reader,
                                            // and activities merged before it remain.
                                            setFunctionOk = false;
                                            break;
                                        }
                                    }
                                }
                                break;

                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + _currentTag.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    _logger.Error(exc.Message);
                    setFunctionOk = false;
                }
            }
            else
            {
                setFunctionOk = false;
            }            
            return setFunctionOk;
        }

        /// <summary>
        /// Reads the options of a twin AnDig output from a function_item_twin_andig_output_option
        /// element: work-hour limit, counter and settings, the external range bounds, the error
        /// state and the measure-unit enum.
        /// </summary>
        private bool SubResumeFI_Valued_TwinAnDigOutputOption(XPathNavigator fiNav,
                                                    FunctionItemTwinAnDigOutputOption fiResumed)
        {
            if (GetInstallationTag(fiNav.Name) != InstallationTags.function_item_twin_andig_output_option)
                return false;

            bool setFunctionOk = true;

            XPathNodeIterator iterator = null;
            if (fiNav.IsNode)
            {
                iterator = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (iterator.MoveNext() && setFunctionOk)
                    {
                        XPathNavigator currentNav = iterator.Current.Clone();
                        InstallationTags _currentTag = GetInstallationTag(currentNav.Name);

                        switch (_currentTag)
                        {
                            case InstallationTags.work_hour_limit:
                                SubResumePropertyOption(currentNav, InstallationTags.work_hour_limit, fiResumed.WorkHourLimit);
                                break;
                            case InstallationTags.work_hour_counter:
                                SubResumePropertyOption(currentNav, InstallationTags.work_hour_counter, fiResumed.WorkHourCounter);
                                break;
                            case InstallationTags.external_min_range:
                                SubResumePropertyOption(currentNav, InstallationTags.external_min_range, fiResumed.ExternalMinRange);
                                break;
                            case InstallationTags.external_max_range:
                                SubResumePropertyOption(currentNav, InstallationTags.external_max_range, fiResumed.ExternalMaxRange);
                                break;
                            case InstallationTags.work_hour_setting_minute:
                                SubResumePropertyOption(currentNav, InstallationTags.work_hour_setting_minute, fiResumed.WorkHourSettingMinute);
                                break;
                            // The hour60 and hour100 settings are separate options, each filled
                            // only by its own tag, so one can be present in the file without the
                            // other.
                            case InstallationTags.work_hour_setting_hour60:
                                SubResumePropertyOption(currentNav, InstallationTags.work_hour_setting_hour60, fiResumed.WorkHourSettingHour60);
                                break;
                            case InstallationTags.work_hour_setting_hour100:
                                SubResumePropertyOption(currentNav, InstallationTags.work_hour_setting_hour100, fiResumed.WorkHourSettingHour100);
                                break;
                            case InstallationTags.error_state:
                                SubResumePropertyOption(currentNav, InstallationTags.error_state, fiResumed.ErrorState);
                                break;

                            case InstallationTags.measure_unit_type:
                                // As with the Modbus object type, MeasureUnitType changes only on
                                // a successful, case-sensitive parse. An unknown unit name leaves
                                // the current unit in place, not Invalid.
                                MeasureUnits _unit = MeasureUnits.Invalid;
                                if (Enum.TryParse(currentNav.Value, out _unit))
                                {
                                    fiResumed.MeasureUnitType = _unit;
                                }
                                break;

                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + _currentTag.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    _logger.Error(exc.Message);
                    setFunctionOk = false;
                }
            }
            else
            {
                setFunctionOk = false;
            }
            return setFunctionOk;
        }
        
        /// <summary>
        /// Reads an hour-counting item. It shares work_hour_limit and the three work_hour_setting
        /// tags with the twin AnDig output reader and adds dmd_time. Counter, range, error-state
        /// and unit tags are not handled here and are only logged.
        /// </summary>
        private bool SubResumeFI_Valued_HourCountingOption(XPathNavigator fiNav,
                                                    FunctionItemHourCountingOption fiResumed)
        {
            if (GetInstallationTag(fiNav.Name) != InstallationTags.function_item_hour_counting_option)
                return false;

            bool setFunctionOk = true;

            XPathNodeIterator iterator = null;
            if (fiNav.IsNode)
            {
                iterator = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (iterator.MoveNext() && setFunctionOk)
                    {
                        XPathNavigator currentNav = iterator.Current.Clone();
                        InstallationTags _currentTag = GetInstallationTag(currentNav.Name);

                        switch (_currentTag)
                        {
                            case InstallationTags.work_hour_limit:
                                SubResumePropertyOption(currentNav, InstallationTags.work_hour_limit, fiResumed.WorkHourLimit);
                                break;
                            case InstallationTags.work_hour_setting_minute:
                                SubResumePropertyOption(currentNav, InstallationTags.work_hour_setting_minute, fiResumed.WorkHourSettingMinute);
                                break;
                            case InstallationTags.work_hour_setting_hour60:
                                SubResumePropertyOption(currentNav, InstallationTags.work_hour_setting_hour60, fiResumed.WorkHourSettingHour60);
                                break;
                            case InstallationTags.work_hour_setting_hour100:
                                SubResumePropertyOption(currentNav, InstallationTags.work_hour_setting_hour100, fiResumed.WorkHourSettingHour100);
                                break;
                            case InstallationTags.dmd_time:
                                SubResumePropertyOption(currentNav, InstallationTags.dmd_time, fiResumed.DmdTime);
                                break;
                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + _currentTag.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    _logger.Error(exc.Message);
                    setFunctionOk = false;
                }
            }
            else
            {
                setFunctionOk = false;
            }
            
            return setFunctionOk;
        }

        /// <summary>
        /// Reads a twin AnDig output group: the input range bounds, the recalculated output range
        /// bounds, the output counts for normal and error cases, and the instant-priority-update
        /// flag.
        /// </summary>
        private bool SubResumeFI_Valued_TwinAnDigOutputGroupOption(XPathNavigator fiNav,
                                                    FunctionItemTwinAnDigOutputGroupOption fiResumed)
        {
            if (GetInstallationTag(fiNav.Name) != InstallationTags.function_item_twin_andig_output_group_option)
                return false;

            bool setFunctionOk = true;

            XPathNodeIterator iterator = null;
            if (fiNav.IsNode)
            {
                iterator = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (iterator.MoveNext() && setFunctionOk)
                    {
                        XPathNavigator currentNav = iterator.Current.Clone();
                        InstallationTags _currentTag = GetInstallationTag(currentNav.Name);

                        switch (_currentTag)
                        {
                            case InstallationTags.input_range_min:
                                SubResumePropertyOption(currentNav, InstallationTags.input_range_min, fiResumed.InputRangeMin);
                                break;
                            case InstallationTags.input_range_max:
                                SubResumePropertyOption(currentNav, InstallationTags.input_range_max, fiResumed.InputRangeMax);
                                break;
                            case InstallationTags.recalc_output_range_min:
                                // The recalc_output_range tags fill properties spelt
                                // RecallOutputRange, so searching by the tag name alone will not
                                // find them.
                                SubResumePropertyOption(currentNav, InstallationTags.recalc_output_range_min, fiResumed.RecallOutputRangeMin);
                                break;
                            case InstallationTags.recalc_output_range_max:
                                SubResumePropertyOption(currentNav, InstallationTags.recalc_output_range_max, fiResumed.RecallOutputRangeMax);
                                break;
                            case InstallationTags.num_output_to_activate:
                                SubResumePropertyOption(currentNav, InstallationTags.num_output_to_activate, fiResumed.NumOutputToActivate);
                                break;
                            // The output count for the error case is a separate option from
                            // num_output_to_activate; each is filled only by its own tag.
                            case InstallationTags.num_output_if_error:
                                SubResumePropertyOption(currentNav, InstallationTags.num_output_if_error, fiResumed.NumOutputIfError);
                                break;
                            case InstallationTags.instant_priority_update:
                                SubResumePropertyOption(currentNav, InstallationTags.instant_priority_update, fiResumed.InstantPriorityUpdate);
                                break;
                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + _currentTag.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    _logger.Error(exc.Message);
                    setFunctionOk = false;
                }
            }
            else
            {
                setFunctionOk = false;
            }
            
            return setFunctionOk;
        }

        /// <summary>
        /// Reads the disable-signals options of a twin AnDig item, which have a single handled
        /// child, default_output_status; every other child is logged as unhandled.
        /// </summary>
        private bool SubResumeFI_Valued_TwinAnDigDisableSignalsOptions(XPathNavigator fiNav, 
            FunctionItemTwinAnDigDisableSignalsOptions fiResumed)
        {
            if (GetInstallationTag(fiNav.Name) != InstallationTags.function_item_twin_andig_disable_signals_options)
                return false;

            bool setFunctionOk = true;

            XPathNodeIterator iterator = null;
            if (fiNav.IsNode)
            {
                iterator = fiNav.SelectChildren(fiNav.NodeType);
                try
                {
                    while (iterator.MoveNext() && setFunctionOk)
                    {
                        XPathNavigator currentNav = iterator.Current.Clone();
                        InstallationTags _currentTag = GetInstallationTag(currentNav.Name);

                        switch (_currentTag)
                        {
                            case InstallationTags.default_output_status:
                                SubResumePropertyOption(currentNav, InstallationTags.default_output_status, fiResumed.DefaultOutputStatus);
                                break;
                            default:
                                _logger.AddInfo("PARAMETRI SERIALIZZATI, NON GESTITI: <" + _currentTag.ToString() + ">.", "Serializzation", "Load");
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    _logger.Error(exc.Message);
                    setFunctionOk = false;
                }
            }
            else
            {
                setFunctionOk = false;
            }

            // With a single handled tag, an empty element, or one with only unknown children,
            // still returns true and leaves DefaultOutputStatus unchanged.
            return setFunctionOk;
        }
        #endregion

    }
}
