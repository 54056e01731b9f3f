/*
 * Declares the localization key constants for the smart-light function, grouped into nested static
 * classes: Printf paragraph keys under Parameter, tooltip, title, colour-table and sequence keys
 * under LivePanel, then action labels and values, and enable modes. Every field is a static
 * readonly Key written as a string literal and turned into an object by that class's implicit
 * string conversion, which forwards only the key text to BaseKey. Each nesting level declares its
 * own Key type, and C# binds an unqualified Key to the innermost one, so a field's type is always
 * the Key of the class that directly contains it. Most of these classes also expose an AllKeys
 * field holding an instance of their own AllKey, and every AllKey here is built over AllKeysBase
 * with the argument false.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Light
        {
            public static partial class SmartLight
            {
                public static partial class Parameter
                {
                    public static partial class Printf
                    {
                        /// <summary>Title</summary>
                        public static readonly Key Title = "Title";

                        /// <summary>Paragraph \ref{P01_Config}</summary>
                        public static readonly Key P01_Config = "P01_Config";

                        /// <summary>Paragraph \ref{P02_OnInputEvent}</summary>
                        public static readonly Key P02_OnInputEvent = "P02_OnInputEvent";

                        /// <summary>Paragraph \ref{P03_OnStateUpdate}</summary>
                        public static readonly Key P03_OnStateUpdate = "P03_OnStateUpdate";

                        /// <summary>Paragraph \ref{P04_ModuleBus}</summary>
                        public static readonly Key P04_ModuleBus = "P04_ModuleBus";

                        /// <summary>Paragraph \ref{P05_TimerEnergySave}</summary>
                        public static readonly Key P05_TimerEnergySave = "P05_TimerEnergySave";

                        /// <summary>Paragraph \ref{P06_TimerDisable}</summary>
                        public static readonly Key P06_TimerDisable = "P06_TimerDisable";

                        /// <summary>Paragraph \ref{P07_TimerReturnToDimmer}</summary>
                        public static readonly Key P07_TimerReturnToDimmer = "P07_TimerReturnToDimmer";

                        /// <summary>Paragraph \ref{P08_TimerReturnToAutoTc}</summary>
                        public static readonly Key P08_TimerReturnToAutoTc = "P08_TimerReturnToAutoTc";

                        /// <summary>Paragraph \ref{P09_TimerRefresh}</summary>
                        public static readonly Key P09_TimerRefresh = "P09_TimerRefresh";

                        /// <summary>Paragraph \ref{P10_SequenceA}</summary>
                        public static readonly Key P10_SequenceA = "P10_SequenceA";

                        /// <summary>Paragraph \ref{P11_SequenceB}</summary>
                        public static readonly Key P11_SequenceB = "P11_SequenceB";

                        /// <summary>Paragraph \ref{P12_AutoTc}</summary>
                        public static readonly Key P12_AutoTc = "P12_AutoTc";

                        /// <summary>Paragraph \ref{P13_ComparatorDayTime}</summary>
                        public static readonly Key P13_ComparatorDayTime = "P13_ComparatorDayTime";

                        /// <summary>Paragraph \ref{P14_ComparatorNightTime}</summary>
                        public static readonly Key P14_ComparatorNightTime = "P14_ComparatorNightTime";

                        /// <summary>Paragraph \ref{P15_ComparatorVirtualOff}</summary>
                        public static readonly Key P15_ComparatorVirtualOff = "P15_ComparatorVirtualOff";

                        /// <summary>Paragraph \ref{P16_SignalRoomLux}</summary>
                        public static readonly Key P16_SignalRoomLux = "P16_SignalRoomLux";

                        /// <summary>Paragraph \ref{P17_SignalRoomPresence}</summary>
                        public static readonly Key P17_SignalRoomPresence = "P17_SignalRoomPresence";

                        /// <summary>Paragraph \ref{P18_SignalLux}</summary>
                        public static readonly Key P18_SignalLux = "P18_SignalLux";

                        /// <summary>Paragraph \ref{P19_SignalCorridorLight}</summary>
                        public static readonly Key P19_SignalCorridorLight = "P19_SignalCorridorLight";

                        /// <summary>Paragraph \ref{P20_Rtc}</summary>
                        public static readonly Key P20_Rtc = "P20_Rtc";

                        /// <summary>Paragraph \ref{P21_Algorithm}</summary>
                        public static readonly Key P21_Algorithm = "P21_Algorithm";

                        /// <summary>Paragraph \ref{P22_AutomationLogic}</summary>
                        public static readonly Key P22_AutomationLogic = "P22_AutomationLogic";

                        /// <summary>Paragraph \ref{P23_Override}</summary>
                        public static readonly Key P23_Override = "P23_Override";

                        /// <summary>Paragraph \ref{P24_Modbus_cmd}</summary>
                        public static readonly Key P24_Modbus_cmd = "P24_Modbus_cmd";

                        /// <summary>Paragraph \ref{P25_Remote_cmd}</summary>
                        public static readonly Key P25_Remote_cmd = "P25_Remote_cmd";

                        ///<summary>The Class which contains all defined in this namespace</summary> 
                        public static readonly AllKey AllKeys = new AllKey();

                        public partial class Key : BaseKey
                        {
                            /// <summary>
                            /// Forwards the key text and the optional older resource key to BaseKey
                            /// unchanged. The Printf fields reach this constructor only through the
                            /// implicit conversion below, so oldResxKey is null for each of them.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            /// <summary>
                            /// Lets each field above be written as a bare literal. For example,
                            /// Title = "Title" runs this operator, which calls new Key("Title"),
                            /// then Key("Title", null), then BaseKey("Title", null). The result is
                            /// a Printf.Key, not a Parameter.Key, because the nearer nested type
                            /// wins name lookup.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                // Builds a fresh object on every conversion, so fields in
                                // different classes that share the same text are still separate
                                // instances. This path never supplies an older resource key.
                                return new Key(key);
                            }
                        }

                        public partial class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase. Static initializers in one declaration
                            /// run in textual order, so every Printf key field above is already
                            /// assigned when the AllKeys field, which follows them, constructs this
                            /// type.
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    };

                    public partial class Key : BaseKey
                    {
                        /// <summary>
                        /// Parameter-level key type. The Printf fields do not use it, because
                        /// inside Printf an unqualified Key resolves to Printf's own nested Key.
                        /// Both arguments go to BaseKey exactly as given.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        /// <summary>
                        /// Converts a string into a Parameter.Key. It applies to literals assigned
                        /// to Key fields declared directly in Parameter, not to those inside
                        /// Printf.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            // Creates a new instance per conversion and leaves oldResxKey at its
                            // null default.
                            return new Key(key);
                        }
                    }

                    public partial class StringKey : BaseStringKey
                    {
                        /// <summary>
                        /// Key that can also carry text: besides the key, it takes an optional
                        /// string, and both are handed unchanged to BaseStringKey.
                        /// </summary>
                        public StringKey(string key, string str = null) : base(key, str) { }

                        /// <summary>
                        /// Allows a string literal wherever a Parameter.StringKey is expected. The
                        /// literal becomes the key and str stays null.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            // Uses the one-argument constructor, so no text value is attached by
                            // this path. A value for str can only come from calling the
                            // constructor with two arguments.
                            return new StringKey(key);
                        }
                    }

                    ///<summary>The Class which contains all defined in this namespace</summary> 
                    public partial class AllKey : AllKeysBase
                    {
                        /// <summary>
                        /// Parameter's own AllKey, a separate type from Printf.AllKey, even though
                        /// both call AllKeysBase with false.
                        /// </summary>
                        public AllKey() : base(false) { }
                    }
                };

                public static partial class LivePanel
                {
                    ///<summary>The Class which contains all defined in this namespace</summary> 
                    public static readonly AllKey AllKeys = new AllKey();

                    public static partial class IconToolTip
                    {
                        /// <summary>Dimmer</summary>
                        public static readonly Key IsDimmer = "IsDimmer";

                        /// <summary>Dimmer ColourTable</summary>
                        public static readonly Key IsDimmerTc = "IsDimmerTc";

                        /// <summary>Constant</summary>
                        public static readonly Key IsConstant = "IsConstant";

                        /// <summary>Constant ColourTable</summary>
                        public static readonly Key IsConstantTc = "IsConstantTc";

                        /// <summary>ON / OFF</summary>
                        public static readonly Key IsOnOff = "IsOnOff";

                        /// <summary>AUTO</summary>
                        public static readonly Key IsTcAuto = "IsTcAuto";

                        /// <summary>Manually</summary>
                        public static readonly Key IsTcManual = "IsTcManual";

                        /// <summary>Calibration Active</summary>
                        public static readonly Key IsCalActive = "IsCalActive";

                        /// <summary>Sequence A Active</summary>
                        public static readonly Key IsSeqAActive = "IsSeqAActive";

                        /// <summary>Sequence B Active</summary>
                        public static readonly Key IsSeqBActive = "IsSeqBActive";

                        /// <summary>VirtualOff Active</summary>
                        public static readonly Key IsVirtualOffActive = "IsVirtualOffActive";

                        /// <summary>NearPresence Active</summary>
                        public static readonly Key IsNearPresenceActive = "IsNearPresenceActive";

                        /// <summary>PlayBack Active</summary>
                        public static readonly Key IsPlayBackActive = "IsPlayBackActive";

                        /// <summary>ForceOn Active</summary>
                        public static readonly Key IsForceOnActive = "IsForceOnActive";

                        /// <summary>ForceOff Active</summary>
                        public static readonly Key IsForceOffActive = "IsForceOffActive";

                        /// <summary>StressOn Active</summary>
                        public static readonly Key IsStressOnActive = "IsStressOnActive";

                        /// <summary>StressFlash Active</summary>
                        public static readonly Key IsStressFlashActive = "IsStressFlashActive";

                        /// <summary>SafeConstant Active</summary>
                        public static readonly Key IsSafeConstantActive = "IsSafeConstantActive";

                        /// <summary>DeviceErr Active</summary>
                        public static readonly Key IsDeviceErrActive = "IsDeviceErrActive";

                        /// <summary>Disable Active</summary>
                        public static readonly Key IsDisableActive = "IsDisableActive";

                        /// <summary>RoomPresence ON Active</summary>
                        public static readonly Key IsPresenceOnActive = "IsPresenceOnActive";

                        /// <summary>RoomPresence OFF Active</summary>
                        public static readonly Key IsPresenceOffActive = "IsPresenceOffActive";

                        /// <summary>DayTime ON Active</summary>
                        public static readonly Key IsDayTimeOnActive = "IsDayTimeOnActive";

                        /// <summary>DayTime OFF Active</summary>
                        public static readonly Key IsDayTimeOffActive = "IsDayTimeOffActive";

                        /// <summary>NightTime ON Active</summary>
                        public static readonly Key IsNightTimeOnActive = "IsNightTimeOnActive";

                        /// <summary>NightTime OFF Active</summary>
                        public static readonly Key IsNightTimeOffActive = "IsNightTimeOffActive";

                        /// <summary>Rtc ON Active</summary>
                        public static readonly Key IsRtcOnActive = "IsRtcOnActive";

                        /// <summary>Rtc OFF Active</summary>
                        public static readonly Key IsRtcOffActive = "IsRtcOffActive";

                        /// <summary>Toggle calibration (ON / OFF)</summary>
                        public static readonly Key CommandToggleCalibration = "CommandToggleCalibration";

                        /// <summary>Toggle disable (ON / OFF)</summary>
                        public static readonly Key CommandToggleDisable = "CommandToggleDisable";

                        /// <summary>Toggle force 100% (ON / OFF)</summary>
                        public static readonly Key CommandToggleForceOn = "CommandToggleForceOn";

                        /// <summary>Toggle force OFF (ON / OFF)</summary>
                        public static readonly Key CommandToggleForceOff = "CommandToggleForceOff";

                        /// <summary>Toggle sequence A (ON / OFF)</summary>
                        public static readonly Key CommandToggleSequenceA = "CommandToggleSequenceA";

                        /// <summary>Toggle sequence B (ON / OFF)</summary>
                        public static readonly Key CommandToggleSequenceB = "CommandToggleSequenceB";

                        ///<summary>The Class which contains all defined in this namespace</summary> 
                        public static readonly AllKey AllKeys = new AllKey();

                        public partial class Key : BaseKey
                        {
                            /// <summary>
                            /// Key type for the IconToolTip fields. The status keys named Is... and
                            /// the command keys named CommandToggle... all resolve here rather than
                            /// to LivePanel.Key.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            /// <summary>
                            /// Turns each IconToolTip literal, such as "IsCalActive", into an
                            /// IconToolTip.Key.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                // Each call allocates a new Key. Nothing here caches or reuses
                                // instances, so the object is created once, when IconToolTip's
                                // static fields initialize.
                                return new Key(key);
                            }
                        }

                        public partial class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// AllKey for IconToolTip. Its AllKeys field is declared after all the
                            /// key fields, so under textual-order initialization those keys are set
                            /// before this constructor runs.
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    };

                    public static partial class Title
                    {
                        /// <summary>Scenes</summary>
                        public static readonly Key Scenes = "Scenes";

                        /// <summary>VirtualOff</summary>
                        public static readonly Key VirtualOff = "VirtualOff";

                        /// <summary>Algorithm</summary>
                        public static readonly Key Algorithm = "Algorithm";

                        /// <summary>Calibration Lux</summary>
                        public static readonly Key CalLux = "CalLux";

                        /// <summary>Calibration Zones</summary>
                        public static readonly Key CalZones = "CalZones";

                        /// <summary>Colour Table</summary>
                        public static readonly Key ColourTable = "ColourTable";

                        /// <summary>Energy Save Timer</summary>
                        public static readonly Key EnergySaveTimer = "EnergySaveTimer";

                        /// <summary>Room Presence</summary>
                        public static readonly Key RoomPresence = "RoomPresence";

                        /// <summary>Day / Night Time</summary>
                        public static readonly Key DayNightTime = "DayNightTime";

                        /// <summary>Day Time</summary>
                        public static readonly Key DayTime = "DayTime";

                        /// <summary>Night Time</summary>
                        public static readonly Key NightTime = "NightTime";

                        /// <summary>Rtc</summary>
                        public static readonly Key Rtc = "Rtc";

                        /// <summary>Others</summary>
                        public static readonly Key Others = "Others";

                        ///<summary>The Class which contains all defined in this namespace</summary> 
                        public static readonly AllKey AllKeys = new AllKey();

                        public partial class Key : BaseKey
                        {
                            /// <summary>
                            /// Serves the fields declared directly in Title. The nested TableTc and
                            /// Sequence classes declare their own Key, so their fields are never of
                            /// this type.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            /// <summary>
                            /// Maps a literal such as "ColourTable" to a Title.Key, leaving
                            /// oldResxKey null.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                // Runs once per Title field during the static initialization of
                                // Title.
                                return new Key(key);
                            }
                        }

                        public partial class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Title's AllKey. Its AllKeys field precedes the nested TableTc and
                            /// Sequence declarations, but those nested classes initialize on their
                            /// own and each holds its own AllKeys.
                            /// </summary>
                            public AllKey() : base(false) { }
                        }

                        public static partial class TableTc
                        {
                            /// <summary>Edit Colour Table</summary>
                            public static readonly Key EditPanelTitle = "EditPanelTitle";

                            /// <summary>Enable</summary>
                            public static readonly Key Enable = "Enable";

                            /// <summary>Time</summary>
                            public static readonly Key Time = "Time";

                            /// <summary>Tc (K)</summary>
                            public static readonly Key Tc = "Tc";

                            ///<summary>The Class which contains all defined in this namespace</summary> 
                            public static readonly AllKey AllKeys = new AllKey();

                            public partial class Key : BaseKey
                            {
                                /// <summary>
                                /// Key type for the colour-table editor labels. The text
                                /// "EditPanelTitle" also appears in Sequence and "Enable" in
                                /// Action, yet each field is a distinct object of a distinct nested
                                /// Key type.
                                /// </summary>
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                                /// <summary>
                                /// Converts TableTc literals such as "Tc" into TableTc.Key values.
                                /// </summary>
                                public static implicit operator Key(string key)
                                {
                                    // Builds the key exactly as at the other levels: the key text
                                    // only, with the older resource key null.
                                    return new Key(key);
                                }
                            }

                            public partial class AllKey : AllKeysBase
                            {
                                /// <summary>
                                /// AllKey for TableTc, constructed with false. Its AllKeys field
                                /// sits after the key fields, so those are assigned first.
                                /// </summary>
                                public AllKey() : base(false) { }
                            }
                        };

                        public static partial class Sequence
                        {
                            /// <summary>Step 1</summary>
                            public static readonly Key Step1 = "Step1";

                            /// <summary>Step 2</summary>
                            public static readonly Key Step2 = "Step2";

                            /// <summary>Step 3</summary>
                            public static readonly Key Step3 = "Step3";

                            /// <summary>Step 4</summary>
                            public static readonly Key Step4 = "Step4";

                            /// <summary>Edit Sequence</summary>
                            public static readonly Key EditPanelTitle = "EditPanelTitle";

                            ///<summary>The Class which contains all defined in this namespace</summary> 
                            public static readonly AllKey AllKeys = new AllKey();

                            public partial class Key : BaseKey
                            {
                                /// <summary>
                                /// Key type for the step labels Step1 to Step4 and the sequence
                                /// editor title.
                                /// </summary>
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                                /// <summary>
                                /// String conversion used by the Sequence fields. Because
                                /// "EditPanelTitle" is also converted in TableTc, the same text
                                /// yields two objects of two different types.
                                /// </summary>
                                public static implicit operator Key(string key)
                                {
                                    // Creates the Sequence.Key, using the literal itself as the
                                    // key.
                                    return new Key(key);
                                }
                            }

                            public partial class AllKey : AllKeysBase
                            {
                                /// <summary>
                                /// AllKey for Sequence. Its AllKeys field follows the step and
                                /// title keys, so they are initialized before it.
                                /// </summary>
                                public AllKey() : base(false) { }
                            }
                        };

                    };

                    public partial class Key : BaseKey
                    {
                        /// <summary>
                        /// LivePanel-level Key. IconToolTip, Title, TableTc and Sequence each
                        /// declare their own Key that shadows this one, so none of their fields has
                        /// this type.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        /// <summary>
                        /// Converts a string into a LivePanel.Key, for Key fields declared directly
                        /// in LivePanel.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            // No older resource key is passed, so the BaseKey receives null for
                            // it.
                            return new Key(key);
                        }
                    }

                    public partial class StringKey : BaseStringKey
                    {
                        /// <summary>
                        /// LivePanel's text-carrying key. It passes the key and the optional str on
                        /// to BaseStringKey.
                        /// </summary>
                        public StringKey(string key, string str = null) : base(key, str) { }

                        /// <summary>
                        /// Accepting a bare string makes the literal the key and leaves str null.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            // Goes through the one-argument constructor, so any text for str must
                            // be supplied by calling the constructor directly.
                            return new StringKey(key);
                        }
                    }

                    ///<summary>The Class which contains all defined in this namespace</summary> 
                    public partial class AllKey : AllKeysBase
                    {
                        /// <summary>
                        /// LivePanel's AllKey. The AllKeys field at the top of LivePanel holds an
                        /// instance of it, built with false like every AllKey in these classes.
                        /// </summary>
                        public AllKey() : base(false) { }
                    }
                };

                public static partial class Action
                {
                    /// <summary>ON / OFF - Click to Toggle</summary>
                    public static readonly Key ToolTipTitle = "ToolTipTitle";

                    /// <summary>Long Press to Reset</summary>
                    public static readonly Key ToolTipReset = "ToolTipReset";

                    /// <summary>Level</summary>
                    public static readonly Key Level = "Level";

                    /// <summary>Colour</summary>
                    public static readonly Key Colour = "Colour";

                    /// <summary>Colour Table Min</summary>
                    public static readonly Key ColourUserMin = "ColourUserMin";

                    /// <summary>Colour Table Max</summary>
                    public static readonly Key ColourUserMax = "ColourUserMax";

                    /// <summary>Option</summary>
                    public static readonly Key Option = "Option";

                    /// <summary>Enable</summary>
                    public static readonly Key Enable = "Enable";

                    /// <summary>Action Command</summary>
                    public static readonly Key ActionType = "ActionType";

                    ///<summary>The Class which contains all defined in this namespace</summary> 
                    public static readonly AllKey AllKeys = new AllKey();

                    public static partial class ColourValues
                    {
                        /// <summary>NULL</summary>
                        public static readonly Key Null = "Null";

                        /// <summary>Auto</summary>
                        public static readonly Key Auto = "Auto";

                        /// <summary>Warmest Temperature = {0}K</summary>
                        public static readonly Key MirekMax = "MirekMax";

                        /// <summary>Coolest Temperature = {0}K</summary>
                        public static readonly Key MirekMin = "MirekMin";

                        /// <summary>{0}K</summary>
                        public static readonly Key MirekVal = "MirekVal";

                        ///<summary>The Class which contains all defined in this namespace</summary> 
                        public static readonly AllKey AllKeys = new AllKey();

                        public partial class Key : BaseKey
                        {
                            /// <summary>
                            /// Key type for colour values. Several summaries contain a {0}
                            /// placeholder (MirekMax, MirekMin, MirekVal), but this constructor
                            /// accepts no format arguments, only the key name and an optional older
                            /// key.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            /// <summary>
                            /// Conversion used by the ColourValues literals. "Null" is converted
                            /// both here and in LevelValues, producing separate objects of separate
                            /// Key types.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                // Creates a new ColourValues.Key from the literal, with oldResxKey
                                // null.
                                return new Key(key);
                            }
                        }

                        public partial class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// AllKey for ColourValues. Its AllKeys field comes after the five
                            /// value keys, so those are assigned first.
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    };

                    public static partial class LevelValues
                    {
                        /// <summary>NULL</summary>
                        public static readonly Key Null = "Null";

                        /// <summary>OFF</summary>
                        public static readonly Key Off = "Off";

                        /// <summary>ON</summary>
                        public static readonly Key On = "On";

                        /// <summary>S1</summary>
                        public static readonly Key S1 = "S1";

                        /// <summary>MAX</summary>
                        public static readonly Key Max = "Max";

                        /// <summary>MIN</summary>
                        public static readonly Key Min = "Min";

                        /// <summary>50%</summary>
                        public static readonly Key _50 = "_50";

                        /// <summary>75%</summary>
                        public static readonly Key _75 = "_75";

                        /// <summary>NULL ({0} to {1})</summary>
                        public static readonly Key NullWithRangeInfo = "NullWithRangeInfo";

                        /// <summary>Sequence_A START</summary>
                        public static readonly Key SequenceAStart = "SequenceAStart";

                        /// <summary>Sequence_A STOP</summary>
                        public static readonly Key SequenceAStop = "SequenceAStop";

                        /// <summary>Sequence_A action (START / STOP)</summary>
                        public static readonly Key SequenceAStartStop = "SequenceAStartStop";

                        /// <summary>Sequence_B START</summary>
                        public static readonly Key SequenceBStart = "SequenceBStart";

                        /// <summary>Sequence_B STOP</summary>
                        public static readonly Key SequenceBStop = "SequenceBStop";

                        /// <summary>Sequence_B action (START / STOP)</summary>
                        public static readonly Key SequenceBStartStop = "SequenceBStartStop";

                        /// <summary>AUTOMATION disable</summary>
                        public static readonly Key AutomationDisable = "AutomationDisable";

                        /// <summary>AUTOMATION enable</summary>
                        public static readonly Key AutogalroTianable = "AutogalroTianable";

                        /// <summary>AUTOMATION action (disable / enable)</summary>
                        public static readonly Key AutomationDisableEnable = "AutomationDisableEnable";

                        /// <summary>Force 100 activate</summary>
                        public static readonly Key Force100Activate = "Force100Activate";

                        /// <summary>Force 100 deactivate</summary>
                        public static readonly Key Force100Deactivate = "Force100Deactivate";

                        /// <summary>Force 100 action (activate / deactivate)</summary>
                        public static readonly Key Force100ActivateDeactivate = "Force100ActivateDeactivate";

                        /// <summary>Force 0 activate</summary>
                        public static readonly Key Force0Activate = "Force0Activate";

                        /// <summary>Force 0 deactivate</summary>
                        public static readonly Key Force0Deactivate = "Force0Deactivate";

                        /// <summary>Force 0 action (activate / deactivate)</summary>
                        public static readonly Key Force0ActivateDeactivate = "Force0ActivateDeactivate";

                        /// <summary>Calibration activate</summary>
                        public static readonly Key CalActivate = "CalActivate";

                        /// <summary>Calibration deactivate</summary>
                        public static readonly Key CalDeactivate = "CalDeactivate";

                        /// <summary>Calibration action (activate / deactivate)</summary>
                        public static readonly Key CalActivateDeactivate = "CalActivateDeactivate";

                        /// <summary>Level (lux)</summary>
                        public static readonly Key Lux = "Lux";

                        ///<summary>The Class which contains all defined in this namespace</summary> 
                        public static readonly AllKey AllKeys = new AllKey();

                        public partial class Key : BaseKey
                        {
                            /// <summary>
                            /// Key type for level values. These include the NullWithRangeInfo
                            /// entry, whose summary carries two placeholders, and the start/stop
                            /// and activate/deactivate groups for sequences, automation, forcing
                            /// and calibration.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            /// <summary>
                            /// In LevelValues every field name equals its literal, including the
                            /// underscore-prefixed ones such as "_50". The text this operator
                            /// receives is therefore the member name itself.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                // Each LevelValues field gets its own new instance at static
                                // initialization.
                                return new Key(key);
                            }
                        }

                        public partial class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// AllKey for LevelValues. Its AllKeys field is declared after the last
                            /// key, Lux, so every key is set before it.
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    };

                    public partial class Key : BaseKey
                    {
                        /// <summary>
                        /// Key type for the fields declared directly in Action. ColourValues and
                        /// LevelValues have their own Key, so their fields are not Action.Key, even
                        /// where the text matches.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        /// <summary>
                        /// Converts Action literals such as "ToolTipReset" into Action.Key values.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            // Supplies only the key; the older resource key stays null.
                            return new Key(key);
                        }
                    }

                    ///<summary>The Class which contains all defined in this namespace</summary> 
                    public partial class AllKey : AllKeysBase
                    {
                        /// <summary>
                        /// Action's AllKey. Action's AllKeys field follows its own key fields and
                        /// is independent of the AllKeys held by ColourValues and LevelValues.
                        /// </summary>
                        public AllKey() : base(false) { }
                    }
                };

                public static partial class EnableModes
                {
                    /// <summary>None</summary>
                    public static readonly Key None = "None";

                    /// <summary>Light Off</summary>
                    public static readonly Key LightOff = "LightOff";

                    /// <summary>Light On</summary>
                    public static readonly Key LightOn = "LightOn";

                    /// <summary>Room Presence On</summary>
                    public static readonly Key RoomPresenceOn = "RoomPresenceOn";

                    /// <summary>Room Presence Off</summary>
                    public static readonly Key RoomPresenceOff = "RoomPresenceOff";

                    /// <summary>Day Time On</summary>
                    public static readonly Key DayTimeOn = "DayTimeOn";

                    /// <summary>Day Time Off</summary>
                    public static readonly Key DayTimeOff = "DayTimeOff";

                    /// <summary>Night Time On</summary>
                    public static readonly Key NightTimeOn = "NightTimeOn";

                    /// <summary>Night Time Off</summary>
                    public static readonly Key NightTimeOff = "NightTimeOff";

                    /// <summary>Rtc On</summary>
                    public static readonly Key RtcOn = "RtcOn";

                    /// <summary>Rtc Off</summary>
                    public static readonly Key RtcOff = "RtcOff";

                    /// <summary>AND or</summary>
                    public static readonly Key AndorOr = "AndorOr";

                    ///<summary>The Class which contains all defined in this namespace</summary> 
                    public static readonly AllKey AllKeys = new AllKey();

                    public partial class Key : BaseKey
                    {
                        /// <summary>
                        /// Key type for the enable-mode choices, running from None through the
                        /// on/off pairs for light, room presence, day time, night time and Rtc,
                        /// ending with AndorOr.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        /// <summary>
                        /// Turns each EnableModes literal into an EnableModes.Key.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            // Creates the key with the literal as its text and null as the older
                            // resource key.
                            return new Key(key);
                        }
                    }

                    public partial class StringKey : BaseStringKey
                    {
                        /// <summary>
                        /// EnableModes' text-carrying key, which passes the key and the optional
                        /// str on to BaseStringKey.
                        /// </summary>
                        public StringKey(string key, string str = null) : base(key, str) { }

                        /// <summary>
                        /// A bare string becomes the key of a new StringKey, with no text value
                        /// attached.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            // Always calls the one-argument form, so str is left null.
                            return new StringKey(key);
                        }
                    }

                    ///<summary>The Class which contains all defined in this namespace</summary> 
                    public partial class AllKey : AllKeysBase
                    {
                        /// <summary>
                        /// EnableModes' AllKey. Its AllKeys field is declared after all the
                        /// enable-mode keys, so under textual-order initialization they exist
                        /// before it is constructed with false.
                        /// </summary>
                        public AllKey() : base(false) { }
                    }
                };

            }
        }
    }
}
