/*
 * Declares the static Key constants for one localization group, one readonly field per key whose
 * constructor string matches the field name exactly. An AllKeys instance and the nested Key and
 * AllKey types follow, shaped like those in the other OldKeys classes. Callers reach a key through
 * its field, or turn a string into a new Key through the implicit operator. Nothing here checks
 * the strings; their text goes unchanged to BaseKey.
 */
using FENTATIA.Localization.Keys;
namespace FENTATIA.Localization.OldKeys
{
    public static class LiveCommands
    {
        /// <summary>
        /// None is also declared with the same text in SequenceDimmerActionOptions and
        /// TemperatureActions, but each of those is an instance of a different nested Key type.
        /// </summary>
        public static readonly Key None = new Key("None");
        public static readonly Key Command = new Key("Command");
        public static readonly Key TurnOn = new Key("TurnOn");
        public static readonly Key TurnOff = new Key("TurnOff");
        public static readonly Key Pause = new Key("Pause");
        public static readonly Key Toggle = new Key("Toggle");
        public static readonly Key Retrigger = new Key("Retrigger");
        public static readonly Key Enable = new Key("Enable");
        public static readonly Key Disable = new Key("Disable");
        /// <summary>
        /// The numbered run S1 to S6 and S100 are separate keys whose text carries the number, so
        /// another numbered key needs another field; nothing here generates them.
        /// </summary>
        public static readonly Key S1 = new Key("S1");
        public static readonly Key S2 = new Key("S2");
        public static readonly Key S3 = new Key("S3");
        public static readonly Key S4 = new Key("S4");
        public static readonly Key S5 = new Key("S5");
        public static readonly Key S6 = new Key("S6");
        public static readonly Key S100 = new Key("S100");
        public static readonly Key Percentage = new Key("Percentage");
        public static readonly Key SequenceA = new Key("SequenceA");
        public static readonly Key SequenceB = new Key("SequenceB");
        public static readonly Key Value = new Key("Value");
        public static readonly Key FullUp = new Key("FullUp");
        public static readonly Key FullDown = new Key("FullDown");
        public static readonly Key Movement = new Key("Movement");
        public static readonly Key Tilt = new Key("Tilt");
        public static readonly Key Stop = new Key("Stop");
        public static readonly Key GetFxState = new Key("GetFxState");
        /// <summary>
        /// Heat_ and Cool_ form two parallel sets of four, TOff then T1 to T3; no code links the
        /// two sets, so keeping them matched is by convention only.
        /// </summary>
        public static readonly Key Heat_TOff = new Key("Heat_TOff");
        public static readonly Key Heat_T1 = new Key("Heat_T1");
        public static readonly Key Heat_T2 = new Key("Heat_T2");
        public static readonly Key Heat_T3 = new Key("Heat_T3");
        public static readonly Key Cool_TOff = new Key("Cool_TOff");
        public static readonly Key Cool_T1 = new Key("Cool_T1");
        public static readonly Key Cool_T2 = new Key("Cool_T2");
        public static readonly Key Cool_T3 = new Key("Cool_T3");
        public static readonly Key Lux = new Key("Lux");
        public static readonly Key ResetUp = new Key("ResetUp");
        public static readonly Key ResetDown = new Key("ResetDown");
        public static readonly Key Reset = new Key("Reset");
        public static readonly Key Reset0 = new Key("Reset0");
        public static readonly Key Reset100 = new Key("Reset100");
        public static readonly Key SetWorkHour = new Key("SetWorkHour");
        public static readonly Key UpdatePriority = new Key("UpdatePriority");
        public static readonly Key Start = new Key("Start");
        public static readonly Key StartMaster = new Key("StartMaster");
        public static readonly Key StopMaster = new Key("StopMaster");
        public static readonly Key DetectionStatus = new Key("DetectionStatus");
        public static readonly Key EntryExitStatus = new Key("EntryExitStatus");
        public static readonly Key ExitStatus = new Key("ExitStatus");
        public static readonly Key EntryStatus = new Key("EntryStatus");
        /// <summary>
        /// Casing differs between keys, Overwrite in these three and OverWrite in several below;
        /// the text is passed to BaseKey exactly as written and is not normalized in this class.
        /// </summary>
        public static readonly Key OverwriteEntryExitCounter = new Key("OverwriteEntryExitCounter");
        public static readonly Key OverwriteEntryCounter = new Key("OverwriteEntryCounter");
        public static readonly Key OverwriteExitCounter = new Key("OverwriteExitCounter");
        public static readonly Key OverWriteAvailableBays = new Key("OverWriteAvailableBays");
        public static readonly Key OverWriteCarInTransit = new Key("OverWriteCarInTransit");
        public static readonly Key PeopleFilterEnabled = new Key("PeopleFilterEnabled");
        public static readonly Key OverWriteOverTotalAvailable = new Key("OverWriteOverTotalAvailable");
        public static readonly Key ResetAvailableBays = new Key("ResetAvailableBays");
        public static readonly Key WriteAvailableBays = new Key("WriteAvailableBays");
        public static readonly Key ResetOpen = new Key("ResetOpen");
        public static readonly Key ResetClose = new Key("ResetClose");
        public static readonly Key FullClose = new Key("FullClose");
        public static readonly Key FullOpen = new Key("FullOpen");
        public static readonly Key LevelSet = new Key("LevelSet");
        public static readonly Key OptionSet = new Key("OptionSet");
        public static readonly Key ColorSet = new Key("ColorSet");
        /// <summary>
        /// From here on each text joins a command name, often one declared above such as Disable or
        /// TurnOn, with a suffix after a double underscore. The base key and the suffixed key are
        /// separate fields holding separate Key instances.
        /// </summary>
        public static readonly Key Disable__AnaloguePid001 = new Key("Disable__AnaloguePid001");
        public static readonly Key Disable__SmokeAlarm001 = new Key("Disable__SmokeAlarm001");
        public static readonly Key Disable__WaterAlarm001 = new Key("Disable__WaterAlarm001");
        public static readonly Key Enable__AnaloguePid001 = new Key("Enable__AnaloguePid001");
        public static readonly Key Enable__SmokeAlarm001 = new Key("Enable__SmokeAlarm001");
        public static readonly Key Enable__WaterAlarm001 = new Key("Enable__WaterAlarm001");
        public static readonly Key FullDown__Rollerblind010 = new Key("FullDown__Rollerblind010");
        public static readonly Key FullDown__WindowControl010 = new Key("FullDown__WindowControl010");
        public static readonly Key FullUp__Rollerblind010 = new Key("FullUp__Rollerblind010");
        public static readonly Key FullUp__WindowControl010 = new Key("FullUp__WindowControl010");
        /// <summary>
        /// The LGT005 group mixes suffixed forms of StartMaster, Start and StopMaster, which also
        /// exist unsuffixed above, with StartZone1, StartZone2, StopZone1 and StopZone2, which
        /// exist only in suffixed form.
        /// </summary>
        public static readonly Key StartMaster__LGT005 = new Key("StartMaster__LGT005");
        public static readonly Key StartZone1__LGT005 = new Key("StartZone1__LGT005");
        public static readonly Key StartZone2__LGT005 = new Key("StartZone2__LGT005");
        public static readonly Key Start__LGT005 = new Key("Start__LGT005");
        public static readonly Key StopMaster__LGT005 = new Key("StopMaster__LGT005");
        public static readonly Key StopZone1__LGT005 = new Key("StopZone1__LGT005");
        public static readonly Key StopZone2__LGT005 = new Key("StopZone2__LGT005");
        public static readonly Key Toggle__TwinAnalogueOutput001 = new Key("Toggle__TwinAnalogueOutput001");
        public static readonly Key Toggle__TwinDigitalOutput001 = new Key("Toggle__TwinDigitalOutput001");
        public static readonly Key TurnOff__DimmerSequence001 = new Key("TurnOff__DimmerSequence001");
        public static readonly Key TurnOff__IntruderMain001 = new Key("TurnOff__IntruderMain001");
        public static readonly Key TurnOff__IntruderSec002 = new Key("TurnOff__IntruderSec002");
        public static readonly Key TurnOff__Sequence001 = new Key("TurnOff__Sequence001");
        public static readonly Key TurnOn__DimmerSequence001 = new Key("TurnOn__DimmerSequence001");
        public static readonly Key TurnOn__IntruderMain001 = new Key("TurnOn__IntruderMain001");
        public static readonly Key TurnOn__IntruderSec002 = new Key("TurnOn__IntruderSec002");
        public static readonly Key TurnOn__Sequence001 = new Key("TurnOn__Sequence001");
        public static readonly Key Value__TwinAnalogueOutput001 = new Key("Value__TwinAnalogueOutput001");
        public static readonly Key Value__TwinDigitalOutput001 = new Key("Value__TwinDigitalOutput001");

        /// <summary>
        /// C# runs static initializers in textual order, so the key fields above are assigned
        /// before this line runs if AllKey's base constructor reads them. Moved to the top, it
        /// would find them null.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();
        /// <summary>
        /// Each OldKeys class nests its own Key type, so a parameter typed as LiveCommands.Key
        /// rejects keys from other groups at compile time. A string still converts through the
        /// operator below.
        /// </summary>
        public class Key : BaseKey
        {
            /// <summary>
            /// Every field above uses the one-argument form, so none of these keys passes an
            /// oldResxKey to BaseKey; the parameter defaults to null.
            /// </summary>
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

            /// <summary>
            /// Each conversion allocates a new Key rather than returning the matching static field,
            /// and never supplies an oldResxKey.
            /// </summary>
            public static implicit operator Key(string key) => new Key(key);
        }
        public class AllKey : AllKeysBase
        {
            /// <summary>
            /// Passes false to AllKeysBase, as every AllKey in these classes does; the meaning of
            /// the flag is defined there.
            /// </summary>
            public AllKey() : base(false) { }
        }
    }
}
