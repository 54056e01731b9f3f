/*
 * Declares the localization keys for smart lights under Function.Light.SmartLight, the deepest
 * tree in these files. OptionSignal groups signal function keys and section title keys, with
 * TableTc and Sequence under Title for table points, sequence steps and their edit panels.
 * Parameter holds a disable mode timer key, and under Status, names for levels, lux values and
 * timers. A class that declares its own Key and AllKey types its fields with them; one that does
 * not falls back to the enclosing classes. Key fields are set before the AllKeys beside them,
 * since initializers follow declaration order.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Light
        {
            public static partial class SmartLight
            {
                /// <summary>
                /// Declared before AllKeys, so it is assigned first during SmartLight's static
                /// initialization.
                /// </summary>
                public static readonly Key Family = "Family";

                public static readonly AllKey AllKeys = new AllKey();

                public static partial class OptionSignal
                {
                    /// <summary>
                    /// Typed as OptionSignal.AllKey, the type declared at the end of this class,
                    /// because lookup finds it before any outer AllKey.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public static partial class Function
                    {
                        /// <summary>
                        /// Inside OptionSignal the name Function refers to this nested class, not
                        /// the top-level Function, so reaching the outer one from here needs a
                        /// qualified name. These eight fields are OptionSignal.Function.Key
                        /// objects.
                        /// </summary>
                        public static readonly Key LowThreshold = "LowThreshold";
                        public static readonly Key HighThreshold = "HighThreshold";
                        public static readonly Key ActionOn = "ActionOn";
                        public static readonly Key ActionOff = "ActionOff";
                        public static readonly Key HighestValid = "HighestValid";
                        public static readonly Key LowestValid = "LowestValid";
                        public static readonly Key AdjLevel = "AdjLevel";
                        public static readonly Key AdjTc = "AdjTc";

                        /// <summary>
                        /// Created after the eight keys above. This class declares only Key and
                        /// AllKey, with no StringKey type.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    public static partial class Title
                    {
                        /// <summary>
                        /// Title's fields use Title.Key. The field named EnergySaveTimer is a key
                        /// here and is a separate member from the Dimmable.EnergySaveTimer class.
                        /// </summary>
                        public static readonly Key Scenes = "Scenes";
                        public static readonly Key VirtualOff = "VirtualOff";
                        public static readonly Key Algorithm = "Algorithm";
                        public static readonly Key CalLux = "CalLux";
                        public static readonly Key CalZones = "CalZones";
                        public static readonly Key ColourTable = "ColourTable";
                        public static readonly Key EnergySaveTimer = "EnergySaveTimer";
                        public static readonly Key RoomPresence = "RoomPresence";
                        public static readonly Key DayNightTime = "DayNightTime";
                        public static readonly Key DayTime = "DayTime";
                        public static readonly Key NightTime = "NightTime";
                        public static readonly Key Rtc = "Rtc";
                        public static readonly Key SequenceA = "SequenceA";
                        public static readonly Key SequenceB = "SequenceB";
                        public static readonly Key Others = "Others";

                        /// <summary>
                        /// Built after all fifteen title keys. The nested TableTc and Sequence
                        /// classes initialize separately and hold their own AllKeys.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }

                        public static partial class TableTc
                        {
                            /// <summary>
                            /// Eight numbered point keys, Point1 to Point8, followed by keys for
                            /// the edit panel title and the Enable, Time and Tc labels, all typed
                            /// as TableTc.Key.
                            /// </summary>
                            public static readonly Key Point1 = "Point1";
                            public static readonly Key Point2 = "Point2";
                            public static readonly Key Point3 = "Point3";
                            public static readonly Key Point4 = "Point4";
                            public static readonly Key Point5 = "Point5";
                            public static readonly Key Point6 = "Point6";
                            public static readonly Key Point7 = "Point7";
                            public static readonly Key Point8 = "Point8";
                            public static readonly Key EditPanelTitle = "EditPanelTitle";
                            public static readonly Key Enable = "Enable";
                            public static readonly Key Time = "Time";
                            public static readonly Key Tc = "Tc";

                            /// <summary>
                            /// Constructed after Tc, the last key field, since initializers run
                            /// from top to bottom.
                            /// </summary>
                            public static readonly AllKey AllKeys = new AllKey();

                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                                {
                                }

                                public static implicit operator Key(string key) => new Key(key);
                            }

                            public class AllKey : AllKeysBase
                            {
                                public AllKey() : base(false)
                                {
                                }
                            }
                        }

                        public static partial class Sequence
                        {
                            /// <summary>
                            /// Four step keys plus an edit panel title. EditPanelTitle has the same
                            /// text as the one in TableTc but is a separate Sequence.Key object.
                            /// </summary>
                            public static readonly Key Step1 = "Step1";
                            public static readonly Key Step2 = "Step2";
                            public static readonly Key Step3 = "Step3";
                            public static readonly Key Step4 = "Step4";
                            public static readonly Key EditPanelTitle = "EditPanelTitle";

                            public static readonly AllKey AllKeys = new AllKey();

                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                                {
                                }

                                public static implicit operator Key(string key) => new Key(key);
                            }

                            public class AllKey : AllKeysBase
                            {
                                public AllKey() : base(false)
                                {
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Forwards key and old resx key to BaseKey. The classes nested above declare
                    /// their own Key, so their fields do not resolve to this one.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key) => new Key(key);
                    }

                    /// <summary>
                    /// Passes a key text and an optional string to BaseStringKey. The implicit
                    /// conversion leaves the string null.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }

                public static partial class Parameter
                {
                    /// <summary>
                    /// Parameter declares no Key or AllKey type, so this field and AllKeys take the
                    /// Key and AllKey provided by the enclosing classes.
                    /// </summary>
                    public static readonly Key ExitFromDisableModeTimer = "ExitFromDisableModeTimer";

                    public static readonly AllKey AllKeys = new AllKey();

                    public static partial class Status
                    {
                        /// <summary>
                        /// Status has its own Key, so these sixteen fields are Status.Key objects.
                        /// Each text repeats its field name, so renaming a field leaves the stored
                        /// text unchanged.
                        /// </summary>
                        public static readonly Key Name = "Name";
                        public static readonly Key LevelMaster = "LevelMaster";
                        public static readonly Key LevelSlave1 = "LevelSlave1";
                        public static readonly Key LevelSlave2 = "LevelSlave2";
                        public static readonly Key LevelTc = "LevelTc";
                        public static readonly Key SetDimmer = "SetDimmer";
                        public static readonly Key SetConstant = "SetConstant";
                        public static readonly Key SetTc = "SetTc";
                        public static readonly Key LuxCurrent = "LuxCurrent";
                        public static readonly Key LuxEstimated = "LuxEstimated";
                        public static readonly Key LuxAutomaion = "LuxAutomaion";
                        public static readonly Key TimerEnergySave = "TimerEnergySave";
                        public static readonly Key TimerDisable = "TimerDisable";
                        public static readonly Key TimerConstant = "TimerConstant";
                        public static readonly Key TimerTc = "TimerTc";
                        public static readonly Key TimerRefresh = "TimerRefresh";

                        /// <summary>
                        /// Built after the sixteen status keys, following declaration order.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key) => new Key(key);
                        }

                        /// <summary>
                        /// Passes false to AllKeysBase, like every other AllKey.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }
                }
            }
        }
    }
}
