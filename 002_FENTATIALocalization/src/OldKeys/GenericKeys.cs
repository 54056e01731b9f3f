/*
 * Names the localization lookup keys for three groups: sub-master modes, parameter group
 * categories, and function signal states. Each group is a static class that gives every key its
 * own public static readonly field. The field's value is built from a string literal through an
 * implicit conversion. Each group also declares its own Key type, derived from BaseKey, and its
 * own AllKey type, derived from AllKeysBase. Because each group has a separate Key type, the
 * compiler will not accept a key from one group where another group's key is expected, even when
 * the strings match.
 */
using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys {
    /// <summary>
    /// Keys for sub-master modes. These cover wired and wireless links, Modbus master and slave
    /// roles over RTU on COM1 and COM2 or over TCP/IP, and LoRa.
    /// </summary>
    public static class SubMasterModes {
        /// <summary>
        /// Assigning a string literal here goes through the implicit operator below. So each field
        /// holds a new Key whose oldResxKey is null. In every field of this file, the string equals
        /// the field name exactly, including case and underscores.
        /// </summary>
        public static readonly Key Wired = "Wired";
        public static readonly Key Wireless = "Wireless";
        /// <summary>
        /// The COM port number and the master or slave role are part of the string. Each
        /// combination is a separate key and needs its own field.
        /// </summary>
        public static readonly Key ModbusCom2MasterRTU = "ModbusCom2MasterRTU";
        public static readonly Key ModbusCom2SlaveRTU = "ModbusCom2SlaveRTU";
        public static readonly Key ModbusCom1MasterRTU = "ModbusCom1MasterRTU";
        public static readonly Key ModbusCom1SlaveRTU = "ModbusCom1SlaveRTU";
        public static readonly Key ModbusSlaveTCPIP = "ModbusSlaveTCPIP";
        public static readonly Key ModbusMasterTCPIP = "ModbusMasterTCPIP";
        public static readonly Key LoRa = "LoRa";

        /// <summary>
        /// C# runs static field initializers in textual order. Because this field comes after every
        /// key field, all keys are already assigned when the AllKey constructor runs. Moving this
        /// line above the keys would run that constructor while the fields below it are still null.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        /// <summary>
        /// Nested here so that SubMasterModes.Key is a different type from the Key classes in the
        /// other two groups. It adds no state of its own and passes everything to BaseKey.
        /// </summary>
        public class Key : BaseKey {
            /// <summary>
            /// oldResxKey defaults to null. A caller that builds a Key explicitly can supply an
            /// earlier BaseKey, but the field initializers above never do this.
            /// </summary>
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
            }

            /// <summary>
            /// Each conversion allocates a new Key. Two conversions of the same string give two
            /// separate instances, and whether they count as equal is left to BaseKey. A null
            /// string is passed straight to the constructor.
            /// </summary>
            public static implicit operator Key(string key) => new Key(key);
        }

        /// <summary>
        /// The only collection type for this group. Its single instance lives in the AllKeys field.
        /// </summary>
        public class AllKey : AllKeysBase {
            /// <summary>
            /// Passes false to AllKeysBase and takes no arguments of its own. The two other groups
            /// in this file use the same call.
            /// </summary>
            public AllKey() : base(false) {
            }
        }
    }

    /// <summary>
    /// Keys for the categories that parameter groups are sorted under. These cover presence and
    /// light sensing, energy saving, calendars and scenes, climate, sequences, clocks and colors.
    /// </summary>
    public static class ParameterGroupCategory {
        /// <summary>
        /// None is an ordinary key with the string "None", not a null field. Code that checks for
        /// "no category" should compare against this key rather than against null.
        /// </summary>
        public static readonly Key None = "None";
        public static readonly Key Pir = "Pir";
        public static readonly Key RoomPresenceOn = "RoomPresenceOn";
        public static readonly Key RoomPresenceOff = "RoomPresenceOff";
        public static readonly Key Luxmeter = "Luxmeter";
        /// <summary>
        /// RoomLuxmeter and Luxmeter are separate strings, so they stay separate keys. The Day,
        /// Night, On and Off variants below each add one more key.
        /// </summary>
        public static readonly Key RoomLuxmeter = "RoomLuxmeter";
        public static readonly Key LuxmeterDayOn = "LuxmeterDayOn";
        public static readonly Key LuxmeterDayOff = "LuxmeterDayOff";
        public static readonly Key LuxmeterNightOn = "LuxmeterNightOn";
        public static readonly Key LuxmeterNightOff = "LuxmeterNightOff";
        public static readonly Key EnergySaveActionA = "EnergySaveActionA";
        public static readonly Key EnergySaveActionB = "EnergySaveActionB";
        public static readonly Key EnergySave = "EnergySave";
        public static readonly Key Calendar = "Calendar";
        public static readonly Key Scenery = "Scenery";
        public static readonly Key CorridorLight = "CorridorLight";
        public static readonly Key Settings = "Settings";
        public static readonly Key DisableAutomatism = "DisableAutomatism";
        public static readonly Key Other = "Other";
        public static readonly Key TemperatureSettings = "TemperatureSettings";
        public static readonly Key Wind = "Wind";
        public static readonly Key Cooling = "Cooling";
        public static readonly Key Heating = "Heating";
        public static readonly Key ScenariosConfiguration = "ScenariosConfiguration";
        public static readonly Key TimerStatus = "TimerStatus";
        public static readonly Key AutomationSettings = "AutomationSettings";
        public static readonly Key OtherSettings = "OtherSettings";
        public static readonly Key Calibration = "Calibration";
        public static readonly Key ASequenceSettings = "ASequenceSettings";
        public static readonly Key BSequenceSettings = "BSequenceSettings";
        /// <summary>
        /// Scene numbers run from 1 to 5, and each one is written out as its own field. Supporting
        /// a sixth scene means adding a Scene6 field with the matching string.
        /// </summary>
        public static readonly Key Scene1 = "Scene1";
        public static readonly Key Scene2 = "Scene2";
        public static readonly Key Scene3 = "Scene3";
        public static readonly Key Scene4 = "Scene4";
        public static readonly Key Scene5 = "Scene5";
        /// <summary>
        /// The room luxmeter calibration keys are numbered 1 to 4. RoomLuxmeterZones is a separate
        /// key, not a fifth calibration entry.
        /// </summary>
        public static readonly Key RoomLuxmeterCal1 = "RoomLuxmeterCal1";
        public static readonly Key RoomLuxmeterCal2 = "RoomLuxmeterCal2";
        public static readonly Key RoomLuxmeterCal3 = "RoomLuxmeterCal3";
        public static readonly Key RoomLuxmeterCal4 = "RoomLuxmeterCal4";
        public static readonly Key RoomLuxmeterZones = "RoomLuxmeterZones";
        /// <summary>
        /// Actions of the A sequence, numbered 1 to 16. The number is part of the string, so
        /// "ASequenceSettingsAction10" and "ASequenceSettingsAction1" are different keys, even
        /// though one string starts with the other.
        /// </summary>
        public static readonly Key ASequenceSettingsAction1 = "ASequenceSettingsAction1";
        public static readonly Key ASequenceSettingsAction2 = "ASequenceSettingsAction2";
        public static readonly Key ASequenceSettingsAction3 = "ASequenceSettingsAction3";
        public static readonly Key ASequenceSettingsAction4 = "ASequenceSettingsAction4";
        public static readonly Key ASequenceSettingsAction5 = "ASequenceSettingsAction5";
        public static readonly Key ASequenceSettingsAction6 = "ASequenceSettingsAction6";
        public static readonly Key ASequenceSettingsAction7 = "ASequenceSettingsAction7";
        public static readonly Key ASequenceSettingsAction8 = "ASequenceSettingsAction8";
        public static readonly Key ASequenceSettingsAction9 = "ASequenceSettingsAction9";
        public static readonly Key ASequenceSettingsAction10 = "ASequenceSettingsAction10";
        public static readonly Key ASequenceSettingsAction11 = "ASequenceSettingsAction11";
        public static readonly Key ASequenceSettingsAction12 = "ASequenceSettingsAction12";
        public static readonly Key ASequenceSettingsAction13 = "ASequenceSettingsAction13";
        public static readonly Key ASequenceSettingsAction14 = "ASequenceSettingsAction14";
        public static readonly Key ASequenceSettingsAction15 = "ASequenceSettingsAction15";
        public static readonly Key ASequenceSettingsAction16 = "ASequenceSettingsAction16";
        /// <summary>
        /// Mirrors the A sequence list with the prefix "BSequence". It has the same count of 16 and
        /// the same numbering.
        /// </summary>
        public static readonly Key BSequenceSettingsAction1 = "BSequenceSettingsAction1";
        public static readonly Key BSequenceSettingsAction2 = "BSequenceSettingsAction2";
        public static readonly Key BSequenceSettingsAction3 = "BSequenceSettingsAction3";
        public static readonly Key BSequenceSettingsAction4 = "BSequenceSettingsAction4";
        public static readonly Key BSequenceSettingsAction5 = "BSequenceSettingsAction5";
        public static readonly Key BSequenceSettingsAction6 = "BSequenceSettingsAction6";
        public static readonly Key BSequenceSettingsAction7 = "BSequenceSettingsAction7";
        public static readonly Key BSequenceSettingsAction8 = "BSequenceSettingsAction8";
        public static readonly Key BSequenceSettingsAction9 = "BSequenceSettingsAction9";
        public static readonly Key BSequenceSettingsAction10 = "BSequenceSettingsAction10";
        public static readonly Key BSequenceSettingsAction11 = "BSequenceSettingsAction11";
        public static readonly Key BSequenceSettingsAction12 = "BSequenceSettingsAction12";
        public static readonly Key BSequenceSettingsAction13 = "BSequenceSettingsAction13";
        public static readonly Key BSequenceSettingsAction14 = "BSequenceSettingsAction14";
        public static readonly Key BSequenceSettingsAction15 = "BSequenceSettingsAction15";
        public static readonly Key BSequenceSettingsAction16 = "BSequenceSettingsAction16";
        /// <summary>
        /// Eight numbered RTC keys, RTC1 to RTC8. Like the other numbered runs, each one is a
        /// literal, and none of them is generated from an index.
        /// </summary>
        public static readonly Key RTC1 = "RTC1";
        public static readonly Key RTC2 = "RTC2";
        public static readonly Key RTC3 = "RTC3";
        public static readonly Key RTC4 = "RTC4";
        public static readonly Key RTC5 = "RTC5";
        public static readonly Key RTC6 = "RTC6";
        public static readonly Key RTC7 = "RTC7";
        public static readonly Key RTC8 = "RTC8";
        /// <summary>
        /// Eight numbered color keys. ColorTable after them is a separate key with its own string.
        /// </summary>
        public static readonly Key Color1 = "Color1";
        public static readonly Key Color2 = "Color2";
        public static readonly Key Color3 = "Color3";
        public static readonly Key Color4 = "Color4";
        public static readonly Key Color5 = "Color5";
        public static readonly Key Color6 = "Color6";
        public static readonly Key Color7 = "Color7";
        public static readonly Key Color8 = "Color8";
        public static readonly Key ColorTable = "ColorTable";

        /// <summary>
        /// Comes after the last key field, ColorTable. By textual initializer order, all 89 keys of
        /// this group are assigned before AllKey is built.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        /// <summary>
        /// This group's own Key type, with the same shape as the ones in the other two groups.
        /// </summary>
        public class Key : BaseKey {
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
            }

            /// <summary>
            /// Lets each field above be written as a bare string literal. Every such assignment
            /// creates a new instance with no old key.
            /// </summary>
            public static implicit operator Key(string key) => new Key(key);
        }

        /// <summary>
        /// Built once, through the AllKeys field above.
        /// </summary>
        public class AllKey : AllKeysBase {
            public AllKey() : base(false) {
            }
        }
    }

    /// <summary>
    /// Keys for the labels of function signal states. These include lighting, alarm and siren
    /// states, climate modes, shutter and tilt movement, sequences, timers, parking and overrides.
    /// </summary>
    public static class FunctionSignalStateOptions {
        public static readonly Key Undefined = "Undefined";
        public static readonly Key NoLabel = "NoLabel";
        public static readonly Key Enable = "Enable";
        public static readonly Key Disable = "Disable";
        public static readonly Key LightOn = "LightOn";
        public static readonly Key LightOff = "LightOff";
        public static readonly Key StartRecording = "StartRecording";
        public static readonly Key StopRecording = "StopRecording";
        public static readonly Key AlarmOff = "AlarmOff";
        public static readonly Key AlarmOn = "AlarmOn";
        public static readonly Key AlarmArmed = "AlarmArmed";
        public static readonly Key AlarmDisabled = "AlarmDisabled";
        public static readonly Key AlarmActive = "AlarmActive";
        public static readonly Key Disarmed = "Disarmed";
        public static readonly Key Armed = "Armed";
        public static readonly Key SetpointT1 = "SetpointT1";
        public static readonly Key SetpointT2 = "SetpointT2";
        public static readonly Key SetpointT3 = "SetpointT3";
        /// <summary>
        /// Off, On, GenericOff, GenericOn, TimerOff and TimerOn all carry different strings. They
        /// look up different entries, even where their meanings seem close.
        /// </summary>
        public static readonly Key Off = "Off";
        public static readonly Key S1 = "S1";
        public static readonly Key S2 = "S2";
        public static readonly Key S3 = "S3";
        public static readonly Key S4 = "S4";
        public static readonly Key S5 = "S5";
        public static readonly Key S100 = "S100";
        /// <summary>
        /// The percentage in each LeadsTo name is part of its string. There are ten keys in all,
        /// from 10 to 100 in steps of 10.
        /// </summary>
        public static readonly Key LeadsTo10 = "LeadsTo10";
        public static readonly Key LeadsTo20 = "LeadsTo20";
        public static readonly Key LeadsTo30 = "LeadsTo30";
        public static readonly Key LeadsTo40 = "LeadsTo40";
        public static readonly Key LeadsTo50 = "LeadsTo50";
        public static readonly Key LeadsTo60 = "LeadsTo60";
        public static readonly Key LeadsTo70 = "LeadsTo70";
        public static readonly Key LeadsTo80 = "LeadsTo80";
        public static readonly Key LeadsTo90 = "LeadsTo90";
        public static readonly Key LeadsTo100 = "LeadsTo100";
        public static readonly Key Start = "Start";
        /// <summary>
        /// Stop, STOP and eSTOP are three fields with three different strings, which differ by
        /// letter case or prefix. Renaming one to match another would give two fields the same key
        /// string.
        /// </summary>
        public static readonly Key Stop = "Stop";
        public static readonly Key ForceArming = "ForceArming";
        public static readonly Key EventArming = "EventArming";
        public static readonly Key EventDisarming = "EventDisarming";
        public static readonly Key Close = "Close";
        public static readonly Key Open = "Open";
        public static readonly Key SirenOn = "SirenOn";
        public static readonly Key SirenOff = "SirenOff";
        public static readonly Key AlarmPreAlarm = "AlarmPreAlarm";
        public static readonly Key AlarmArming = "AlarmArming";
        public static readonly Key AutomationDisabled = "AutomationDisabled";
        public static readonly Key NotActive = "NotActive";
        public static readonly Key NoAction = "NoAction";
        public static readonly Key GenericOff = "GenericOff";
        public static readonly Key GenericOn = "GenericOn";
        public static readonly Key SetPercentage = "SetPercentage";
        public static readonly Key SetScenery = "SetScenery";
        public static readonly Key TimerOff = "TimerOff";
        public static readonly Key TimerOn = "TimerOn";
        /// <summary>
        /// The lowercase e prefix is part of the string, so this key is separate from Start and
        /// StartSequence.
        /// </summary>
        public static readonly Key eSTART = "eSTART";
        public static readonly Key eSTOP = "eSTOP";
        public static readonly Key On = "On";
        public static readonly Key STOP = "STOP";
        public static readonly Key Play = "Play";
        public static readonly Key CoolActivation = "CoolActivation";
        public static readonly Key CoolDeactivation = "CoolDeactivation";
        public static readonly Key T1 = "T1";
        public static readonly Key T2 = "T2";
        public static readonly Key T3 = "T3";
        public static readonly Key HeatActivation = "HeatActivation";
        public static readonly Key HeatDeactivation = "HeatDeactivation";
        public static readonly Key MoveUp = "MoveUp";
        public static readonly Key MoveDown = "MoveDown";
        public static readonly Key AnticlockTilt = "AnticlockTilt";
        public static readonly Key ClockTilt = "ClockTilt";
        public static readonly Key MoveTilt = "MoveTilt";
        public static readonly Key FullyDown = "FullyDown";
        public static readonly Key FullyUp = "FullyUp";
        public static readonly Key FullyOpen = "FullyOpen";
        public static readonly Key FullyClosed = "FullyClosed";
        public static readonly Key Home = "Home";
        public static readonly Key FullyTilted = "FullyTilted";
        /// <summary>
        /// The digit in each AlarmZone string is part of the key text. Field order does not change
        /// any string, so reordering or renumbering these fields changes which entry each one names
        /// only if the literal itself is edited.
        /// </summary>
        public static readonly Key AlarmZone_0_DeactivatedNoSensorActive = "AlarmZone_0_DeactivatedNoSensorActive";
        public static readonly Key AlarmZone_1_DeactivatedWithSensorActive = "AlarmZone_1_DeactivatedWithSensorActive";
        public static readonly Key AlarmZone_2_Arming = "AlarmZone_2_Arming";
        public static readonly Key AlarmZone_3_Warning = "AlarmZone_3_Warning";
        public static readonly Key AlarmZone_4_Armed = "AlarmZone_4_Armed";
        public static readonly Key AlarmZone_6_Prealarm = "AlarmZone_6_Prealarm";
        public static readonly Key AlarmZone_7_Alarm = "AlarmZone_7_Alarm";
        /// <summary>
        /// Alarm main-panel states use their own "AlarmMain" prefix. They stay separate from the
        /// zone keys above, even where the state suffix matches, as in AlarmMain_2_Arming and
        /// AlarmZone_2_Arming.
        /// </summary>
        public static readonly Key AlarmMain_0_DeactivatedNoSensorActive = "AlarmMain_0_DeactivatedNoSensorActive";
        public static readonly Key AlarmMain_1_DeactivatedWithSensorActive = "AlarmMain_1_DeactivatedWithSensorActive";
        public static readonly Key AlarmMain_2_Arming = "AlarmMain_2_Arming";
        public static readonly Key AlarmMain_5_Warning = "AlarmMain_5_Warning";
        public static readonly Key AlarmMain_4_Armed = "AlarmMain_4_Armed";
        public static readonly Key AlarmMain_6_Prealarm = "AlarmMain_6_Prealarm";
        public static readonly Key AlarmMain_7_Alarm = "AlarmMain_7_Alarm";
        public static readonly Key AlarmMain_3_AllArmed = "AlarmMain_3_AllArmed";
        public static readonly Key AlarmMain_8_Acknowledgment = "AlarmMain_8_Acknowledgment";
        public static readonly Key CarReady = "CarReady";
        public static readonly Key HeatOn = "HeatOn";
        public static readonly Key CoolOn = "CoolOn";
        public static readonly Key HeatAndCool = "HeatAndCool";
        public static readonly Key StopSequence = "StopSequence";
        public static readonly Key StartSequence = "StartSequence";
        public static readonly Key PauseSequence = "PauseSequence";
        public static readonly Key RestoreSequence = "RestoreSequence";
        public static readonly Key SetLux = "SetLux";
        public static readonly Key Movement = "Movement";
        public static readonly Key MovementAndTilt = "MovementAndTilt";
        public static readonly Key Running = "Running";
        public static readonly Key ResetUp = "ResetUp";
        public static readonly Key ResetDown = "ResetDown";
        public static readonly Key AnalogueInputError = "AnalogueInputError";
        public static readonly Key PidRunning = "PidRunning";
        public static readonly Key Reverse = "Reverse";
        public static readonly Key Opening = "Opening";
        public static readonly Key Closing = "Closing";
        public static readonly Key Toggle = "Toggle";
        public static readonly Key ManualAuto = "ManualAuto";
        public static readonly Key ManualAutoTimeout = "ManualAutoTimeout";
        public static readonly Key Manual = "Manual";
        public static readonly Key StartSequenceA = "StartSequenceA";
        public static readonly Key StartSequenceB = "StartSequenceB";
        /// <summary>
        /// Parking keys such as Free, AllOccupied and OverrideTotalAvailableBays share this group
        /// with every other signal state. Nothing in the type separates them.
        /// </summary>
        public static readonly Key OverrideTotalAvailableBays = "OverrideTotalAvailableBays";
        public static readonly Key ResetOpen = "ResetOpen";
        public static readonly Key ResetClose = "ResetClose";
        public static readonly Key Free = "Free";
        public static readonly Key AllOccupied = "AllOccupied";
        /// <summary>
        /// Override100 and Override10 are separate strings. ReleaseOverride is its own key and is
        /// not derived from either of them.
        /// </summary>
        public static readonly Key Override100 = "Override100";
        public static readonly Key Override10 = "Override10";
        public static readonly Key ReleaseOverride = "ReleaseOverride";

        /// <summary>
        /// Placed after ReleaseOverride, the last key. Static initialization order therefore
        /// assigns every key field of this class before AllKey is built.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        /// <summary>
        /// This group's Key type, distinct from the other two. A SubMasterModes or
        /// ParameterGroupCategory key does not convert to it.
        /// </summary>
        public class Key : BaseKey {
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
            }

            /// <summary>
            /// Every literal in this class reaches BaseKey through this operator, with oldResxKey
            /// left null.
            /// </summary>
            public static implicit operator Key(string key) => new Key(key);
        }

        /// <summary>
        /// Holds the collection for this group. Its constructor is the same as in the other two
        /// groups.
        /// </summary>
        public class AllKey : AllKeysBase {
            public AllKey() : base(false) {
            }
        }
    }
}
