/*
 * Maps a signal's current work mode to the matching kind of diagnostic error, used for both
 * digital and analogue diagnostic inputs. A static constructor creates one shared helper, and
 * callers reach it through GetInstance. They then pass an ISignal to
 * GetDiagnosticErrorTypeByCurrentWorkMode, which switches on CurrentWorkMode and returns the
 * matching DiagnosticInfoDigitalModule.ErrorsType. For a mode with no mapping it returns null and
 * writes a trace message through the class logger. The helper has no mutable state, so the same
 * work mode always gives the same result, whichever caller asks.
 */
using NLog;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// The class declares no instance fields and no constructor, so it keeps the compiler's public
    /// parameterless one. Any instance gives the same answers as the shared one returned by
    /// GetInstance.
    /// </summary>
    public class DiagnosticNameHelper
    {
        /// <summary>
        /// The logger is shared by every instance and named after this class by NLog. It is written
        /// to only when a work mode falls through to the default branch.
        /// </summary>
        static private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Being static readonly, this field can be assigned only during type initialization. Once
        /// the static constructor has run, every caller sees the same object.
        /// </summary>
        static private readonly DiagnosticNameHelper _helper;

        /// <summary>
        /// The runtime runs a static constructor once per type, before the first access to a static
        /// member such as GetInstance. By then _helper has been assigned.
        /// </summary>
        static DiagnosticNameHelper()
        {
            // A static readonly field can only be written during type initialization, so this
            // check finds the field still at its default when the constructor runs.
            if (_helper == null)
            {
                _helper = new DiagnosticNameHelper();
            }
        }

        /// <summary>
        /// Returns the instance built during type initialization, so every call hands back the same
        /// object.
        /// </summary>
        public static DiagnosticNameHelper GetInstance()
        {
            return _helper;
        }

        /// <summary>
        /// The signal must not be null: reading CurrentWorkMode on a null reference throws before
        /// any mapping happens. The result is nullable, so callers must handle null for work modes
        /// that are not diagnostic ones listed below. The method only reads the signal and never
        /// changes it.
        /// </summary>
        public DiagnosticInfoDigitalModule.ErrorsType? GetDiagnosticErrorTypeByCurrentWorkMode(ISignal signal)
        {
            // Starting from null means that only the default branch leaves the result unset. That
            // null is how callers learn a mode has no diagnostic meaning.
            DiagnosticInfoDigitalModule.ErrorsType? diagnosticError = null;

            // Each case assigns exactly one error kind and breaks, so there is no fall-through.
            // Adding a new diagnostic work mode needs its own case here, or it will be logged and
            // come back as null.
            switch (signal.CurrentWorkMode)
            {
                // Most cases map one mode to one error kind with a matching name. For example, a
                // signal whose work mode is In_Real_Digital_Diagnostic_Presence yields
                // ErrorsType.presence.
                case SignalModalities.In_Real_Digital_Diagnostic_Presence:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.presence;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.configuration_ok;
                        break;
                    }
                // The VBus analogue mode maps to voltage, and so does
                // In_Real_Analogue_Diagnostic_SubMaster_Voltage further down. Because two modes
                // share one error kind, the work mode cannot be recovered from the returned value
                // alone.
                case SignalModalities.In_Real_Analogue_Diagnostic_VBus:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.voltage;
                        break;
                    }
                // Plain quality index and In_Real_Analogue_Diagnostic_SubMaster_QualityIndex both
                // map to quality_index. Only the SubMaster_WiDup quality index mode gets the
                // separate quality_index_submaster kind.
                case SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.quality_index;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_LoadNotPresent:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.load_not_present;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_BatteryLow:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.battery_low;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_BatteryNotPresent:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.battery_not_present;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_SensorDirty:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.sensor_dirty;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_HwError:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.hardware_error;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_WrongConnection:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.wrong_connection;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_ShortCircuit:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.short_circuit;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.overload_warning;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_OverLoadProtection:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.overload_protection;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_PeakOverSupply:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.peak_over_supply;
                        break;
                    }
                // The two "bus repeated" modes are analogue inputs, yet they map into the same
                // ErrorsType enum as the digital modes. The digital and analogue diagnostics share
                // this one set of error kinds.
                case SignalModalities.In_Real_Analogue_Diagnostic_CurrentBusRepeated:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.current_bus_repeated;
                        break;
                    }
                case SignalModalities.In_Real_Analogue_Diagnostic_VoltageBusRepeated:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.voltage_bus_repeated;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_OverTemperature:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.over_temperature;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_OverVoltage:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.over_voltage;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_OverPeak:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.over_peak;
                        break;
                    }
                case SignalModalities.In_Real_Analogue_Diagnostic_Battery_Level:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.battery_level;
                        break;
                    }
                // This is the only quality index mode that maps to quality_index_submaster. Moving
                // it into the plain quality_index group would merge it with the two other quality
                // index modes.
                case SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.quality_index_submaster;
                        break;
                    }
                // The three DALI modes each map to their own dali_ error kind. They are separate
                // from the Dali8 analogue modes further down, which map to diagnostic_dali_t8
                // kinds.
                case SignalModalities.In_Real_Digital_Diagnostic_Dali_Lamp_Failure:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.dali_lamp_failure;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_Dali_Network_Shorted:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.dali_network_shorted;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_Dali_Ballast_No_Answer:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.dali_ballast_no_answer;
                        break;
                    }
                // The SubMaster current, voltage and error-counter modes map to the general
                // current, voltage and error_counter kinds, not to submaster-specific ones.
                case SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_Current:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.current;
                        break;
                    }
                case SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_Voltage:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.voltage;
                        break;
                    }
                case SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_ErrorCounter:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.error_counter;
                        break;
                    }
                case SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_QualityIndex:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.quality_index;
                        break;
                    }
                case SignalModalities.In_Real_Analogue_Diagnostic_Pull_Down_Level:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.pull_down_level;
                        break;
                    }
                // The SubMaster errors mode maps to the general errors kind. It is the only
                // digital SubMaster mode in this switch.
                case SignalModalities.In_Real_Digital_Diagnostic_SubMaster_Errors:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.errors;
                        break;
                    }
                // From here on, the enum member names differ in spelling from the work-mode names,
                // for example nullcpaddress to null_cp_address and crosstalk to cross_talk. A
                // name-based conversion would not reproduce these mappings, which is why each one
                // is listed explicitly.
                case SignalModalities.In_Real_Digital_Diagnostic_nullcpaddress:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.null_cp_address;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_startup:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.startup;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_crosstalk:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.cross_talk;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_unstable:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.unstable;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_powvoltage_drop:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.pow_voltage_drop;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_dvoltage_drop:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.d_voltage_drop;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_base_holder_fault:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.base_holder_fault;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_local_button_fault:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.local_button_fault;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_calibration_error:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.calibration_error;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_remote_calibration:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.remote_calibration;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_local_calibration:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.local_calibration;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_display_disconnected:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.display_disconnected;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_display_not_correct:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.display_not_correct;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_sensorerror:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.sensor_error;
                        break;
                    }
                // Both Dali8 analogue modes map to diagnostic_dali_t8 kinds. The master variant is
                // kept apart from the plain one.
                case SignalModalities.In_Real_Analogue_Diagnostic_Dali8Diagnostic:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.diagnostic_dali_t8;
                        break;
                    }
                case SignalModalities.In_Real_Analogue_Diagnostic_Dali8MasterDiagnostic:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.diagnostic_dali_t8_master;
                        break;
                    }
                // From this case through Rssi, analogue modes (Timestamp, Rssi) and digital modes
                // (autoscan, meter checks) all map to diagnostic_lora_ error kinds. Their error
                // names therefore carry a prefix that the work-mode names do not.
                case SignalModalities.In_Real_Analogue_Diagnostic_Timestamp:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.diagnostic_lora_timestamp;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_Autoscan_in_progress:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.diagnostic_lora_autoscan_in_progress;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_No_meter_connected:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.diagnostic_lora_no_meter_connected;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_Invalid_meter:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.diagnostic_lora_invalid_meter;
                        break;
                    }
                case SignalModalities.In_Real_Digital_Diagnostic_Invalid_meter_setup:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.diagnostic_lora_invalid_meter_setup;
                        break;
                    }
                case SignalModalities.In_Real_Analogue_Diagnostic_Rssi:
                    {
                        diagnosticError = DiagnosticInfoDigitalModule.ErrorsType.diagnostic_lora_rssi;
                        break;
                    }
                // This branch catches every work mode not listed above, including any
                // non-diagnostic mode a caller passes. It does not throw. It leaves
                // diagnosticError null and records the unmatched mode, so a missing mapping shows
                // up only in trace output.
                default:
                    {
                        // string.Format inserts the work mode's string form into the message, so
                        // the trace entry names the exact mode that had no mapping.
                        string msgError = string.Format("No SignalModalities {0} found for diagnostic signal", signal.CurrentWorkMode);
                        // The message goes through the AddTrace extension with the labels "Model"
                        // and "Diagnostics". Trace level keeps these entries out of higher-level
                        // logs.
                        _logger.AddTrace(msgError, "Model", "Diagnostics");
                        break;
                    }
            }

            // The single return point gives back either the error kind chosen by a case or the
            // initial null from the default branch.
            return diagnosticError;
        }
    }
}
