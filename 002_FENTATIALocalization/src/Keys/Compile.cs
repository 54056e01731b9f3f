/*
 * Defines named localization keys as static read-only fields, each holding a
 * ResourceLoader.Keys.Key built from a string literal. The Key type must supply the conversion
 * from string that these initializers rely on. The nested static classes only group the fields for
 * call sites such as Compile.Errors.File.NotFound, and the literal carries no group prefix.
 * Nothing here holds mutable state or needs a call order: each class's fields are set when that
 * class is first initialized, and every later read returns the same Key.
 */
namespace FENTATIA.Localization.Keys;

/// <summary>
/// Being static, the outer class cannot be instantiated. It has no members of its own and serves
/// only as the root of the nested groups.
/// </summary>
public static class Compile {
    /// <summary>
    /// Keys here are plain identifiers, so Errors.File.NotFound stores just "NotFound". The nesting
    /// shapes only the C# path to a field, not the value the field holds.
    /// </summary>
    public static class Errors {
        /// <summary>
        /// The string-to-Key conversion runs once for each field, when Errors is initialized.
        /// Because the field is readonly, it cannot be reassigned after that, so every reader sees
        /// the same Key.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key SubnetFull = "SubnetFull";
        public static readonly ResourceLoader.Keys.Key InvalidChannel = "InvalidChannel";
        public static readonly ResourceLoader.Keys.Key MaxLogSignalsReached = "MaxLogSignalsReached";
        public static readonly ResourceLoader.Keys.Key MaxCfgSignalsReached = "MaxCfgSignalsReached";
        /// <summary>
        /// File is a type of its own, so its two fields are initialized separately from the fields
        /// of Errors, when File is first used.
        /// </summary>
        public static class File {
            public static readonly ResourceLoader.Keys.Key NotFound = "NotFound";
            public static readonly ResourceLoader.Keys.Key FileCorruptedCantBeSaved = "FileCorruptedCantBeSaved";
        }
    }

    /// <summary>
    /// Same pattern as Errors. Each literal equals its field name, so renaming a field without
    /// editing the literal leaves the stored key unchanged.
    /// </summary>
    public static class Infos {
        public static readonly ResourceLoader.Keys.Key ProjectFileNotFound = "ProjectFileNotFound";
        public static readonly ResourceLoader.Keys.Key NoMoreAvailableSubmasters = "NoMoreAvailableSubmasters";
        public static readonly ResourceLoader.Keys.Key PlantTotalSignalsUsed = "PlantTotalSignalsUsed";
    }

    /// <summary>
    /// Four keys, each set once at type initialization like the others, with literals that match
    /// their field names.
    /// </summary>
    public static class Questions {
        public static readonly ResourceLoader.Keys.Key SaveProjectChanges = "SaveProjectChanges";
        public static readonly ResourceLoader.Keys.Key ReadProjectFromCntrl = "ReadProjectFromCntrl";
        public static readonly ResourceLoader.Keys.Key NoMasterGeneratorAddOne = "NoMasterGeneratorAddOne";
        public static readonly ResourceLoader.Keys.Key ResetActionCantBeStopped = "ResetActionCantBeStopped";
    }

    /// <summary>
    /// Warnings holds three keys directly and nests Signal and Dug. As with Errors.File, the nested
    /// names appear only in the access path and never in the stored strings.
    /// </summary>
    public static class Warnings {
        public static readonly ResourceLoader.Keys.Key SinAddedIsAlreadyPresent = "SinAddedIsAlreadyPresent";
        public static readonly ResourceLoader.Keys.Key ChangeWillAffectOtherFunctions = "ChangeWillAffectOtherFunctions";
        public static readonly ResourceLoader.Keys.Key ResetActionShouldNotBeStoppedDoYouWantProcede = "ResetActionShouldNotBeStoppedDoYouWantProcede";

        /// <summary>
        /// These literals are stored exactly as written, spelling included. A Key built from any
        /// other spelling is a different string value.
        /// </summary>
        public static class Signal {
            public static readonly ResourceLoader.Keys.Key MaxNumberReached = "MaxNumberReached";
            public static readonly ResourceLoader.Keys.Key NoSignalAvaliable = "NoSignalAvaliable";
        }

        /// <summary>
        /// Two keys whose literals repeat the group name as a prefix. That prefix is part of the
        /// literal itself, not something added by the nesting.
        /// </summary>
        public static class Dug {
            public static readonly ResourceLoader.Keys.Key DugBaudRate = "DugBaudRate";
            public static readonly ResourceLoader.Keys.Key DugMultipleCom = "DugMultipleCom";
        }
    }

    /// <summary>
    /// This is the largest group. Every field's literal matches its name except the two timer
    /// entries further down, so searching the code for a literal will not always find the field by
    /// that same name.
    /// </summary>
    public static class FunctionsWarnings {
        public static readonly ResourceLoader.Keys.Key MinEqualMax = "MinEqualMax";
        public static readonly ResourceLoader.Keys.Key AlarmOnWebString = "AlarmOnWebString";
        public static readonly ResourceLoader.Keys.Key NoOutputSignals = "NoOutputSignals";
        public static readonly ResourceLoader.Keys.Key NoInputSignals = "NoInputSignals";
        public static readonly ResourceLoader.Keys.Key NoCalendarActivity = "NoCalendarActivity";
        public static readonly ResourceLoader.Keys.Key NoInputAlarm = "NoInputAlarm";
        public static readonly ResourceLoader.Keys.Key NoCommandSignals = "NoCommandSignals";
        public static readonly ResourceLoader.Keys.Key NoFeedbackSignals = "NoFeedbackSignals";
        public static readonly ResourceLoader.Keys.Key NoTemperatureSignals = "NoTemperatureSignals";
        public static readonly ResourceLoader.Keys.Key WarningLimitOverLimit = "WarningLimitOverLimit";
        public static readonly ResourceLoader.Keys.Key AlarmLimitOverLimit = "AlarmLimitOverLimit";
        public static readonly ResourceLoader.Keys.Key WarningLimitOverAlarm = "WarningLimitOverAlarm";
        public static readonly ResourceLoader.Keys.Key NoIntruderZone = "NoIntruderZone";
        /// <summary>
        /// The four formulas each get a pair of keys, one ending in Empty and one in Invalid,
        /// numbered 1 to 4. Adding a fifth formula would mean adding a new pair by hand.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key Formula1Empty = "Formula1Empty";
        public static readonly ResourceLoader.Keys.Key Formula1Invalid = "Formula1Invalid";
        public static readonly ResourceLoader.Keys.Key Formula2Empty = "Formula2Empty";
        public static readonly ResourceLoader.Keys.Key Formula2Invalid = "Formula2Invalid";
        public static readonly ResourceLoader.Keys.Key Formula3Empty = "Formula3Empty";
        public static readonly ResourceLoader.Keys.Key Formula3Invalid = "Formula3Invalid";
        public static readonly ResourceLoader.Keys.Key Formula4Empty = "Formula4Empty";
        public static readonly ResourceLoader.Keys.Key Formula4Invalid = "Formula4Invalid";
        public static readonly ResourceLoader.Keys.Key NoMotorSignal = "NoMotorSignal";
        public static readonly ResourceLoader.Keys.Key NoWindSignals = "NoWindSignals";
        public static readonly ResourceLoader.Keys.Key NoDayLightSignals = "NoDayLightSignals";
        public static readonly ResourceLoader.Keys.Key NoRainSignals = "NoRainSignals";
        public static readonly ResourceLoader.Keys.Key NoAnalogSignals = "NoAnalogSignals";
        public static readonly ResourceLoader.Keys.Key NoAnalogInputSignals = "NoAnalogInputSignals";
        public static readonly ResourceLoader.Keys.Key NoDigitalOutputSignals = "NoDigitalOutputSignals";
        public static readonly ResourceLoader.Keys.Key NoMotorModule = "NoMotorModule";
        public static readonly ResourceLoader.Keys.Key NoEmergencySignals = "NoEmergencySignals";
        public static readonly ResourceLoader.Keys.Key InvalidFreeTime = "InvalidFreeTime";
        public static readonly ResourceLoader.Keys.Key NoStepAction = "NoStepAction";
        public static readonly ResourceLoader.Keys.Key NoPump = "NoPump";
        public static readonly ResourceLoader.Keys.Key NoHeatingPump = "NoHeatingPump";
        public static readonly ResourceLoader.Keys.Key NoCoolingPump = "NoCoolingPump";
        public static readonly ResourceLoader.Keys.Key NoDisplayInterface = "NoDisplayInterface";
        /// <summary>
        /// The literal equals the field name here, with the digit included.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key Delay0 = "Delay0";
        /// <summary>
        /// The field name and the stored string differ. Code refers to TimerRecycleOn0, but the Key
        /// is built from "TimerOn0", and the field name plays no part in the value.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key TimerRecycleOn0 = "TimerOn0";
        /// <summary>
        /// This has the same split as the field above: TimerRecycleOff0 holds a Key built from
        /// "TimerOff0", not from its own name.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key TimerRecycleOff0 = "TimerOff0";
        public static readonly ResourceLoader.Keys.Key NoCo2Signals = "NoCo2Signals";
        public static readonly ResourceLoader.Keys.Key NoHumiditySignals = "NoHumiditySignals";
        public static readonly ResourceLoader.Keys.Key ProbeNotUsed = "ProbeNotUsed";
        public static readonly ResourceLoader.Keys.Key OutputNotUsed = "OutputNotUsed";
        public static readonly ResourceLoader.Keys.Key NoHeatingOutput = "NoHeatingOutput";
        public static readonly ResourceLoader.Keys.Key NoCoolingOutput = "NoCoolingOutput";
        public static readonly ResourceLoader.Keys.Key NoTemperatureZones = "NoTemperatureZones";
        public static readonly ResourceLoader.Keys.Key EmptyOnWebString = "EmptyOnWebString";
        public static readonly ResourceLoader.Keys.Key EmptyOffWebString = "EmptyOffWebString";
        public static readonly ResourceLoader.Keys.Key WinterSummerOverlapped = "WinterSummerOverlapped";
        public static readonly ResourceLoader.Keys.Key MissingLinkLightFunctions = "MissingLinkLightFunctions";
        public static readonly ResourceLoader.Keys.Key WrongComparatorOutputs = "WrongComparatorOutputs";
        public static readonly ResourceLoader.Keys.Key ComparatorHighGeaterLow = "ComparatorHighGeaterLow";
        public static readonly ResourceLoader.Keys.Key SimultaneousActivitiesFound = "SimultaneousActivitiesFound";
        public static readonly ResourceLoader.Keys.Key NoLabelOff = "NoLabelOff";
        public static readonly ResourceLoader.Keys.Key NoLabelOn = "NoLabelOn";
        public static readonly ResourceLoader.Keys.Key IncompleteMailSettings = "IncompleteMailSettings";
        public static readonly ResourceLoader.Keys.Key EmptyMailList = "EmptyMailList";
        public static readonly ResourceLoader.Keys.Key IncompleteSmsSettings = "IncompleteSmsSettings";
        public static readonly ResourceLoader.Keys.Key EmptySmsList = "EmptySmsList";
        public static readonly ResourceLoader.Keys.Key EmptyMultistateList = "EmptyMultistateList";
        public static readonly ResourceLoader.Keys.Key NoRoomLightSignals = "NoRoomLightSignals";
        public static readonly ResourceLoader.Keys.Key NoRoomOccupancySignals = "NoRoomOccupancySignals";
        public static readonly ResourceLoader.Keys.Key NoOutdoorLightSignals = "NoOutdoorLightSignals";
        public static readonly ResourceLoader.Keys.Key NoCorridorLightSignals = "NoCorridorLightSignals";
        public static readonly ResourceLoader.Keys.Key NoExternalTableTcSignals = "NoExternalTableTcSignals";
        /// <summary>
        /// As elsewhere, the literal is copied verbatim from the field name, including its
        /// capitalisation.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key ErrorRtcDuplicate = "ErrorRtcDuplicate";
        public static readonly ResourceLoader.Keys.Key InvalidWorkMode = "InvalidWorkMode";
        public static readonly ResourceLoader.Keys.Key InvalidVisibility = "InvalidVisibility";
    }

    /// <summary>
    /// Three keys, each initialized once when ModuleWarnings is first used. The literals equal the
    /// field names.
    /// </summary>
    public static class ModuleWarnings {
        public static readonly ResourceLoader.Keys.Key TcpIpAddressCannotBeAnEmptyString = "TcpIpAddressCannotBeAnEmptyString";
        public static readonly ResourceLoader.Keys.Key TemdisNotUsed = "TemdisNotUsed";
        public static readonly ResourceLoader.Keys.Key RevisionNotSupported = "RevisionNotSupported";
    }

    /// <summary>
    /// Three keys in their own group. Like every group here, the strings carry no group prefix, so
    /// the same name placed in another class would produce an identical Key value.
    /// </summary>
    public static class Dali2Warnings {
        public static readonly ResourceLoader.Keys.Key TooManySignals = "TooManySignals";
        public static readonly ResourceLoader.Keys.Key ComConflictMeterRtu = "ComConflictMeterRtu";
        public static readonly ResourceLoader.Keys.Key ComConflictModbusGateway = "ComConflictModbusGateway";
    }
}
