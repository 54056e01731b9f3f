// Keys of the function options (010) of the counters, comparator, math, multigate, alarms, sequence,
// calendar and timer families that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Alarm
        {
            public static partial class Action
            {
                /// <summary>
                /// Alarm and all its nested classes are partial, so these keys merge with any other
                /// declaration of Function.Alarm.Action. Inside Alarm the simple name Action binds
                /// to this nested class before any imported Action type; the same holds for every
                /// Action class in this file.
                /// </summary>
                public static readonly Key AlarmAck = "AlarmAck";
                public static readonly Key ForceOff = "ForceOff";
                public static readonly Key ForceOn = "ForceOn";
                public static readonly Key ResetPulse = "ResetPulse";
            }

            public static partial class AlarmType
            {
                /// <summary>
                /// Five alarm type keys in alphabetical order; TemperatureAlarm is a single key.
                /// </summary>
                public static readonly Key Generic = "Generic";
                public static readonly Key Intrusion = "Intrusion";
                public static readonly Key Smoke = "Smoke";
                public static readonly Key TemperatureAlarm = "TemperatureAlarm";
                public static readonly Key Water = "Water";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Flag pairs related keys: Ack with AckOn, Alarm with AlarmOn, Reset with
                /// ResetRunning and Siren with SirenRunning. Each pair is two fields with different
                /// literals, and In_1 keeps its underscore in the literal.
                /// </summary>
                public static readonly Key Ack = "Ack";
                public static readonly Key AckOn = "AckOn";
                public static readonly Key Alarm = "Alarm";
                public static readonly Key AlarmOn = "AlarmOn";
                public static readonly Key In_1 = "In_1";
                public static readonly Key Reset = "Reset";
                public static readonly Key ResetRunning = "ResetRunning";
                public static readonly Key Siren = "Siren";
                public static readonly Key SirenRunning = "SirenRunning";
                public static readonly Key TestOffActivated = "TestOffActivated";
                public static readonly Key TestOnActivated = "TestOnActivated";
            }

            public static partial class Isa
            {
                /// <summary>
                /// The six ISA keys keep their upper case and underscores in the literal, exactly
                /// as the field names show.
                /// </summary>
                public static readonly Key ISA_A = "ISA_A";
                public static readonly Key ISA_A1 = "ISA_A1";
                public static readonly Key ISA_NONE = "ISA_NONE";
                public static readonly Key ISA_W = "ISA_W";
                public static readonly Key ISA_W1 = "ISA_W1";
                public static readonly Key ISA_W5 = "ISA_W5";
            }

            public static partial class Lamp
            {
                /// <summary>
                /// Lamp keys are numbered from L00, so L00_Off is the first of four;
                /// IntruderZone.Lamp numbers from L01 instead. The prefix is part of each literal.
                /// </summary>
                public static readonly Key L00_Off = "L00_Off";
                public static readonly Key L01_Alarm = "L01_Alarm";
                public static readonly Key L02_AlarmAck = "L02_AlarmAck";
                public static readonly Key L03_Reset = "L03_Reset";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// Parameters.Isa is a single key, distinct from the Isa class above that holds the
                /// choices. Inside Parameters the simple name Isa means this field, so code here
                /// that needs the class must write Alarm.Isa.
                /// </summary>
                public static readonly Key AutoReset = "AutoReset";
                public static readonly Key AutoSiren = "AutoSiren";
                public static readonly Key Diag1 = "Diag1";
                public static readonly Key Diag2 = "Diag2";
                public static readonly Key Isa = "Isa";
                public static readonly Key OptionSignalDiag = "OptionSignalDiag";
                public static readonly Key SignalType = "SignalType";
                public static readonly Key TimerReset = "TimerReset";
                public static readonly Key TimerSiren = "TimerSiren";
                public static readonly Key TitleAlarm = "TitleAlarm";
            }

            public static partial class State
            {
                /// <summary>
                /// Six states, S01_Idle to S06_Disabled; the numeric prefix orders them and belongs
                /// to the literal.
                /// </summary>
                public static readonly Key S01_Idle = "S01_Idle";
                public static readonly Key S02_Alarm = "S02_Alarm";
                public static readonly Key S03_AlarmAck = "S03_AlarmAck";
                public static readonly Key S04_AlarmGone = "S04_AlarmGone";
                public static readonly Key S05_Reset = "S05_Reset";
                public static readonly Key S06_Disabled = "S06_Disabled";
            }

            public static partial class Status
            {
                /// <summary>
                /// Status.Lamp is a single key that shares its name with the Lamp class above;
                /// inside Status the simple name Lamp means this field. The three Utc keys differ
                /// only in their AlarmOn, AlarmOff and AlarmAck suffix.
                /// </summary>
                public static readonly Key Lamp = "Lamp";
                public static readonly Key TimerReset = "TimerReset";
                public static readonly Key TimerSiren = "TimerSiren";
                public static readonly Key UtcAlarmAck = "UtcAlarmAck";
                public static readonly Key UtcAlarmOff = "UtcAlarmOff";
                public static readonly Key UtcAlarmOn = "UtcAlarmOn";
            }
        }

        public static partial class Comparator
        {
            public static partial class Action
            {
                /// <summary>
                /// Seven action keys. AboveHighThreashold and BelowLowThreashold carry exactly this
                /// form in their literals, so any lookup by string has to use them as written.
                /// </summary>
                public static readonly Key AboveHighThreashold = "AboveHighThreashold";
                public static readonly Key AboveHystLowTh = "AboveHystLowTh";
                public static readonly Key BelowHystHighTh = "BelowHystHighTh";
                public static readonly Key BelowLowThreashold = "BelowLowThreashold";
                public static readonly Key Disable = "Disable";
                public static readonly Key Inside = "Inside";
                public static readonly Key Outside = "Outside";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Four flags; Output is a single key with no counterpart in State.
                /// </summary>
                public static readonly Key DelayOffRunning = "DelayOffRunning";
                public static readonly Key DelayOnRunning = "DelayOnRunning";
                public static readonly Key InputInvalid = "InputInvalid";
                public static readonly Key Output = "Output";
            }

            public static partial class InputMode
            {
                /// <summary>
                /// Two input modes numbered M00 and M01, with the prefix part of each literal.
                /// </summary>
                public static readonly Key M00_Value = "M00_Value";
                public static readonly Key M01_ValueOrDefault = "M01_ValueOrDefault";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// Parameters holds twenty keys, and inside Parameters the simple name Mode means
                /// the field here. RefHighHysPer and RefLowHysPer recur in Status as separate
                /// fields with equal literals.
                /// </summary>
                public static readonly Key ConfigFlags = "ConfigFlags";
                public static readonly Key LimitMax = "LimitMax";
                public static readonly Key LimitMin = "LimitMin";
                public static readonly Key DelayOff = "DelayOff";
                public static readonly Key DelayOn = "DelayOn";
                public static readonly Key InDef = "InDef";
                public static readonly Key LabelUnit = "LabelUnit";
                public static readonly Key Mode = "Mode";
                public static readonly Key OutputValueHigh = "OutputValueHigh";
                public static readonly Key OutputValueLow = "OutputValueLow";
                public static readonly Key RefHigh = "RefHigh";
                public static readonly Key RefHighHysPer = "RefHighHysPer";
                public static readonly Key RefLow = "RefLow";
                public static readonly Key RefLowHysPer = "RefLowHysPer";
                public static readonly Key RefMax = "RefMax";
                public static readonly Key RefMin = "RefMin";
                public static readonly Key Resolution = "Resolution";
                public static readonly Key SignalModeInput = "SignalModeInput";
                public static readonly Key SignalModeReferenceHigh = "SignalModeReferenceHigh";
                public static readonly Key SignalModeReferenceLow = "SignalModeReferenceLow";
            }

            public static partial class State
            {
                /// <summary>
                /// Six states numbered S01 to S06. S03_DelayOn and S04_DelayOff share words with
                /// the DelayOnRunning and DelayOffRunning flags but are separate keys.
                /// </summary>
                public static readonly Key S01_Off = "S01_Off";
                public static readonly Key S02_On = "S02_On";
                public static readonly Key S03_DelayOn = "S03_DelayOn";
                public static readonly Key S04_DelayOff = "S04_DelayOff";
                public static readonly Key S05_Disabled = "S05_Disabled";
                public static readonly Key S06_InputInvalid = "S06_InputInvalid";
            }

            public static partial class Status
            {
                /// <summary>
                /// Status holds twelve keys: the two Live delays, the Ref values, and RefHighHys
                /// and RefLowHys, which Parameters lacks, beside the Per keys the two classes
                /// share. Status.Mode and Parameters.Mode are separate fields.
                /// </summary>
                public static readonly Key DelayOffLive = "DelayOffLive";
                public static readonly Key DelayOnLive = "DelayOnLive";
                public static readonly Key InputValue = "InputValue";
                public static readonly Key Mode = "Mode";
                public static readonly Key RefDelayOff = "RefDelayOff";
                public static readonly Key RefDelayOn = "RefDelayOn";
                public static readonly Key RefHigh = "RefHigh";
                public static readonly Key RefHighHys = "RefHighHys";
                public static readonly Key RefHighHysPer = "RefHighHysPer";
                public static readonly Key RefLow = "RefLow";
                public static readonly Key RefLowHys = "RefLowHys";
                public static readonly Key RefLowHysPer = "RefLowHysPer";
            }
        }

        public static partial class Counter
        {
            public static partial class Action
            {
                /// <summary>
                /// Add1_2_3 and Sub1_2_3 are single keys each; the digits and underscores are part
                /// of the literal.
                /// </summary>
                public static readonly Key Add1_2_3 = "Add1_2_3";
                public static readonly Key Freeze = "Freeze";
                public static readonly Key Set = "Set";
                public static readonly Key Sub1_2_3 = "Sub1_2_3";
                public static readonly Key Unfreeze = "Unfreeze";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Flag.Running and State.S01_Running are different keys, as are Flag.Frozen and
                /// State.S02_Frozen.
                /// </summary>
                public static readonly Key Frozen = "Frozen";
                public static readonly Key RollOver = "RollOver";
                public static readonly Key Running = "Running";
            }

            public static partial class Mode
            {
                /// <summary>
                /// Inside Counter.Mode the simple name Counter means the field below, not the
                /// enclosing Counter class, so code placed in Mode that needs the class must name
                /// it in full.
                /// </summary>
                public static readonly Key Adjustable = "Adjustable";
                public static readonly Key Counter = "Counter";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// Parameters.Mode is a single key, separate from the Mode class above; inside
                /// Parameters the simple name Mode means this field. Parameters.RollOver and
                /// Flag.RollOver share a literal.
                /// </summary>
                public static readonly Key LabelUnit = "LabelUnit";
                public static readonly Key LimitMax = "LimitMax";
                public static readonly Key LimitMin = "LimitMin";
                public static readonly Key Mode = "Mode";
                public static readonly Key Resolution = "Resolution";
                public static readonly Key RollOver = "RollOver";
            }

            public static partial class State
            {
                /// <summary>
                /// Two states, S01_Running and S02_Frozen, numbered from S01 like the other state
                /// groups.
                /// </summary>
                public static readonly Key S01_Running = "S01_Running";
                public static readonly Key S02_Frozen = "S02_Frozen";
            }

            public static partial class Status
            {
                /// <summary>
                /// Status pairs values with an Inv form, Value with ValueInv and ValueInput with
                /// ValueInputInv, while ValueAdj has none. The two Utc keys use the words of the
                /// Freeze and Unfreeze actions.
                /// </summary>
                public static readonly Key AdjRollover = "AdjRollover";
                public static readonly Key UtcFreeze = "UtcFreeze";
                public static readonly Key UtcUnfreeze = "UtcUnfreeze";
                public static readonly Key Value = "Value";
                public static readonly Key ValueAdj = "ValueAdj";
                public static readonly Key ValueInput = "ValueInput";
                public static readonly Key ValueInputInv = "ValueInputInv";
                public static readonly Key ValueInv = "ValueInv";
            }
        }

        public static partial class CounterAlarm
        {
            public static partial class Action
            {
                /// <summary>
                /// Twelve actions. The eight threshold actions come in Set and Add pairs for count
                /// warning, count alarm, time warning and time alarm; the rest are start, stop,
                /// toggle and clear.
                /// </summary>
                public static readonly Key ClearAlarm = "ClearAlarm";
                public static readonly Key ToggleCounting = "ToggleCounting";
                public static readonly Key SetCountWarning = "SetCountWarning";
                public static readonly Key AddCountWarning = "AddCountWarning";
                public static readonly Key SetCountAlarm = "SetCountAlarm";
                public static readonly Key AddCountAlarm = "AddCountAlarm";
                public static readonly Key SetTimeWarning = "SetTimeWarning";
                public static readonly Key AddTimeWarning = "AddTimeWarning";
                public static readonly Key SetTimeAlarm = "SetTimeAlarm";
                public static readonly Key AddTimeAlarm = "AddTimeAlarm";
                public static readonly Key StartCounting = "StartCounting";
                public static readonly Key StopCounting = "StopCounting";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Eight flags. WaringAbove and WaringAboveAck carry exactly this form in their
                /// literals, while State uses S04_WarningAbove, so the flag and state literals
                /// differ.
                /// </summary>
                public static readonly Key AlarmAbove = "AlarmAbove";
                public static readonly Key AlarmAboveAck = "AlarmAboveAck";
                public static readonly Key AlarmAck = "AlarmAck";
                public static readonly Key Inactivity = "Inactivity";
                public static readonly Key Running = "Running";
                public static readonly Key Stop = "Stop";
                public static readonly Key WaringAbove = "WaringAbove";
                public static readonly Key WaringAboveAck = "WaringAboveAck";
            }

            public static partial class Lamp
            {
                /// <summary>
                /// Four lamps numbered L00 to L03, with the same literals as HourCounter.Lamp but
                /// as separate fields.
                /// </summary>
                public static readonly Key L00_Off = "L00_Off";
                public static readonly Key L01_Warning = "L01_Warning";
                public static readonly Key L02_Alarm = "L02_Alarm";
                public static readonly Key L03_AlarmAck = "L03_AlarmAck";
            }

            public static partial class Mode
            {
                /// <summary>
                /// Eight modes listed alphabetically; CountWithLimit and RateWithLimit are separate
                /// keys from Count and Rate.
                /// </summary>
                public static readonly Key Count = "Count";
                public static readonly Key CountRate = "CountRate";
                public static readonly Key CountWithLimit = "CountWithLimit";
                public static readonly Key Duration = "Duration";
                public static readonly Key Period = "Period";
                public static readonly Key Rate = "Rate";
                public static readonly Key RateWithLimit = "RateWithLimit";
                public static readonly Key Time = "Time";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// Nineteen parameters. TimeUnit here is a single key, while the TimeUnit class
                /// below holds the four units; inside Parameters the simple name TimeUnit means
                /// this field.
                /// </summary>
                public static readonly Key ControlMode = "ControlMode";
                public static readonly Key CountAlarm = "CountAlarm";
                public static readonly Key CountLabel = "CountLabel";
                public static readonly Key CountMax = "CountMax";
                public static readonly Key CountMin = "CountMin";
                public static readonly Key CountResolution = "CountResolution";
                public static readonly Key CountWarning = "CountWarning";
                public static readonly Key InactivityThres = "InactivityThres";
                public static readonly Key InactivityUnit = "InactivityUnit";
                public static readonly Key StartWhenAck = "StartWhenAck";
                public static readonly Key StopWhenAlarm = "StopWhenAlarm";
                public static readonly Key TimeAlarm = "TimeAlarm";
                public static readonly Key TimeMax = "TimeMax";
                public static readonly Key TimeMin = "TimeMin";
                public static readonly Key TimeResolution = "TimeResolution";
                public static readonly Key TimeUnit = "TimeUnit";
                public static readonly Key TimeWarning = "TimeWarning";
                public static readonly Key TimedAlgorithm = "TimedAlgorithm";
                public static readonly Key TitleAlarm = "TitleAlarm";
            }

            public static partial class State
            {
                /// <summary>
                /// Ten states numbered S01 to S10. Above the limits both warning and alarm have an
                /// Ack state, while below only the alarm has one, S10_AlarmBelowAck.
                /// </summary>
                public static readonly Key S01_Stopped = "S01_Stopped";
                public static readonly Key S02_Running = "S02_Running";
                public static readonly Key S03_Inactivity = "S03_Inactivity";
                public static readonly Key S04_WarningAbove = "S04_WarningAbove";
                public static readonly Key S05_WarningAboveAck = "S05_WarningAboveAck";
                public static readonly Key S06_AlarmAbove = "S06_AlarmAbove";
                public static readonly Key S07_AlarmAboveAck = "S07_AlarmAboveAck";
                public static readonly Key S08_WarningBelow = "S08_WarningBelow";
                public static readonly Key S09_AlarmBelow = "S09_AlarmBelow";
                public static readonly Key S10_AlarmBelowAck = "S10_AlarmBelowAck";
            }

            public static partial class Status
            {
                /// <summary>
                /// Nine status keys: two deltas, the count value, the lamp and five Utc keys. The
                /// Utc keys reuse the words of the alarm flags and of the start and stop actions.
                /// </summary>
                public static readonly Key CountDelta = "CountDelta";
                public static readonly Key CountValue = "CountValue";
                public static readonly Key Lamp = "Lamp";
                public static readonly Key TimeDelta = "TimeDelta";
                public static readonly Key UtcAlarmAck = "UtcAlarmAck";
                public static readonly Key UtcAlarmOff = "UtcAlarmOff";
                public static readonly Key UtcAlarmOn = "UtcAlarmOn";
                public static readonly Key UtcStart = "UtcStart";
                public static readonly Key UtcStop = "UtcStop";
            }

            public static partial class TimeUnit
            {
                /// <summary>
                /// Four unit keys in upper case, with the UNIT_ prefix kept in the literal.
                /// HourCounter.TimeUnit declares the same four literals as separate fields.
                /// </summary>
                public static readonly Key UNIT_DAY = "UNIT_DAY";
                public static readonly Key UNIT_HOUR = "UNIT_HOUR";
                public static readonly Key UNIT_MIN = "UNIT_MIN";
                public static readonly Key UNIT_SEC = "UNIT_SEC";
            }
        }

        public static partial class DctOutputAnalog
        {
            public static partial class Action
            {
                /// <summary>
                /// Unlike the non-partial classes of DctOutputDigital, these classes are partial,
                /// so more DctOutputAnalog keys may be declared in other files. The eleven actions
                /// carry no numeric prefix and are sorted alphabetically.
                /// </summary>
                public static readonly Key DisableOff = "DisableOff";
                public static readonly Key DisableOn = "DisableOn";
                public static readonly Key DisableOnTimeout = "DisableOnTimeout";
                public static readonly Key DisableToggleTimeout = "DisableToggleTimeout";
                public static readonly Key ForceOff = "ForceOff";
                public static readonly Key ForceOn = "ForceOn";
                public static readonly Key RequestReloadDataFromDevice = "RequestReloadDataFromDevice";
                public static readonly Key SetActivateForce = "SetActivateForce";
                public static readonly Key SetForce = "SetForce";
                public static readonly Key ToggleDisable = "ToggleDisable";
                public static readonly Key ToggleForceControl = "ToggleForceControl";
            }

            public static partial class DisableMode
            {
                /// <summary>
                /// The same three Val literals as AnalogOutput10V.DisableMode and
                /// DctOutputDigital.Parameters.DisableMode, declared again as separate fields.
                /// </summary>
                public static readonly Key Val0_DisableInput = "Val0_DisableInput";
                public static readonly Key Val1_DisableCalendar = "Val1_DisableCalendar";
                public static readonly Key Val2_DisableInputCalendar = "Val2_DisableInputCalendar";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Only two flags here, InputSignalOver and InputSignalUnder.
                /// </summary>
                public static readonly Key InputSignalOver = "InputSignalOver";
                public static readonly Key InputSignalUnder = "InputSignalUnder";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// The same twelve parameter literals as AnalogOutput10V.Parameters, in
                /// alphabetical order. Parameters.DisableMode is one key while the DisableMode
                /// class above holds its values; inside Parameters the simple name DisableMode
                /// means this field.
                /// </summary>
                public static readonly Key DefaultForce = "DefaultForce";
                public static readonly Key DefaultInput = "DefaultInput";
                public static readonly Key DisableMode = "DisableMode";
                public static readonly Key InputMax = "InputMax";
                public static readonly Key InputMin = "InputMin";
                public static readonly Key InputMode = "InputMode";
                public static readonly Key LabelUnit = "LabelUnit";
                public static readonly Key Resolution = "Resolution";
                public static readonly Key Settings = "Settings";
                public static readonly Key TimerDisable = "TimerDisable";
                public static readonly Key TimerRefresh = "TimerRefresh";
                public static readonly Key TimerWaitForWrite = "TimerWaitForWrite";
            }

            public static partial class State
            {
                /// <summary>
                /// Three states with the same literals as the other DCT outputs, each reached
                /// through its own class.
                /// </summary>
                public static readonly Key S01_Running = "S01_Running";
                public static readonly Key S02_Disabled = "S02_Disabled";
                public static readonly Key S03_Forced = "S03_Forced";
            }

            public static partial class Status
            {
                /// <summary>
                /// Status adds ValueInput to the five keys of DctOutputMultistate.Status. The Live
                /// suffix keeps the two timers apart from the TimerDisable and TimerRefresh keys of
                /// Parameters.
                /// </summary>
                public static readonly Key TimerDisableLive = "TimerDisableLive";
                public static readonly Key TimerRefreshLive = "TimerRefreshLive";
                public static readonly Key ValueDisable = "ValueDisable";
                public static readonly Key ValueForce = "ValueForce";
                public static readonly Key ValueInput = "ValueInput";
                public static readonly Key ValueOutput = "ValueOutput";
            }
        }

        public static partial class HourCounter
        {
            public static partial class Action
            {
                /// <summary>
                /// Five actions: Ack, three disable keys and SetTime. Unlike Calendar.Action there
                /// is no timeout variant of the disable keys.
                /// </summary>
                public static readonly Key Ack = "Ack";
                public static readonly Key DisableOff = "DisableOff";
                public static readonly Key DisableOn = "DisableOn";
                public static readonly Key DisableToggle = "DisableToggle";
                public static readonly Key SetTime = "SetTime";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Five flags; OnOff is a single key, as is each threshold flag.
                /// </summary>
                public static readonly Key AlarmAck = "AlarmAck";
                public static readonly Key AlarmThreshold = "AlarmThreshold";
                public static readonly Key Disable = "Disable";
                public static readonly Key OnOff = "OnOff";
                public static readonly Key WarningThreshold = "WarningThreshold";
            }

            public static partial class InputMode
            {
                /// <summary>
                /// Three input mode keys without a numeric prefix, unlike the M00 and M01 keys of
                /// Comparator.InputMode.
                /// </summary>
                public static readonly Key Always = "Always";
                public static readonly Key CountWhenOff = "CountWhenOff";
                public static readonly Key CountWhenOn = "CountWhenOn";
            }

            public static partial class Lamp
            {
                /// <summary>
                /// Four lamps numbered L00 to L03, with the same literals as CounterAlarm.Lamp.
                /// </summary>
                public static readonly Key L00_Off = "L00_Off";
                public static readonly Key L01_Warning = "L01_Warning";
                public static readonly Key L02_Alarm = "L02_Alarm";
                public static readonly Key L03_AlarmAck = "L03_AlarmAck";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// Seven parameters. InputMode and TimeUnit here are single keys that share their
                /// names with the classes of the same name, and inside Parameters these simple
                /// names mean the fields.
                /// </summary>
                public static readonly Key AlarmLimit = "AlarmLimit";
                public static readonly Key InputMode = "InputMode";
                public static readonly Key LimitMax = "LimitMax";
                public static readonly Key Resolution = "Resolution";
                public static readonly Key TimeUnit = "TimeUnit";
                public static readonly Key TitleAlarm = "TitleAlarm";
                public static readonly Key WarningLimit = "WarningLimit";
            }

            public static partial class State
            {
                /// <summary>
                /// Nine states. After the three plain states Off, On and Disabled, S04 to S09 come
                /// in Off and On pairs for warning, alarm and acknowledged alarm.
                /// </summary>
                public static readonly Key S01_Off = "S01_Off";
                public static readonly Key S02_On = "S02_On";
                public static readonly Key S03_Disabled = "S03_Disabled";
                public static readonly Key S04_WarningOff = "S04_WarningOff";
                public static readonly Key S05_WarningOn = "S05_WarningOn";
                public static readonly Key S06_AlarmOff = "S06_AlarmOff";
                public static readonly Key S07_AlarmOn = "S07_AlarmOn";
                public static readonly Key S08_AlarmAckOff = "S08_AlarmAckOff";
                public static readonly Key S09_AlarmAckOn = "S09_AlarmAckOn";
            }

            public static partial class Status
            {
                /// <summary>
                /// Value and ValueSec are two keys; the Sec suffix is part of the literal.
                /// </summary>
                public static readonly Key Lamp = "Lamp";
                public static readonly Key Value = "Value";
                public static readonly Key ValueSec = "ValueSec";
            }

            public static partial class TimeUnit
            {
                /// <summary>
                /// The same four unit literals as CounterAlarm.TimeUnit, declared again here.
                /// </summary>
                public static readonly Key UNIT_DAY = "UNIT_DAY";
                public static readonly Key UNIT_HOUR = "UNIT_HOUR";
                public static readonly Key UNIT_MIN = "UNIT_MIN";
                public static readonly Key UNIT_SEC = "UNIT_SEC";
            }
        }

        public static partial class IntruderMain
        {
            public static partial class Action
            {
                /// <summary>
                /// The same six action literals as IntruderZone.Action, as separate fields.
                /// </summary>
                public static readonly Key Ack = "Ack";
                public static readonly Key Arming = "Arming";
                public static readonly Key DisableOff = "DisableOff";
                public static readonly Key DisableOn = "DisableOn";
                public static readonly Key Disarming = "Disarming";
                public static readonly Key ResetTimeout = "ResetTimeout";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Twenty-five flags, mostly in five groups of three for battery low,
                /// interconnection, key, time programmed and black box. Each group has ToArming and
                /// ToDisarming forms beside an Out form, except battery low, whose first key has no
                /// suffix.
                /// </summary>
                public static readonly Key AllArmed = "AllArmed";
                public static readonly Key AllDisarmed = "AllDisarmed";
                public static readonly Key AllDisarmedPartially = "AllDisarmedPartially";
                public static readonly Key AllInTestOff = "AllInTestOff";
                public static readonly Key AllInTestOn = "AllInTestOn";
                public static readonly Key ArmedBatteryLow = "ArmedBatteryLow";
                public static readonly Key ArmedBatteryLowToArming = "ArmedBatteryLowToArming";
                public static readonly Key ArmedBatteryLowToDisarming = "ArmedBatteryLowToDisarming";
                public static readonly Key ArmedInterconnectionOut = "ArmedInterconnectionOut";
                public static readonly Key ArmedInterconnectionToArming = "ArmedInterconnectionToArming";
                public static readonly Key ArmedInterconnectionToDisarming = "ArmedInterconnectionToDisarming";
                public static readonly Key ArmedKeyOut = "ArmedKeyOut";
                public static readonly Key ArmedKeyToArming = "ArmedKeyToArming";
                public static readonly Key ArmedKeyToDisarming = "ArmedKeyToDisarming";
                public static readonly Key ArmedTimeProgammedOut = "ArmedTimeProgammedOut";
                public static readonly Key ArmedTimeProgammedToArming = "ArmedTimeProgammedToArming";
                public static readonly Key ArmedTimeProgammedToDisarming = "ArmedTimeProgammedToDisarming";
                public static readonly Key BlackBoxOut = "BlackBoxOut";
                public static readonly Key BlackBoxToArming = "BlackBoxToArming";
                public static readonly Key BlackBoxToDisarming = "BlackBoxToDisarming";
                public static readonly Key DisarmedMultipeSector = "DisarmedMultipeSector";
                public static readonly Key DisarmedOneSector = "DisarmedOneSector";
                public static readonly Key OnSiren = "OnSiren";
                public static readonly Key ResetAllOn = "ResetAllOn";
                public static readonly Key ResetAllTimer = "ResetAllTimer";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// Seven parameters: Diag1 to Diag4 with DiagOptions, TimerReset and TitleAlarm,
                /// all literals that IntruderZone.Parameters also declares.
                /// </summary>
                public static readonly Key Diag1 = "Diag1";
                public static readonly Key Diag2 = "Diag2";
                public static readonly Key Diag3 = "Diag3";
                public static readonly Key Diag4 = "Diag4";
                public static readonly Key DiagOptions = "DiagOptions";
                public static readonly Key TimerReset = "TimerReset";
                public static readonly Key TitleAlarm = "TitleAlarm";
            }

            public static partial class State
            {
                /// <summary>
                /// Twenty-one states that carry only a number, S01 to S21, in both field name and
                /// literal. IntruderZone.State declares S01 to S18 with equal literals as separate
                /// fields, so a state key is told apart only by the class it is reached through.
                /// </summary>
                public static readonly Key S01 = "S01";
                public static readonly Key S02 = "S02";
                public static readonly Key S03 = "S03";
                public static readonly Key S04 = "S04";
                public static readonly Key S05 = "S05";
                public static readonly Key S06 = "S06";
                public static readonly Key S07 = "S07";
                public static readonly Key S08 = "S08";
                public static readonly Key S09 = "S09";
                public static readonly Key S10 = "S10";
                public static readonly Key S11 = "S11";
                public static readonly Key S12 = "S12";
                public static readonly Key S13 = "S13";
                public static readonly Key S14 = "S14";
                public static readonly Key S15 = "S15";
                public static readonly Key S16 = "S16";
                public static readonly Key S17 = "S17";
                public static readonly Key S18 = "S18";
                public static readonly Key S19 = "S19";
                public static readonly Key S20 = "S20";
                public static readonly Key S21 = "S21";
            }

            public static partial class Status
            {
                /// <summary>
                /// A single status key. IntruderZone.Status declares the same TimerResetLive
                /// literal beside four others.
                /// </summary>
                public static readonly Key TimerResetLive = "TimerResetLive";
            }
        }

        public static partial class IntruderZone
        {
            public static partial class Action
            {
                /// <summary>
                /// The same six actions as IntruderMain.Action, as separate fields.
                /// </summary>
                public static readonly Key Ack = "Ack";
                public static readonly Key Arming = "Arming";
                public static readonly Key DisableOff = "DisableOff";
                public static readonly Key DisableOn = "DisableOn";
                public static readonly Key Disarming = "Disarming";
                public static readonly Key ResetTimeout = "ResetTimeout";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Nine flags. TimerArming, TimerDisarming, TimerReset and TimerSiren share their
                /// literals with the Parameters keys of the same names but are separate fields.
                /// </summary>
                public static readonly Key Ack = "Ack";
                public static readonly Key Alarm = "Alarm";
                public static readonly Key Armed = "Armed";
                public static readonly Key Disabled = "Disabled";
                public static readonly Key Siren = "Siren";
                public static readonly Key TimerArming = "TimerArming";
                public static readonly Key TimerDisarming = "TimerDisarming";
                public static readonly Key TimerReset = "TimerReset";
                public static readonly Key TimerSiren = "TimerSiren";
            }

            public static partial class Lamp
            {
                /// <summary>
                /// Five lamps numbered from L01, one higher than the L00 start of the Alarm,
                /// CounterAlarm and HourCounter lamps.
                /// </summary>
                public static readonly Key L01_Off = "L01_Off";
                public static readonly Key L02_Armed = "L02_Armed";
                public static readonly Key L03_Disarming = "L03_Disarming";
                public static readonly Key L04_Alarm = "L04_Alarm";
                public static readonly Key L05_Arming = "L05_Arming";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// Eleven parameters: AutoReset, the four Diag keys with DiagOptions, four timers
                /// and TitleAlarm.
                /// </summary>
                public static readonly Key AutoReset = "AutoReset";
                public static readonly Key Diag1 = "Diag1";
                public static readonly Key Diag2 = "Diag2";
                public static readonly Key Diag3 = "Diag3";
                public static readonly Key Diag4 = "Diag4";
                public static readonly Key DiagOptions = "DiagOptions";
                public static readonly Key TimerArming = "TimerArming";
                public static readonly Key TimerDisarming = "TimerDisarming";
                public static readonly Key TimerReset = "TimerReset";
                public static readonly Key TimerSiren = "TimerSiren";
                public static readonly Key TitleAlarm = "TitleAlarm";
            }

            public static partial class State
            {
                /// <summary>
                /// Eighteen numbered states, S01 to S18, with the same literals as the first
                /// eighteen of IntruderMain.State.
                /// </summary>
                public static readonly Key S01 = "S01";
                public static readonly Key S02 = "S02";
                public static readonly Key S03 = "S03";
                public static readonly Key S04 = "S04";
                public static readonly Key S05 = "S05";
                public static readonly Key S06 = "S06";
                public static readonly Key S07 = "S07";
                public static readonly Key S08 = "S08";
                public static readonly Key S09 = "S09";
                public static readonly Key S10 = "S10";
                public static readonly Key S11 = "S11";
                public static readonly Key S12 = "S12";
                public static readonly Key S13 = "S13";
                public static readonly Key S14 = "S14";
                public static readonly Key S15 = "S15";
                public static readonly Key S16 = "S16";
                public static readonly Key S17 = "S17";
                public static readonly Key S18 = "S18";
            }

            public static partial class Status
            {
                /// <summary>
                /// The Live suffix keeps the four status timers apart from the Parameters and Flag
                /// keys with the same base name.
                /// </summary>
                public static readonly Key Lamp = "Lamp";
                public static readonly Key TimerArmingLive = "TimerArmingLive";
                public static readonly Key TimerDisarmingLive = "TimerDisarmingLive";
                public static readonly Key TimerResetLive = "TimerResetLive";
                public static readonly Key TimerSirenLive = "TimerSirenLive";
            }
        }

        public static partial class Math
        {
            public static partial class Parameters
            {
                /// <summary>
                /// Math.Parameters is declared twice in this file: here with the nested DintTime
                /// class, and below with the Formula and Val keys. Being partial, both parts form
                /// one class, though DintTime itself is not partial. Within Function and its nested
                /// classes the simple name Math binds to this class, so code there that means
                /// System.Math must qualify it.
                /// </summary>
                public static class DintTime
                {
                    /// <summary>
                    /// Seven keys numbered S00 to S06. S05_DintTime60m and S06_DintTime1h are
                    /// distinct keys, each literal carrying its prefix.
                    /// </summary>
                    public static readonly Key S00_DintTime5m = "S00_DintTime5m";
                    public static readonly Key S01_DintTime10m = "S01_DintTime10m";
                    public static readonly Key S02_DintTime15m = "S02_DintTime15m";
                    public static readonly Key S03_DintTime20m = "S03_DintTime20m";
                    public static readonly Key S04_DintTime30m = "S04_DintTime30m";
                    public static readonly Key S05_DintTime60m = "S05_DintTime60m";
                    public static readonly Key S06_DintTime1h = "S06_DintTime1h";
                }
            }

            public static partial class Action
            {
                /// <summary>
                /// Twelve actions: On, Off and Toggle for each of the four numbered forces, with
                /// the number placed between Force and the verb in both name and literal.
                /// </summary>
                public static readonly Key Force1On = "Force1On";
                public static readonly Key Force1Off = "Force1Off";
                public static readonly Key Force1Toggle = "Force1Toggle";
                public static readonly Key Force2On = "Force2On";
                public static readonly Key Force2Off = "Force2Off";
                public static readonly Key Force2Toggle = "Force2Toggle";
                public static readonly Key Force3On = "Force3On";
                public static readonly Key Force3Off = "Force3Off";
                public static readonly Key Force3Toggle = "Force3Toggle";
                public static readonly Key Force4On = "Force4On";
                public static readonly Key Force4Off = "Force4Off";
                public static readonly Key Force4Toggle = "Force4Toggle";
            }

            public static partial class ConfigFlag
            {
                /// <summary>
                /// Three configuration flag keys, P1 to P3, each literal equal to its field name.
                /// </summary>
                public static readonly Key P1 = "P1";
                public static readonly Key P2 = "P2";
                public static readonly Key P3 = "P3";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Eight flags, Forced and Invalid for each of the four numbers.
                /// </summary>
                public static readonly Key Forced1 = "Forced1";
                public static readonly Key Forced2 = "Forced2";
                public static readonly Key Forced3 = "Forced3";
                public static readonly Key Forced4 = "Forced4";
                public static readonly Key Invalid1 = "Invalid1";
                public static readonly Key Invalid2 = "Invalid2";
                public static readonly Key Invalid3 = "Invalid3";
                public static readonly Key Invalid4 = "Invalid4";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// Formula1 to Formula4 and Val1 to Val4. Multigate.Parameters declares the same
                /// four Formula literals as separate fields.
                /// </summary>
                public static readonly Key Formula1 = "Formula1";
                public static readonly Key Formula2 = "Formula2";
                public static readonly Key Formula3 = "Formula3";
                public static readonly Key Formula4 = "Formula4";
                public static readonly Key Val1 = "Val1";
                public static readonly Key Val2 = "Val2";
                public static readonly Key Val3 = "Val3";
                public static readonly Key Val4 = "Val4";
            }

            public static partial class State
            {
                /// <summary>
                /// Three states, S01_Ok to S03_Error.
                /// </summary>
                public static readonly Key S01_Ok = "S01_Ok";
                public static readonly Key S02_Forced = "S02_Forced";
                public static readonly Key S03_Error = "S03_Error";
            }

            public static partial class Status
            {
                /// <summary>
                /// Sixteen status keys, four per number: Force, State, Value and the Inv form of
                /// Value (for example Value1 with Value1Inv).
                /// </summary>
                public static readonly Key Force1 = "Force1";
                public static readonly Key Force2 = "Force2";
                public static readonly Key Force3 = "Force3";
                public static readonly Key Force4 = "Force4";
                public static readonly Key State1 = "State1";
                public static readonly Key State2 = "State2";
                public static readonly Key State3 = "State3";
                public static readonly Key State4 = "State4";
                public static readonly Key Value1 = "Value1";
                public static readonly Key Value1Inv = "Value1Inv";
                public static readonly Key Value2 = "Value2";
                public static readonly Key Value2Inv = "Value2Inv";
                public static readonly Key Value3 = "Value3";
                public static readonly Key Value3Inv = "Value3Inv";
                public static readonly Key Value4 = "Value4";
                public static readonly Key Value4Inv = "Value4Inv";
            }
        }

        public static partial class Multigate
        {
            /// <summary>
            /// Interface is the one non-partial class of Multigate, so its thirteen keys cannot be
            /// extended from another file. They cover four formula outputs, seven logic operations
            /// and two masks.
            /// </summary>
            public static class Interface
            {
                public static readonly Key FormulaOutput1 = "FormulaOutput1";
                public static readonly Key FormulaOutput2 = "FormulaOutput2";
                public static readonly Key FormulaOutput3 = "FormulaOutput3";
                public static readonly Key FormulaOutput4 = "FormulaOutput4";
                public static readonly Key AndLogic = "AndLogic";
                public static readonly Key NandLogic = "NandLogic";
                public static readonly Key OrLogic = "OrLogic";
                public static readonly Key NorLogic = "NorLogic";
                public static readonly Key NotLogic = "NotLogic";
                public static readonly Key XorLogic = "XorLogic";
                public static readonly Key XnorLogic = "XnorLogic";
                public static readonly Key MaskAll = "MaskAll";
                public static readonly Key MaskAny = "MaskAny";
            }

            public static partial class Action
            {
                /// <summary>
                /// Eight actions: a ForceOff and a ForceOn toggle for each of the four numbers,
                /// with the number right after Toggle.
                /// </summary>
                public static readonly Key Toggle1ForceOff = "Toggle1ForceOff";
                public static readonly Key Toggle1ForceOn = "Toggle1ForceOn";
                public static readonly Key Toggle2ForceOff = "Toggle2ForceOff";
                public static readonly Key Toggle2ForceOn = "Toggle2ForceOn";
                public static readonly Key Toggle3ForceOff = "Toggle3ForceOff";
                public static readonly Key Toggle3ForceOn = "Toggle3ForceOn";
                public static readonly Key Toggle4ForceOff = "Toggle4ForceOff";
                public static readonly Key Toggle4ForceOn = "Toggle4ForceOn";
            }

            public static partial class ConfigFlag
            {
                /// <summary>
                /// Three keys, Enable2 to Enable4, numbered from 2.
                /// </summary>
                public static readonly Key Enable2 = "Enable2";
                public static readonly Key Enable3 = "Enable3";
                public static readonly Key Enable4 = "Enable4";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Sixteen flags: ForceOff, ForceOn, Invalid and OnOff for each of the four
                /// numbers, grouped by kind rather than by number.
                /// </summary>
                public static readonly Key ForceOff1 = "ForceOff1";
                public static readonly Key ForceOff2 = "ForceOff2";
                public static readonly Key ForceOff3 = "ForceOff3";
                public static readonly Key ForceOff4 = "ForceOff4";
                public static readonly Key ForceOn1 = "ForceOn1";
                public static readonly Key ForceOn2 = "ForceOn2";
                public static readonly Key ForceOn3 = "ForceOn3";
                public static readonly Key ForceOn4 = "ForceOn4";
                public static readonly Key Invalid1 = "Invalid1";
                public static readonly Key Invalid2 = "Invalid2";
                public static readonly Key Invalid3 = "Invalid3";
                public static readonly Key Invalid4 = "Invalid4";
                public static readonly Key OnOff1 = "OnOff1";
                public static readonly Key OnOff2 = "OnOff2";
                public static readonly Key OnOff3 = "OnOff3";
                public static readonly Key OnOff4 = "OnOff4";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// Formula1 to Formula4, with literals equal to those of Math.Parameters but as
                /// separate fields.
                /// </summary>
                public static readonly Key Formula1 = "Formula1";
                public static readonly Key Formula2 = "Formula2";
                public static readonly Key Formula3 = "Formula3";
                public static readonly Key Formula4 = "Formula4";
            }

            public static partial class State
            {
                /// <summary>
                /// Two states, S01_Off and S02_On.
                /// </summary>
                public static readonly Key S01_Off = "S01_Off";
                public static readonly Key S02_On = "S02_On";
            }

            public static partial class StateFormula
            {
                /// <summary>
                /// Five per-formula state keys without a numeric prefix. ForcedOff and ForcedOn
                /// differ in their literal from the ForceOff and ForceOn forms used in Flag.
                /// </summary>
                public static readonly Key ForcedOff = "ForcedOff";
                public static readonly Key ForcedOn = "ForcedOn";
                public static readonly Key Invalid = "Invalid";
                public static readonly Key Off = "Off";
                public static readonly Key On = "On";
            }

            public static partial class Status
            {
                /// <summary>
                /// State1 to State4, the same literals as part of Math.Status.
                /// </summary>
                public static readonly Key State1 = "State1";
                public static readonly Key State2 = "State2";
                public static readonly Key State3 = "State3";
                public static readonly Key State4 = "State4";
            }
        }

        public static partial class Sequence
        {
            public static partial class Action
            {
                /// <summary>
                /// Seven actions. Action.NextStep and Status.NextStep share a literal but are
                /// separate fields.
                /// </summary>
                public static readonly Key NextStep = "NextStep";
                public static readonly Key Pause = "Pause";
                public static readonly Key PreviousStep = "PreviousStep";
                public static readonly Key Restore = "Restore";
                public static readonly Key Start = "Start";
                public static readonly Key StartStop = "StartStop";
                public static readonly Key Stop = "Stop";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Four flags: Disabled, Paused, Recycle and Running.
                /// </summary>
                public static readonly Key Disabled = "Disabled";
                public static readonly Key Paused = "Paused";
                public static readonly Key Recycle = "Recycle";
                public static readonly Key Running = "Running";
            }

            public static partial class NewStartWorkMode
            {
                /// <summary>
                /// Three work mode keys. Inside Sequence.Parameters the simple name
                /// NewStartWorkMode means the field there, not this class.
                /// </summary>
                public static readonly Key FromCurrentStep = "FromCurrentStep";
                public static readonly Key FromFirstStep = "FromFirstStep";
                public static readonly Key Ignore = "Ignore";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// Six parameters; Steps recurs in Status as a separate field with the same
                /// literal.
                /// </summary>
                public static readonly Key AutoRecycle = "AutoRecycle";
                public static readonly Key DefaultStepDelay = "DefaultStepDelay";
                public static readonly Key NewStartWorkMode = "NewStartWorkMode";
                public static readonly Key Steps = "Steps";
                public static readonly Key TimerDisable = "TimerDisable";
                public static readonly Key TimerRecycle = "TimerRecycle";
            }

            public static partial class State
            {
                /// <summary>
                /// Eight states, S01 to S08. S06_Disabled and S07_DisabledTimeout are separate
                /// keys, as in SmartCalendar and Switch.
                /// </summary>
                public static readonly Key S01_Stopped = "S01_Stopped";
                public static readonly Key S02_Running = "S02_Running";
                public static readonly Key S03_Paused = "S03_Paused";
                public static readonly Key S04_WaitingStep = "S04_WaitingStep";
                public static readonly Key S05_Recycle = "S05_Recycle";
                public static readonly Key S06_Disabled = "S06_Disabled";
                public static readonly Key S07_DisabledTimeout = "S07_DisabledTimeout";
                public static readonly Key S08_End = "S08_End";
            }

            public static partial class Status
            {
                /// <summary>
                /// Step and Steps are two keys. The three Live timers take their base names from
                /// the disable, recycle and step timers.
                /// </summary>
                public static readonly Key Step = "Step";
                public static readonly Key Steps = "Steps";
                public static readonly Key TimerDisableLive = "TimerDisableLive";
                public static readonly Key TimerRecycleLive = "TimerRecycleLive";
                public static readonly Key TimerStepLive = "TimerStepLive";
                public static readonly Key NextStep = "NextStep";
            }
        }

        public static partial class Siren
        {
            public static partial class Action
            {
                /// <summary>
                /// Seven actions: ToggleReset, plus a TestOn and a TestOff toggle for each of the
                /// three sirens.
                /// </summary>
                public static readonly Key ToggleReset = "ToggleReset";
                public static readonly Key ToggleTestOffSiren1 = "ToggleTestOffSiren1";
                public static readonly Key ToggleTestOffSiren2 = "ToggleTestOffSiren2";
                public static readonly Key ToggleTestOffSiren3 = "ToggleTestOffSiren3";
                public static readonly Key ToggleTestOnSiren1 = "ToggleTestOnSiren1";
                public static readonly Key ToggleTestOnSiren2 = "ToggleTestOnSiren2";
                public static readonly Key ToggleTestOnSiren3 = "ToggleTestOnSiren3";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Twenty flags: Group, Input, Siren, TestOff, TestOn and Timeout for each of the
                /// numbers 1 to 3, plus Reset and ResetTimer.
                /// </summary>
                public static readonly Key Group1 = "Group1";
                public static readonly Key Group2 = "Group2";
                public static readonly Key Group3 = "Group3";
                public static readonly Key Input1 = "Input1";
                public static readonly Key Input2 = "Input2";
                public static readonly Key Input3 = "Input3";
                public static readonly Key Reset = "Reset";
                public static readonly Key ResetTimer = "ResetTimer";
                public static readonly Key Siren1 = "Siren1";
                public static readonly Key Siren2 = "Siren2";
                public static readonly Key Siren3 = "Siren3";
                public static readonly Key TestOff1 = "TestOff1";
                public static readonly Key TestOff2 = "TestOff2";
                public static readonly Key TestOff3 = "TestOff3";
                public static readonly Key TestOn1 = "TestOn1";
                public static readonly Key TestOn2 = "TestOn2";
                public static readonly Key TestOn3 = "TestOn3";
                public static readonly Key Timeout1 = "Timeout1";
                public static readonly Key Timeout2 = "Timeout2";
                public static readonly Key Timeout3 = "Timeout3";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// Eight parameters. TimerSiren1 to TimerSiren3 carry the number at the end, and
                /// Diag1, Diag2 and OptionSignalDiag repeat literals of Alarm.Parameters.
                /// </summary>
                public static readonly Key Diag1 = "Diag1";
                public static readonly Key Diag2 = "Diag2";
                public static readonly Key ForceOff = "ForceOff";
                public static readonly Key OptionSignalDiag = "OptionSignalDiag";
                public static readonly Key TimerReset = "TimerReset";
                public static readonly Key TimerSiren1 = "TimerSiren1";
                public static readonly Key TimerSiren2 = "TimerSiren2";
                public static readonly Key TimerSiren3 = "TimerSiren3";
            }

            public static partial class State
            {
                /// <summary>
                /// Five states, S01_Off to S05_TestOff.
                /// </summary>
                public static readonly Key S01_Off = "S01_Off";
                public static readonly Key S02_SirenOn = "S02_SirenOn";
                public static readonly Key S03_Reset = "S03_Reset";
                public static readonly Key S04_TestOn = "S04_TestOn";
                public static readonly Key S05_TestOff = "S05_TestOff";
            }

            public static partial class Status
            {
                /// <summary>
                /// Four running keys: one for the reset timer and one for each siren timer.
                /// </summary>
                public static readonly Key ResetTimerRunning = "ResetTimerRunning";
                public static readonly Key SirenTimer1Running = "SirenTimer1Running";
                public static readonly Key SirenTimer2Running = "SirenTimer2Running";
                public static readonly Key SirenTimer3Running = "SirenTimer3Running";
            }
        }

        public static partial class SmartCalendar
        {
            public static partial class Action
            {
                /// <summary>
                /// Five disable actions. ToggleDisable and ToggleDisableWithTimeout put Toggle
                /// first, unlike Calendar.Action.DisableToggle, so their literals differ.
                /// </summary>
                public static readonly Key DisableOff = "DisableOff";
                public static readonly Key DisableOn = "DisableOn";
                public static readonly Key DisableOnTimeout = "DisableOnTimeout";
                public static readonly Key ToggleDisable = "ToggleDisable";
                public static readonly Key ToggleDisableWithTimeout = "ToggleDisableWithTimeout";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// A single parameter key, TimerDisable.
                /// </summary>
                public static readonly Key TimerDisable = "TimerDisable";
            }

            public static partial class State
            {
                /// <summary>
                /// Three states; S03_DisabledTimeout is a separate key from S02_Disabled.
                /// </summary>
                public static readonly Key S01_Running = "S01_Running";
                public static readonly Key S02_Disabled = "S02_Disabled";
                public static readonly Key S03_DisabledTimeout = "S03_DisabledTimeout";
            }

            public static partial class Status
            {
                /// <summary>
                /// NextActivity, NextTime and the live disable timer.
                /// </summary>
                public static readonly Key NextActivity = "NextActivity";
                public static readonly Key NextTime = "NextTime";
                public static readonly Key TimerDisableLive = "TimerDisableLive";
            }

            public static partial class Tooltip
            {
                /// <summary>
                /// Three tooltip keys, one for each state, with Status at the front of each
                /// literal.
                /// </summary>
                public static readonly Key StatusDisable = "StatusDisable";
                public static readonly Key StatusDisableTimeout = "StatusDisableTimeout";
                public static readonly Key StatusRunning = "StatusRunning";
            }
        }

        public static partial class Switch
        {
            public static partial class Action
            {
                /// <summary>
                /// Sixteen actions in four groups: plain switching, ForceOn, ForceOff and Disable.
                /// The two Force groups each have On, Off and Toggle, while the plain and Disable
                /// groups add timeout variants, so each of those has five keys.
                /// </summary>
                public static readonly Key TurnOn = "TurnOn";
                public static readonly Key TurnOnWithTimeout = "TurnOnWithTimeout";
                public static readonly Key TurnOff = "TurnOff";
                public static readonly Key Toggle = "Toggle";
                public static readonly Key ToggleWithTimeout = "ToggleWithTimeout";
                public static readonly Key ForceOnOn = "ForceOnOn";
                public static readonly Key ForceOnOff = "ForceOnOff";
                public static readonly Key ForceOnToggle = "ForceOnToggle";
                public static readonly Key ForceOffOn = "ForceOffOn";
                public static readonly Key ForceOffOff = "ForceOffOff";
                public static readonly Key ForceOffToggle = "ForceOffToggle";
                public static readonly Key DisableOn = "DisableOn";
                public static readonly Key DisableOnTimeout = "DisableOnTimeout";
                public static readonly Key DisableOff = "DisableOff";
                public static readonly Key DisableOnToggle = "DisableOnToggle";
                public static readonly Key DisableOnToggleTimeout = "DisableOnToggleTimeout";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Six flags. Flag.Switch sits in a class nested in Switch, so inside Flag the
                /// simple name Switch means this field rather than the Function.Switch class.
                /// </summary>
                public static readonly Key Disable = "Disable";
                public static readonly Key DisableTimer = "DisableTimer";
                public static readonly Key EnergySave = "EnergySave";
                public static readonly Key ForceOff = "ForceOff";
                public static readonly Key ForceOn = "ForceOn";
                public static readonly Key Switch = "Switch";
            }

            public static partial class State
            {
                /// <summary>
                /// Seven states, S01 to S07. S03_OnTimeout and S07_DisabledTimeout are separate
                /// keys from S02_On and S06_Disabled.
                /// </summary>
                public static readonly Key S01_Off = "S01_Off";
                public static readonly Key S02_On = "S02_On";
                public static readonly Key S03_OnTimeout = "S03_OnTimeout";
                public static readonly Key S04_ForcedOff = "S04_ForcedOff";
                public static readonly Key S05_ForcedOn = "S05_ForcedOn";
                public static readonly Key S06_Disabled = "S06_Disabled";
                public static readonly Key S07_DisabledTimeout = "S07_DisabledTimeout";
            }
        }

        public static partial class System
        {
            public static partial class Parameters
            {
                /// <summary>
                /// Within Function and every class nested in it, the simple name System binds to
                /// this class instead of the System namespace, so code placed there that names a
                /// framework type must start with global::System. The eight keys are
                /// InternetConnectionServer, three Modbus timeouts, and IndexShort1 to IndexShort4.
                /// </summary>
                public static readonly Key InternetConnectionServer = "InternetConnectionServer";
                public static readonly Key TimeoutModbusRtu1 = "TimeoutModbusRtu1";
                public static readonly Key TimeoutModbusRtu2 = "TimeoutModbusRtu2";
                public static readonly Key TimeoutModbusTcp = "TimeoutModbusTcp";
                public static readonly Key IndexShort1 = "IndexShort1";
                public static readonly Key IndexShort2 = "IndexShort2";
                public static readonly Key IndexShort3 = "IndexShort3";
                public static readonly Key IndexShort4 = "IndexShort4";
            }
        }

        public static partial class Timer
        {
            public static partial class Delay
            {
                public static partial class Parameters
                {
                    /// <summary>
                    /// Within Function the simple name Timer binds to Function.Timer, so code there
                    /// that means a library timer type must qualify it. Delay.Parameters holds the
                    /// two delay timer keys.
                    /// </summary>
                    public static readonly Key TimerDelayOff = "TimerDelayOff";
                    public static readonly Key TimerDelayOn = "TimerDelayOn";
                }

                public static partial class State
                {
                    /// <summary>
                    /// Delay.State holds the six numbered state keys and also the two Live timer
                    /// keys, which have no numeric prefix. The paused states S05 and S06 share
                    /// words with the delay states S03 and S04.
                    /// </summary>
                    public static readonly Key S01_Off = "S01_Off";
                    public static readonly Key S02_On = "S02_On";
                    public static readonly Key S03_DelayOn = "S03_DelayOn";
                    public static readonly Key S04_DelayOff = "S04_DelayOff";
                    public static readonly Key S05_PausedDelayOn = "S05_PausedDelayOn";
                    public static readonly Key S06_PausedDelayOff = "S06_PausedDelayOff";
                    public static readonly Key TimerDelayOffLive = "TimerDelayOffLive";
                    public static readonly Key TimerDelayOnLive = "TimerDelayOnLive";
                }
            }

            public static partial class Interval
            {
                public static partial class Parameters
                {
                    /// <summary>
                    /// Interval.Parameters holds a single key, TimerInterval.
                    /// </summary>
                    public static readonly Key TimerInterval = "TimerInterval";
                }

                public static partial class State
                {
                    /// <summary>
                    /// Interval.State holds four numbered states and the TimerIntervalLive key,
                    /// laid out like Delay.State.
                    /// </summary>
                    public static readonly Key S01_Off = "S01_Off";
                    public static readonly Key S02_On = "S02_On";
                    public static readonly Key S03_PausedOn = "S03_PausedOn";
                    public static readonly Key S04_PausedOff = "S04_PausedOff";
                    public static readonly Key TimerIntervalLive = "TimerIntervalLive";
                }
            }
        }
    }
}
