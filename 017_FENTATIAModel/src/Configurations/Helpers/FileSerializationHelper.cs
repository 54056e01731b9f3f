/*
 * Holds the lookup state used while function configurations are serialized, and translates signal
 * work modes and diagnostic families into configuration tag values. Input channels are registered
 * first under a properties string with InsertInputObjectToCheck. Input links are then filed under
 * the channel that has the same id with InsertInputLinkObjectToCheck. CheckInLinkIfSame later
 * reports whether a link string is already claimed by a different id on that channel. The
 * input-channel maps and the relationship overrides are static, so every instance and every caller
 * share them, while the alarm-to-multipulse map and the public lists belong to each instance.
 * ClearDictionary resets the input-channel maps and the used-function buffer, and
 * ResetAlarmMultipulseDictionaryBeforeSerializzation resets the alarm-to-multipulse map.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Serializations.FunctionConfiguration;
using FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions;
using FENTATIA.Model.Annotations;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Configurations.Helpers
{
    /// <summary>
    /// The class declares no constructor, so the compiler supplies a public parameterless one;
    /// GetInstance returns the shared instance, but other instances can still be created and they
    /// share the static dictionaries with it.
    /// </summary>
    public class FileSerializationHelper
    {
        #region SINGLETO DESIGN PATTERN
        /// <summary>
        /// Shared instance, assigned once in the static constructor and returned by GetInstance.
        /// </summary>
        [CanBeNull] private static readonly FileSerializationHelper _fileSerializationHelper;

        /// <summary>
        /// Runs once per application domain, before the first access to any static member or the
        /// first instance creation, so the shared dictionaries exist before any instance method
        /// touches them.
        /// </summary>
        static FileSerializationHelper()
        {
            // The instance and the three static dictionaries are created together inside this
            // branch, so they are all ready once type initialization finishes.
            if (_fileSerializationHelper == null)
            {
                _fileSerializationHelper = new FileSerializationHelper();
                // Outer key is an input channel's properties string; the inner map goes from an
                // input link's properties string to the id that registered that link.
                DicInputChannelsInputLinkList = new Dictionary<string, Dictionary<string, int>>();
                // Maps an input channel id to the properties string used as the outer key in
                // DicInputChannelsInputLinkList, so the link methods can find a channel's link map
                // from an id alone.
                DicIdInputChannels = new Dictionary<int, string>();
                // Starts empty, so GetRelationship returns each signal's own Relationship until
                // SetSignalsWithRelationships supplies overrides.
                _signalsWithRelationship = new Dictionary<int, string>();
            }
        }

        /// <summary>
        /// Returns the instance built in the static constructor; because that constructor has
        /// already run when this executes, the result is the same object on every call.
        /// </summary>
        public static FileSerializationHelper GetInstance()
        {
            return _fileSerializationHelper;
        }

        #endregion

        /// <summary>
        /// Maps an alarm function id to a multipulse function id;
        /// AddDicStressLightUidFunctionHelper keeps the first value per alarm id and
        /// GetMultipulseIdFromAllarmId reads it back.
        /// </summary>
        public readonly Dictionary<int, int> DicStressLightUidFunctionHelper = new Dictionary<int, int>();
        public readonly Dictionary<int, string> DicSignFcRollerTilt = new Dictionary<int, string>();

        /// <summary>
        /// These four lists are public, mutable fields that start as empty lists, so enumerating
        /// them before a caller assigns them yields no items instead of throwing.
        /// </summary>
        public IEnumerable<IFunction> LstFxSearchCritForDownload = new List<IFunction> { };
        public IEnumerable<IModule> LstModuleSearchCritForDownload = new List<IModule>();
        public IEnumerable<ISignal> LstSignalSearchCritForDownload = new List<ISignal>();
        public IEnumerable<ILocation> LstLocationSearchCritForDownload = new List<ILocation>();

        /// <summary>
        /// The field is readonly but the nested dictionaries are not, so callers can add and remove
        /// entries at both levels.
        /// </summary>
        public readonly Dictionary<int, Dictionary<int, string>> DicSignalUsedInFx = new Dictionary<int, Dictionary<int, string>>();

        /// <summary>
        /// Static, so an override set through any instance is seen by every instance's
        /// GetRelationship.
        /// </summary>
        private static IDictionary<int, string> _signalsWithRelationship;

        /// <summary>
        /// Stores the caller's dictionary reference as it is, so later changes the caller makes to
        /// that dictionary show up in GetRelationship; passing null makes every later
        /// GetRelationship call throw on ContainsKey.
        /// </summary>
        public void SetSignalsWithRelationships(IDictionary<int, string> relationships)
        {
            _signalsWithRelationship = relationships;
        }

        /// <summary>
        /// Stays null until ClearDictionary runs, which creates it on first use.
        /// </summary>
        internal FCSequenceUsed SequenceUsedBuffer { get; set; }

        /// <summary>
        /// Dictionary of Input channel id 123 @ 2
        /// Dictionary of input channels with Key  Bacnet Main Device ID = 2  (lnk "" 2 123)
        /// </summary>
        private static Dictionary<string, Dictionary<string, int>> DicInputChannelsInputLinkList { get; set; }

        /// <summary>
        /// Dictionary of signal key input channels with id  @ 123
        /// </summary>
        private static Dictionary<int, string> DicIdInputChannels { get; set; }

        /// <summary>
        /// Resets only the input-channel state and the used-function buffer; the
        /// alarm-to-multipulse map, the relationship overrides and the public lists keep their
        /// contents.
        /// </summary>
        public void ClearDictionary()
        {
            // Both maps are static, so this clear affects every instance at once.
            DicInputChannelsInputLinkList.Clear();
            DicIdInputChannels.Clear();
            // Lazily creates the buffer so that the Clear on the next line, and later users of
            // UsedFunctions, never see a null buffer after this method runs.
            if (SequenceUsedBuffer == null)
                SequenceUsedBuffer = new FCSequenceUsed();
            // Empties the used-function list so functions recorded in a previous pass are not
            // counted again.
            SequenceUsedBuffer.UsedFunctions.Clear();
        }

        /// <summary>
        /// Files a link string under the input channel that was registered with the same id. For
        /// example, InsertInputObjectToCheck(123, "A") followed by
        /// InsertInputLinkObjectToCheck(123, "L1") gives { "A": { "L1": 123 } }. The call is
        /// silently ignored if the id was never registered as an input, so channels must be
        /// inserted before their links.
        /// </summary>
        public void InsertInputLinkObjectToCheck(int idInputLink, string inLinkProperties)
        {
            if (DicIdInputChannels.ContainsKey(idInputLink))
            {
                // Turns the id into the channel's properties string, which is the key of its link
                // map.
                var key = DicIdInputChannels[idInputLink];
                // The key normally exists because InsertInputObjectToCheck adds it together with
                // the id; the check keeps a stray id from throwing.
                if (DicInputChannelsInputLinkList.ContainsKey(key))
                {
                    // The first id to register a given link string keeps it; a later id with the
                    // same string is not stored here, and that collision is what CheckInLinkIfSame
                    // detects.
                    if (!DicInputChannelsInputLinkList[key].ContainsKey(inLinkProperties))
                        DicInputChannelsInputLinkList[key].Add(inLinkProperties, idInputLink);
                }
            }
        }

        /// <summary>
        /// Registers an input channel: it creates an empty link map for the properties string if
        /// none exists yet, and it records the id-to-properties mapping. Two ids with the same
        /// properties string share one link map. Repeated calls are harmless, because neither
        /// dictionary is overwritten.
        /// </summary>
        public void InsertInputObjectToCheck(int idInput, string inputProperties)
        {
            if (!DicInputChannelsInputLinkList.ContainsKey(inputProperties))
                DicInputChannelsInputLinkList.Add(inputProperties, new Dictionary<string, int>());
            // A repeated id keeps its first properties string, even if the new call passes a
            // different one.
            if (!DicIdInputChannels.ContainsKey(idInput))
                DicIdInputChannels.Add(idInput, inputProperties);
        }

        /// <summary>
        /// Returns the enum member name of the tag, or an empty string when the work mode has no
        /// tag.
        /// </summary>
        internal string GetOutputTypeForFunctionStateAsString(Signal sgn)
        {
            var val = GetOutputTypeForFunctionState(sgn);
            // Enum ToString gives the member name, so on_position becomes "on_position" and
            // @default becomes "default", since the @ only escapes the keyword in source.
            return val.HasValue ? val.Value.ToString() : string.Empty;
        }

        /// <summary>
        /// Does not read any instance state, so the result depends only on diagnosticFamily.
        /// </summary>
        internal FunctionConfigurationTagsContent? GetOutputActionForDiagnosticSignal(DiagnosticFamily diagnosticFamily)
        {
            switch (diagnosticFamily)
            {
                // The three plain override and automation families map to the general tags, while
                // the heat and cool variants further down map to their own status tags.
                case DiagnosticFamily.Override_Low_Active:
                    return FunctionConfigurationTagsContent.override_low;
                case DiagnosticFamily.Override_High_Active:
                    return FunctionConfigurationTagsContent.override_high;
                case DiagnosticFamily.Automation_Disable:
                    return FunctionConfigurationTagsContent.disable_automation;
                case DiagnosticFamily.Load_Disconnected:
                // These families are listed only to return no tag, which is the same result as the
                // fallback at the end for any family not handled here.
                case DiagnosticFamily.Signal_Not_Present:
                case DiagnosticFamily.Temporary_Disable:
                    return null;
                case DiagnosticFamily.Override_Low_Heat_Active:
                    return FunctionConfigurationTagsContent.on_ovr_low_heat_status;
                case DiagnosticFamily.Override_High_Heat_Active:
                    return FunctionConfigurationTagsContent.on_ovr_high_heat_status;
                case DiagnosticFamily.Override_Low_Cool_Active:
                    return FunctionConfigurationTagsContent.on_ovr_low_cool_status;
                case DiagnosticFamily.Override_High_Cool_Active:
                    return FunctionConfigurationTagsContent.on_ovr_high_cool_status;
            }

            return null;
        }

        internal static FunctionConfigurationTagsContent? GetOutputTypeForFunctionState(Signal sgn)
        {
            switch (sgn.CurrentWorkMode)
            {
                // Status and diagnostic automation-disable modes, with or without an alarm, all
                // produce the same tag.
                case SignalModalities.Status_Fx_Predefined_Digital_AutomationDisable:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_AlarmAutomationDisable:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable:
                case SignalModalities.Status_Fx_Predefined_Digital_AutomationDisable_Alarm:
                    return FunctionConfigurationTagsContent.automation_disabled;
                // These predefined function status modes carry no more specific output, so they
                // use the @default tag.
                case SignalModalities.Status_Fx_Predefined_Digital_Alarm:
                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Main:
                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Zone:
                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Smoke:
                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Water:
                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Secondary:
                case SignalModalities.Status_Fx_Predefined_Digital_CarHeating:
                case SignalModalities.Status_Fx_Predefined_Analogue_Humidity:
                case SignalModalities.Status_Fx_Predefined_Analogue_Light_Level:
                case SignalModalities.Status_Fx_Predefined_Digital_Multigate:
                case SignalModalities.Status_Fx_Predefined_Digital_Sequence:
                case SignalModalities.Status_Fx_Predefined_Simulated_Habitation:
                case SignalModalities.Status_Fx_Predefined_Digital_Temp_Regulation:
                case SignalModalities.Status_Fx_Predefined_Digital_Timer:
                case SignalModalities.Status_Fx_Predefined_Analogue_WindowControl:
                case SignalModalities.Status_Fx_Predefined_Analogue_WindSpeed:
                case SignalModalities.Status_Fx_Predefined_Digital_Window:
                    return FunctionConfigurationTagsContent.@default;
                // The status override modes use override_high and override_low, whereas the
                // diagnostic override-active modes below use ovr_high_active and ovr_low_active.
                case SignalModalities.Status_Fx_Predefined_Digital_Override_On:
                    return FunctionConfigurationTagsContent.override_high;
                case SignalModalities.Status_Fx_Predefined_Digital_Override_Off:
                    return FunctionConfigurationTagsContent.override_low;
                // Safe-state and open overrides, the alarm-armed state and every high-active
                // diagnostic variant are grouped as high-active.
                case SignalModalities.Status_Fx_Predefined_Digital_Override_SafeState:
                case SignalModalities.Status_Fx_Predefined_Digital_Override_Open:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_AlarmArmed:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Alarm:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Playback:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Alarm_Intruder:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Sequence:
                    return FunctionConfigurationTagsContent.ovr_high_active;
                // No-safe-state and close overrides, the alarm-disarmed state and every low-active
                // diagnostic variant are the low-active counterparts of the group above.
                case SignalModalities.Status_Fx_Predefined_Digital_Override_NoSafeState:
                case SignalModalities.Status_Fx_Predefined_Digital_Override_Close:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_AlarmDisarmed:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Alarm:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Playback:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Alarm_Intruder:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Sequence:
                    return FunctionConfigurationTagsContent.ovr_low_active;
                // Roller blind and window current positions share one position tag.
                case SignalModalities.Status_Fx_Predefined_Analogue_Pos_Rollerblind_CurrentPositions:
                case SignalModalities.Status_Fx_Predefined_Analogue_Pos_Window_CurrentPositions:
                    return FunctionConfigurationTagsContent.on_position;
                // The heat and cool override modes produce the same status tags that
                // GetOutputActionForDiagnosticSignal returns for the matching diagnostic families.
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighHeatActive:
                    return FunctionConfigurationTagsContent.on_ovr_high_heat_status;
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowHeatActive:
                    return FunctionConfigurationTagsContent.on_ovr_low_heat_status;
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighCoolActive:
                    return FunctionConfigurationTagsContent.on_ovr_high_cool_status;
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowCoolActive:
                    return FunctionConfigurationTagsContent.on_ovr_low_cool_status;
                // Status and diagnostic feedback modes share the feedback tag.
                case SignalModalities.Status_Fx_Predefined_Digital_CarHeating_Feedback:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_CarHeating_Feedback:
                case SignalModalities.Status_Fx_Predefined_Digital_Feedback_Status:
                    return FunctionConfigurationTagsContent.on_feedback;
                case SignalModalities.Status_Fx_Predefined_Analogue_Diff_ab_Input:
                    return FunctionConfigurationTagsContent.on_diff;
                case SignalModalities.Status_Fx_Predefined_Analogue_Avg_OffsetConverted:
                    return FunctionConfigurationTagsContent.on_lin_avg;
                case SignalModalities.Status_Fx_Predefined_Analogue_Min_Input:
                    return FunctionConfigurationTagsContent.on_min_input;
                case SignalModalities.Status_Fx_Predefined_Analogue_Max_Input:
                    return FunctionConfigurationTagsContent.on_max_input;
                case SignalModalities.Status_Fx_Predefined_Analogue_Delta_value:
                    return FunctionConfigurationTagsContent.on_delta;
                case SignalModalities.Status_Fx_Predefined_Analogue_Pid_value:
                    return FunctionConfigurationTagsContent.on_pid_value;
                case SignalModalities.Status_Fx_Predefined_Analogue_Pid_input_value:
                    return FunctionConfigurationTagsContent.on_pid_input_value;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_OutCoolingValue:
                    return FunctionConfigurationTagsContent.on_cool_analogue;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_OutHeatingValue:
                    return FunctionConfigurationTagsContent.on_heat_analogue;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_Reset_Output_Value:
                    return FunctionConfigurationTagsContent.on_reset;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_LinearizedMinOutValue:
                    return FunctionConfigurationTagsContent.on_lin_min;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_LinearizedMaxOutValue:
                    return FunctionConfigurationTagsContent.on_lin_max;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_ErrorState:
                    return FunctionConfigurationTagsContent.error_state;
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_WarningLimit:
                    return FunctionConfigurationTagsContent.warning_limit;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_WorkHourCounter:
                    return FunctionConfigurationTagsContent.work_hour_counter;
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_AlarmStatus:
                    return FunctionConfigurationTagsContent.on_alarm;
                case SignalModalities.Status_Fx_Predefined_Analogue_Tilt:
                    return FunctionConfigurationTagsContent.on_tilt;
                case SignalModalities.Status_Fx_Predefined_Analogue_Movement:
                    return FunctionConfigurationTagsContent.on_movement;
                // Every mode in this long list explicitly returns no tag, which is the same as the
                // fallback after the switch; a mode only gains a tag when it is moved into its own
                // case with a return value.
                case SignalModalities.Status_Fx:
                case SignalModalities.Status_Fx_Base:
                case SignalModalities.Status_Fx_Predefined_Digital:
                case SignalModalities.Status_Fx_Predefined_Analogue:
                case SignalModalities.Status_Fx_Predefined_Digital_Lux:
                case SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer:
                case SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer_TMax:
                case SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer_TShort:
                case SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer_LoadDisconnected:
                case SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer_Fault:
                case SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer_IMax:
                case SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer_IShort:
                case SignalModalities.Status_Fx_Predefined_Analogue_Lux_Dimmer_Percentage:
                case SignalModalities.Status_Fx_Predefined_Analogue_Lux_Dimmer_CurrentScenario:
                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Main_Armed:
                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Main_Disarmed:
                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Main_Alarm:
                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Main_PreAlarm:
                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Zone_Alarm:
                case SignalModalities.Status_Fx_Predefined_Digital_Alarm_Zone_PreAlarm:
                case SignalModalities.Status_Fx_Predefined_Digital_AnalogueComparator:
                case SignalModalities.Status_Fx_Predefined_Digital_Rollerblind:
                case SignalModalities.Status_Fx_Predefined_Digital_Temp_Sys_Heating:
                case SignalModalities.Status_Fx_Predefined_Digital_Temp_Sys_Cooling:
                case SignalModalities.In_Real_Analogue_Diagnostic_Spike:
                case SignalModalities.In_Real_Analogue_Diagnostic_Tmax:
                case SignalModalities.In_Real_Analogue_Diagnostic_IpMax:
                case SignalModalities.In_Real_Analogue_Diagnostic_lShort:
                case SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex:
                case SignalModalities.In_Real_Digital_Diagnostic_lmax:
                case SignalModalities.In_Real_Digital_Diagnostic_LoadNotPresent:
                case SignalModalities.Out_Real_Digital_Siren:
                case SignalModalities.Status_Fx_Predefined_Alarm_Main_Arming:
                case SignalModalities.Status_Fx_Predefined_Alarm_Zone_Disarmed:
                case SignalModalities.Status_Fx_Predefined_Alarm_Zone_Armed:
                case SignalModalities.Status_Fx_Predefined_Alarm_Zone_Arming:
                case SignalModalities.Status_Fx_Predefined_Digital_Rolling_UP:
                case SignalModalities.Status_Fx_Predefined_Digital_Rolling_DOWN:
                case SignalModalities.Status_Fx_Predefined_Digital_Full_UP:
                case SignalModalities.Status_Fx_Predefined_Digital_Full_DOWN:
                case SignalModalities.Status_Fx_Predefined_Digital_Close:
                case SignalModalities.Status_Fx_Predefined_Digital_Open:
                case SignalModalities.Status_Fx_Predefined_Digital_Closing:
                case SignalModalities.Status_Fx_Predefined_Digital_Opening:
                case SignalModalities.In_Real_Analogue_Modbus_V_L1_N:
                case SignalModalities.In_Real_Analogue_Modbus_V_L2_N:
                case SignalModalities.In_Real_Analogue_Modbus_V_L3_N:
                case SignalModalities.In_Real_Analogue_Modbus_V_L1_L2:
                case SignalModalities.In_Real_Analogue_Modbus_V_L2_L3:
                case SignalModalities.In_Real_Analogue_Modbus_V_L3_L1:
                case SignalModalities.In_Real_Analogue_Modbus_A_L1:
                case SignalModalities.In_Real_Analogue_Modbus_A_L2:
                case SignalModalities.In_Real_Analogue_Modbus_A_L3:
                case SignalModalities.In_Real_Analogue_Modbus_W_L1:
                case SignalModalities.In_Real_Analogue_Modbus_W_L3:
                case SignalModalities.In_Real_Analogue_Modbus_W_L2:
                case SignalModalities.In_Real_Analogue_Modbus_kWh_TOT:
                case SignalModalities.In_Real_Analogue_Modbus_kWh_L1:
                case SignalModalities.In_Real_Analogue_Modbus_kWh_L2:
                case SignalModalities.In_Real_Analogue_Modbus_kWh_L3:
                case SignalModalities.In_Real_Analogue_Modbus_Counter_Gas:
                case SignalModalities.In_Real_Analogue_Modbus_Counter_ColdWater:
                case SignalModalities.In_Real_Analogue_Modbus_Counter_HotWater:
                case SignalModalities.Status_Fx_Predefined_Alarm_Zone_Signal_Not_Present:
                case SignalModalities.Status_Fx_Predefined_Alarm_Zone_Temporary_Disable:
                case SignalModalities.Status_Fx_Predefined_Alarm_Temporary_Disarmed:
                case SignalModalities.Status_Fx_Predefined_Alarm_Armed:
                case SignalModalities.Status_Fx_Predefined_Alarm_Disarmed:
                case SignalModalities.Status_Fx_Predefined:
                case SignalModalities.Status_Fx_Predefined_Digital_Siren:
                case SignalModalities.Status_Fx_Predefined_Digital_Override_Reset:
                case SignalModalities.Status_Fx_Predefined_Digital_IntruderAlarmZone:
                case SignalModalities.Diagnostic_Fx_Predefined_Generic:
                case SignalModalities.Diagnostic_Fx_Predefined_Load_Disconnected:
                case SignalModalities.Diagnostic_Fx_Predefined_Generic_Fault:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_Signal_Not_Present:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_Fault:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_LoadDisconnected:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_IShort:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_IMax:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_TMax:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_SignalNotPresent:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_LoadDisconnected:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_AlarmReset:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideAlarmOn:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_BatteryLow:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_SensorDirty:
                case SignalModalities.Status_Fx_Predefined_Scheduler:
                case SignalModalities.Status_Fx_Predefined_Scheduler_Tilting:
                case SignalModalities.Status_Fx_Predefined_Scheduler_Level:
                case SignalModalities.Status_Fx_Predefined_Scheduler_Command:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_BatteryNotPresent:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_Dirty:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_HwError:
                case SignalModalities.In_Real_Analogue_Diagnostic_VBattery:
                case SignalModalities.In_Real_Analogue_Diagnostic_VSensor:
                case SignalModalities.In_Real_Analogue_Diagnostic_Vin_Sensor_Power_Supply:
                case SignalModalities.Status_Fx_Predefined_Digital_IntruderAlarmMain:
                case SignalModalities.Status_Fx_Predefined_Playback:
                case SignalModalities.Out_Real_Digital_Triac:
                case SignalModalities.Status_Fx_Predefined_Digital_Sms:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_CurrentStep:
                case SignalModalities.Status_Fx_Predefined_Digital_Mail:
                case SignalModalities.Status_Fx_Predefined_Digital_Lux_Constant:
                case SignalModalities.Status_Fx_Predefined_Digital_Dimmer_Sequence:
                case SignalModalities.Status_Fx_Predefined_Analogue_Current_Lux_Set:
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_Current_Lux_Read:
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_Current_Lux_Set:
                case SignalModalities.In_Real_Analogue_Co2:
                case SignalModalities.In_Real_Analogue_Modbus_WeatherStation:
                case SignalModalities.In_Real_Analogue_Modbus_WeatherStation_gps:
                case SignalModalities.In_Real_Digital_Gps:
                case SignalModalities.Out_Real_Digital_Dimmer_Iglass:
                case SignalModalities.In_Real_Digital_Button:
                case SignalModalities.In_Real_Digital_Dimmer_Interface:
                case SignalModalities.In_Real_Digital_Dimmer_Interface_Hidden:
                case SignalModalities.In_Real_Digital_Temdis_Interface:
                case SignalModalities.Out_Real_DimmerDali:
                case SignalModalities.Status_Fx_Predefined_Analogue_MathAnalogue:
                case SignalModalities.Status_Fx_Predefined_Analogue_Rollover_event:
                case SignalModalities.Status_Fx_Predefined_Analogue_Pid:
                case SignalModalities.Status_Fx_Predefined_Digital_Chiller:
                case SignalModalities.In_Real_Analogue_Modbus_Climatix:
                case SignalModalities.Status_Fx_Predefined_Analogue_Output:
                case SignalModalities.Status_Fx_Predefined_Analogue_TwinOutput:
                case SignalModalities.Status_Fx_Predefined_Digital_TwinOutput:
                case SignalModalities.Status_Fx_Predefined_Analogue_TwinDigitalOutputGroup:
                case SignalModalities.Status_Fx_Predefined_Analogue_TwinAnalogueOutputGroup:
                case SignalModalities.Status_Fx_Predefined_Analogue_HourCounter:
                    return null;
                // From here on, each diagnostic or status mode maps one-to-one to its own tag.
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_WarningLimitReached:
                    return FunctionConfigurationTagsContent.warning_limit_reached;
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_Heating:
                    return FunctionConfigurationTagsContent.on_heating;
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_Cooling:
                    return FunctionConfigurationTagsContent.on_cooling;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_TRoom:
                    return FunctionConfigurationTagsContent.on_troom;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_On_Heat_Active_Setpoint:
                    return FunctionConfigurationTagsContent.on_heat_active_setpoint;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_On_Cool_Active_Setpoint:
                    return FunctionConfigurationTagsContent.on_cool_active_setpoint;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_EntryExitCounter:
                    return FunctionConfigurationTagsContent.entry_exit_counter;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_EntryCounter:
                    return FunctionConfigurationTagsContent.entry_counter;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_ExitCounter:
                    return FunctionConfigurationTagsContent.exit_counter;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_Cars_in_transit:
                    return FunctionConfigurationTagsContent.car_in_transit;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_Over_total_available:
                    return FunctionConfigurationTagsContent.over_total_available;
                case SignalModalities.Status_Fx_Predefined_Digital_OnUp:
                    return FunctionConfigurationTagsContent.on_up;
                case SignalModalities.Status_Fx_Predefined_Digital_OnDown:
                    return FunctionConfigurationTagsContent.on_down;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_TempAvg:
                    return FunctionConfigurationTagsContent.on_temperature;
                case SignalModalities.Status_Fx_Predefined_Digital_Rollover_Event:
                    return FunctionConfigurationTagsContent.on_rollover_event;
                case SignalModalities.Status_Fx_Predefined_Digital_Reset_Event:
                    return FunctionConfigurationTagsContent.on_reset_event;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_Master_Zone:
                    return FunctionConfigurationTagsContent.master_zone;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_Slave_Zone_1:
                    return FunctionConfigurationTagsContent.slave_zone_1;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_Slave_Zone_2:
                    return FunctionConfigurationTagsContent.slave_zone_2;
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_WorkHourSet:
                    return FunctionConfigurationTagsContent.work_hour_set;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_DimmerOutputLevel:
                    return FunctionConfigurationTagsContent.smartlight_level;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_DimmerColourLevel:
                    return FunctionConfigurationTagsContent.smartlight_colour;
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_WorkingTimeLimit:
                    return FunctionConfigurationTagsContent.workingtime_limit_changed;
                case SignalModalities.Status_Fx_Predefined_Digital_Modbus_Master_Status:
                    return FunctionConfigurationTagsContent.modbus_master_status;
                case SignalModalities.Status_Fx_Predefined_Digital_Modbus_Slave_Status:
                    return FunctionConfigurationTagsContent.modbus_slave_status;
            }

            // Any work mode not listed above also gets no tag, and
            // GetOutputTypeForFunctionStateAsString turns that into an empty string.
            return null;
        }

        /// <summary>
        /// Returns true only when strInputLink is already filed under the same input channel as uid
        /// by a different id. Example: ids 123 and 124 are both inserted with properties "A" and
        /// link "L1" is inserted for 123; then (124, "L1") gives true, (123, "L1") gives false, and
        /// an id never inserted gives false.
        /// </summary>
        internal bool CheckInLinkIfSame(int uid, string strInputLink)
        {
            // An unregistered id, a missing channel or an unknown link string all count as no
            // conflict.
            if (!DicIdInputChannels.ContainsKey(uid)) return false;
            var key = DicIdInputChannels[uid];
            if (!DicInputChannelsInputLinkList.ContainsKey(key)) return false;
            var inLinkList = DicInputChannelsInputLinkList[key];
            if (!inLinkList.ContainsKey(strInputLink)) return false;
            // The stored id is the first one that registered this link, so a mismatch means
            // another id already holds it.
            if (inLinkList[strInputLink] != uid)
                return true;
            return false;
        }

        /// <summary>
        /// Keeps the first multipulse id recorded for an alarm id; later calls with the same alarm
        /// id are ignored, not overwritten.
        /// </summary>
        internal void AddDicStressLightUidFunctionHelper(int alarmFx, int multipulseFx)
        {
            if (!DicStressLightUidFunctionHelper.ContainsKey(alarmFx))
            {
                DicStressLightUidFunctionHelper[alarmFx] = multipulseFx;
            }
        }

        /// <summary>
        /// Returns the multipulse id recorded for the alarm id, or null if none was added since the
        /// last reset.
        /// </summary>
        internal int? GetMultipulseIdFromAllarmId(int alarmFxId)
        {
            int? rRetVal = null;
            if (DicStressLightUidFunctionHelper.ContainsKey(alarmFxId))
            {
                rRetVal = DicStressLightUidFunctionHelper[alarmFxId];
            }
            return rRetVal;
        }

        /// <summary>
        /// Empties the alarm-to-multipulse map so that ids recorded in an earlier pass no longer
        /// resolve.
        /// </summary>
        internal void ResetAlarmMultipulseDictionaryBeforeSerializzation()
        {
            DicStressLightUidFunctionHelper.Clear();
        }

        /// <summary>
        /// Returns the signal's system name only for signals whose provider is a module that passes
        /// IsDriverDct and whose analog variable name contains "genvar"; every other signal gets an
        /// empty string.
        /// </summary>
        public string GetSysName(ISignal item)
        {
            // If Provider is not an IModule, the as cast yields null before IsDriverDct is called.
            if (!(item.Provider as IModule).IsDriverDct()) return string.Empty;
            // string.Contains here is an ordinal, case-sensitive match, so "GenVar" does not
            // qualify.
            if (!item.AnalogInfo.VarName.Contains("genvar")) return string.Empty;
            // Returns null, not an empty string, when the item passes both checks but is not a
            // Signal.
            return (item as Signal)?.SystemName;
        }

        /// <summary>
        /// The shared override map wins over the signal's own value. For example, if uid 7 maps to
        /// "parent" there, signal 7 gets "parent" whatever its Relationship property holds, while
        /// uid 8 with no entry gets its own Relationship.
        /// </summary>
        public string GetRelationship(ISignal item)
        {
            if (_signalsWithRelationship.ContainsKey(item.UId))
                return _signalsWithRelationship[item.UId];
            return item.Relationship;
        }
    }
}
