/*
 * Defines nested static classes whose static readonly fields hold localization keys, grouped into
 * option modes, work modes, a live view and several wizard steps. Each field is initialized from a
 * string literal that is the same as the field's name. An implicit conversion to the enclosing
 * class's own Key type turns that literal into a Key, and the Key constructor passes the text on
 * to BaseKey with no old resource key. Each group class declares its own Key, StringKey and AllKey
 * types and creates one AllKey in its AllKeys field. Where a group has key fields, they are
 * declared before AllKeys, so C#'s textual-order static initialization assigns them first.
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
                /// Groups the option-mode keys. Each field's key text matches its field name
                /// character for character; for example, ToggleOff is built from "ToggleOff".
                /// </summary>
                public static class OptionModes
                {
                    /// <summary>
                    /// The literal is converted by the implicit operator in the nested Key class
                    /// below, so this line has the same effect as new Key("None"), with oldResxKey
                    /// left null.
                    /// </summary>
                    public static readonly Key None =
                        "None";

                    public static readonly Key ToggleOff =
                        "ToggleOff";

                    public static readonly Key StartEnergySaveTimer =
                        "StartEnergySaveTimer";

                    public static readonly Key ToggleDimmerConstantMode =
                        "ToggleDimmerConstantMode";

                    public static readonly Key SetDimmerMode =
                        "SetDimmerMode";

                    public static readonly Key SetCostantMode =
                        "SetCostantMode";

                    public static readonly Key StartReturnToConstantModeTimer =
                        "StartReturnToConstantModeTimer";

                    public static readonly Key ToggleAutoColourMode =
                        "ToggleAutoColourMode";

                    public static readonly Key SetAutoColourMode =
                        "SetAutoColourMode";

                    public static readonly Key ResetAutoColourMode =
                        "ResetAutoColourMode";

                    public static readonly Key StartReturnToAutoColourModeTimer =
                        "StartReturnToAutoColourModeTimer";

                    /// <summary>
                    /// This field is declared after all eleven key fields above. C# runs static
                    /// field initializers in textual order, so every key here is already assigned
                    /// when the AllKey constructor runs. Moving this line above them would reverse
                    /// that order.
                    /// </summary>
                    public static readonly AllKey AllKeys =
                        new AllKey();

                    /// <summary>
                    /// This Key is local to OptionModes. C# resolves the simple name Key to the
                    /// innermost enclosing declaration, so the fields above are OptionModes.Key
                    /// values. As types they are distinct from the Key classes of the sibling
                    /// groups, even though the code is the same.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        /// <summary>
                        /// Forwards the key text and an optional earlier resource key straight to
                        /// BaseKey. Callers that go through the implicit conversion always get null
                        /// for the second argument.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey) { }

                        /// <summary>
                        /// Makes the string-literal initializers above compile. Every conversion
                        /// creates a new Key object, so converting the same text twice yields two
                        /// separate instances.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// Counterpart to Key, built on BaseStringKey and taking an extra optional
                    /// string. (StringKey)"X" and new StringKey("X") are equivalent, because the
                    /// conversion leaves str as null.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str) { }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Adds no members of its own. It only calls the AllKeysBase constructor with
                    /// false, and that is all that happens when the AllKeys field above is
                    /// initialized.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false) { }
                    }
                }

                /// <summary>
                /// Holds the work-mode keys. One set combines a prefix (Dimmer, Constant,
                /// DimmerWithColour, ConstantWithColour or BasicDimmer) with a suffix such as
                /// Dali8, Dali, SmartDupline, Widup, 10V, Dupline or Doepke. The rest are
                /// OnOffRelay, a WorkMode label, Row-prefixed keys and Col-prefixed keys. Every
                /// key's text equals its field name.
                /// </summary>
                public static class WorkModes
                {
                    /// <summary>
                    /// This converts to WorkModes.Key, not OptionModes.Key, because name lookup
                    /// finds the Key nested in this class first. The line equals new
                    /// WorkModes.Key("DimmerDali8").
                    /// </summary>
                    public static readonly Key DimmerDali8 =
                        "DimmerDali8";

                    public static readonly Key DimmerDali =
                        "DimmerDali";

                    public static readonly Key DimmerSmartDupline =
                        "DimmerSmartDupline";

                    public static readonly Key DimmerWidup =
                        "DimmerWidup";

                    public static readonly Key Dimmer10V =
                        "Dimmer10V";

                    public static readonly Key ConstantDali8 =
                        "ConstantDali8";

                    public static readonly Key ConstantDali =
                        "ConstantDali";

                    public static readonly Key ConstantSmartDupline =
                        "ConstantSmartDupline";

                    public static readonly Key ConstantWidup =
                        "ConstantWidup";

                    public static readonly Key Constant10V =
                        "Constant10V";

                    public static readonly Key DimmerWithColourDali8 =
                        "DimmerWithColourDali8";

                    public static readonly Key ConstantWithColourDali8 =
                        "ConstantWithColourDali8";

                    public static readonly Key BasicDimmerDupline =
                        "BasicDimmerDupline";

                    public static readonly Key BasicDimmerDoepke =
                        "BasicDimmerDoepke";

                    public static readonly Key OnOffRelay =
                        "OnOffRelay";

                    /// <summary>
                    /// A single WorkMode label key sits between the mode keys and the Row and Col
                    /// keys. It follows the same text-equals-name rule.
                    /// </summary>
                    public static readonly Key WorkMode =
                        "WorkMode";

                    /// <summary>
                    /// There are eight Row keys, one per suffix (Dali8, Dali, SmartDupline, Widup,
                    /// 10V, Dupline, Doepke, Digital). There are six Col keys, one per prefix, plus
                    /// Digital.
                    /// </summary>
                    public static readonly Key RowDali8 =
                        "RowDali8";

                    public static readonly Key RowDali =
                        "RowDali";

                    public static readonly Key RowSmartDupline =
                        "RowSmartDupline";

                    public static readonly Key RowWidup =
                        "RowWidup";

                    public static readonly Key Row10V =
                        "Row10V";

                    public static readonly Key RowDupline =
                        "RowDupline";

                    public static readonly Key RowDoepke =
                        "RowDoepke";

                    public static readonly Key RowDigital =
                        "RowDigital";

                    public static readonly Key ColDimmer =
                        "ColDimmer";

                    public static readonly Key ColConstant =
                        "ColConstant";

                    public static readonly Key ColDimmerAndColour =
                        "ColDimmerAndColour";

                    public static readonly Key ColConstantAndColour =
                        "ColConstantAndColour";

                    public static readonly Key ColBasicDimmer =
                        "ColBasicDimmer";

                    public static readonly Key ColDigital =
                        "ColDigital";

                    /// <summary>
                    /// This follows all 30 key fields of WorkModes, so textual-order initialization
                    /// has assigned each of them before this AllKey is constructed.
                    /// </summary>
                    public static readonly AllKey AllKeys =
                        new AllKey();

                    /// <summary>
                    /// WorkModes' own Key type. It has the same shape as OptionModes.Key, but it is
                    /// a separate class, so a WorkModes.Key field cannot hold an OptionModes.Key
                    /// value.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey) { }

                        /// <summary>
                        /// Lets the 30 fields above be written as plain string literals. Each
                        /// conversion calls the two-argument constructor with oldResxKey at its
                        /// default of null.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-carrying variant for WorkModes, forwarding the key and optional str
                    /// to BaseStringKey.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str) { }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Like the other AllKey classes, it only forwards false to AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false) { }
                    }
                }

                /// <summary>
                /// Holds two keys, Close and CloseAndSend, with the same layout as the other
                /// groups.
                /// </summary>
                public static class Live
                {
                    public static readonly Key Close =
                        "Close";

                    public static readonly Key CloseAndSend =
                        "CloseAndSend";

                    /// <summary>
                    /// This is initialized after Close and CloseAndSend, so both are set before
                    /// this AllKey exists.
                    /// </summary>
                    public static readonly AllKey AllKeys =
                        new AllKey();

                    /// <summary>
                    /// Live's own Key type. Inside Live it shadows SmartLight.Key and the other
                    /// groups' Key types.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey) { }

                        /// <summary>
                        /// Converts a literal such as "CloseAndSend" into new
                        /// Live.Key("CloseAndSend").
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-carrying key type scoped to Live.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str) { }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Only passes false to AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false) { }
                    }
                }

                /// <summary>
                /// These Key, StringKey and AllKey types are declared directly in SmartLight. An
                /// unqualified Key inside SmartLight resolves here, except inside a group class
                /// that declares its own Key, where that group's type wins.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey) { }

                    /// <summary>
                    /// Same conversion as the group-level Key types; it yields new
                    /// SmartLight.Key(text) with no old resource key.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// SmartLight-level string-carrying key, forwarding key and str to BaseStringKey.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str) { }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// SmartLight-level AllKey; its constructor passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false) { }
                }

                public static partial class Wizard
                {
                    /// <summary>
                    /// Wizard group for a colour-table step, holding a single tooltip key.
                    /// </summary>
                    public static class ColourTable
                    {
                        /// <summary>
                        /// Converted to ColourTable.Key, giving new
                        /// ColourTable.Key("ColourTableResetToolTip").
                        /// </summary>
                        public static readonly Key ColourTableResetToolTip =
                            "ColourTableResetToolTip";

                        /// <summary>
                        /// Declared after the single tooltip key, so that key is assigned first.
                        /// </summary>
                        public static readonly AllKey AllKeys =
                            new AllKey();

                        /// <summary>
                        /// ColourTable's own Key type, shadowing SmartLight.Key within this class.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey) { }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-carrying key type scoped to ColourTable.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str) { }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Passes false to AllKeysBase and nothing else.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false) { }
                        }
                    }

                    /// <summary>
                    /// Declares no key fields, only AllKeys and its nested Key, StringKey and
                    /// AllKey types.
                    /// </summary>
                    public static class EnergySaveTimer
                    {
                        /// <summary>
                        /// With no key fields before it, this is the only static field initializer
                        /// in EnergySaveTimer.
                        /// </summary>
                        public static readonly AllKey AllKeys =
                            new AllKey();

                        /// <summary>
                        /// EnergySaveTimer's own Key type, with the same constructor and conversion
                        /// as the other groups.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey) { }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-carrying key type scoped to EnergySaveTimer.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str) { }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false) { }
                        }
                    }

                    /// <summary>
                    /// Keys for a day/night wizard step: a step name, three tab headers, on and off
                    /// comparator labels for day and for night, and Threshold, Hysteresis and
                    /// Delay.
                    /// </summary>
                    public static class DayNightTime
                    {
                        /// <summary>
                        /// Converted to DayNightTime.Key. A key with the same text "StepName" in
                        /// another group would be a different object of a different Key type.
                        /// </summary>
                        public static readonly Key StepName =
                            "StepName";

                        public static readonly Key TabComparator =
                            "TabComparator";

                        public static readonly Key TabDayEvents =
                            "TabDayEvents";

                        public static readonly Key TabNightEvents =
                            "TabNightEvents";

                        /// <summary>
                        /// The four comparator keys pair Day or Night with On or Off, for example
                        /// ComparatorNightOff with the text "ComparatorNightOff".
                        /// </summary>
                        public static readonly Key ComparatorDayOn =
                            "ComparatorDayOn";

                        public static readonly Key ComparatorDayOff =
                            "ComparatorDayOff";

                        public static readonly Key ComparatorNightOn =
                            "ComparatorNightOn";

                        public static readonly Key ComparatorNightOff =
                            "ComparatorNightOff";

                        public static readonly Key Threshold =
                            "Threshold";

                        public static readonly Key Hysteresis =
                            "Hysteresis";

                        public static readonly Key Delay =
                            "Delay";

                        /// <summary>
                        /// Follows all eleven DayNightTime key fields, so they are set before this
                        /// AllKey is created.
                        /// </summary>
                        public static readonly AllKey AllKeys =
                            new AllKey();

                        /// <summary>
                        /// DayNightTime's own Key type; it shadows SmartLight.Key inside this
                        /// class.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey) { }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-carrying key type scoped to DayNightTime.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str) { }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false) { }
                        }
                    }

                    /// <summary>
                    /// Calendar keys for an Rtc step: twelve month names, seven weekday names,
                    /// thirty-one day-of-month keys, then eight field labels from Enable to
                    /// Description, 58 in all.
                    /// </summary>
                    public static class Rtc
                    {
                        /// <summary>
                        /// The month keys run January to December in calendar order, each holding
                        /// its English month name as text.
                        /// </summary>
                        public static readonly Key January =
                            "January";

                        public static readonly Key February =
                            "February";

                        public static readonly Key March =
                            "March";

                        public static readonly Key April =
                            "April";

                        public static readonly Key May =
                            "May";

                        public static readonly Key June =
                            "June";

                        public static readonly Key July =
                            "July";

                        public static readonly Key August =
                            "August";

                        public static readonly Key September =
                            "September";

                        public static readonly Key October =
                            "October";

                        public static readonly Key November =
                            "November";

                        public static readonly Key December =
                            "December";

                        /// <summary>
                        /// The weekday keys start at Sunday and end at Saturday.
                        /// </summary>
                        public static readonly Key Sunday =
                            "Sunday";

                        public static readonly Key Monday =
                            "Monday";

                        public static readonly Key Tuesday =
                            "Tuesday";

                        public static readonly Key Wednesday =
                            "Wednesday";

                        public static readonly Key Thursday =
                            "Thursday";

                        public static readonly Key Friday =
                            "Friday";

                        public static readonly Key Saturday =
                            "Saturday";

                        /// <summary>
                        /// The day-of-month keys are zero-padded to two digits, from Day01 to
                        /// Day31. The key for the 5th is "Day05", not "Day5", so code that builds
                        /// these names from a number needs two-digit formatting.
                        /// </summary>
                        public static readonly Key Day01 =
                            "Day01";

                        public static readonly Key Day02 =
                            "Day02";

                        public static readonly Key Day03 =
                            "Day03";

                        public static readonly Key Day04 =
                            "Day04";

                        public static readonly Key Day05 =
                            "Day05";

                        public static readonly Key Day06 =
                            "Day06";

                        public static readonly Key Day07 =
                            "Day07";

                        public static readonly Key Day08 =
                            "Day08";

                        public static readonly Key Day09 =
                            "Day09";

                        public static readonly Key Day10 =
                            "Day10";

                        public static readonly Key Day11 =
                            "Day11";

                        public static readonly Key Day12 =
                            "Day12";

                        public static readonly Key Day13 =
                            "Day13";

                        public static readonly Key Day14 =
                            "Day14";

                        public static readonly Key Day15 =
                            "Day15";

                        public static readonly Key Day16 =
                            "Day16";

                        public static readonly Key Day17 =
                            "Day17";

                        public static readonly Key Day18 =
                            "Day18";

                        public static readonly Key Day19 =
                            "Day19";

                        public static readonly Key Day20 =
                            "Day20";

                        public static readonly Key Day21 =
                            "Day21";

                        public static readonly Key Day22 =
                            "Day22";

                        public static readonly Key Day23 =
                            "Day23";

                        public static readonly Key Day24 =
                            "Day24";

                        public static readonly Key Day25 =
                            "Day25";

                        public static readonly Key Day26 =
                            "Day26";

                        public static readonly Key Day27 =
                            "Day27";

                        public static readonly Key Day28 =
                            "Day28";

                        public static readonly Key Day29 =
                            "Day29";

                        public static readonly Key Day30 =
                            "Day30";

                        public static readonly Key Day31 =
                            "Day31";

                        /// <summary>
                        /// These eight label keys (Enable, Time, MonthDays, Months, WeekDays,
                        /// Level, Action, Description) close the Rtc list.
                        /// </summary>
                        public static readonly Key Enable =
                            "Enable";

                        public static readonly Key Time =
                            "Time";

                        public static readonly Key MonthDays =
                            "MonthDays";

                        public static readonly Key Months =
                            "Months";

                        public static readonly Key WeekDays =
                            "WeekDays";

                        public static readonly Key Level =
                            "Level";

                        public static readonly Key Action =
                            "Action";

                        public static readonly Key Description =
                            "Description";

                        /// <summary>
                        /// Declared after all 58 Rtc keys, so textual-order initialization assigns
                        /// every one of them before the AllKey constructor runs.
                        /// </summary>
                        public static readonly AllKey AllKeys =
                            new AllKey();

                        /// <summary>
                        /// Rtc's own Key type. The fields above, including the short names like May
                        /// and Time, are Rtc.Key instances.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey) { }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-carrying key type scoped to Rtc.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str) { }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false) { }
                        }
                    }

                    /// <summary>
                    /// Keys for a room-presence step: three tab headers for the delay, on and off
                    /// settings.
                    /// </summary>
                    public static class RoomPresence
                    {
                        /// <summary>
                        /// Converted to RoomPresence.Key, giving new
                        /// RoomPresence.Key("HeaderTabDelay").
                        /// </summary>
                        public static readonly Key HeaderTabDelay =
                            "HeaderTabDelay";

                        public static readonly Key HeaderTabOn =
                            "HeaderTabOn";

                        public static readonly Key HeaderTabOff =
                            "HeaderTabOff";

                        /// <summary>
                        /// Initialized after the three header keys above.
                        /// </summary>
                        public static readonly AllKey AllKeys =
                            new AllKey();

                        /// <summary>
                        /// RoomPresence's own Key type, shadowing SmartLight.Key within this class.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey) { }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-carrying key type scoped to RoomPresence.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str) { }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false) { }
                        }
                    }

                    /// <summary>
                    /// Keys for a sequence step: step names A and B, then four headers, four delays
                    /// and four actions, 14 keys in all.
                    /// </summary>
                    public static class Sequence
                    {
                        public static readonly Key StepNameA =
                            "StepNameA";

                        public static readonly Key StepNameB =
                            "StepNameB";

                        /// <summary>
                        /// Headers, delays and actions are numbered 1 to 4 without padding, unlike
                        /// Rtc's Day01 style. The third delay's text is "Delay3".
                        /// </summary>
                        public static readonly Key Header1 =
                            "Header1";

                        public static readonly Key Header2 =
                            "Header2";

                        public static readonly Key Header3 =
                            "Header3";

                        public static readonly Key Header4 =
                            "Header4";

                        public static readonly Key Delay1 =
                            "Delay1";

                        public static readonly Key Delay2 =
                            "Delay2";

                        public static readonly Key Delay3 =
                            "Delay3";

                        public static readonly Key Delay4 =
                            "Delay4";

                        public static readonly Key Action1 =
                            "Action1";

                        public static readonly Key Action2 =
                            "Action2";

                        public static readonly Key Action3 =
                            "Action3";

                        public static readonly Key Action4 =
                            "Action4";

                        /// <summary>
                        /// Follows all 14 Sequence key fields, so they are assigned before this
                        /// AllKey is built.
                        /// </summary>
                        public static readonly AllKey AllKeys =
                            new AllKey();

                        /// <summary>
                        /// Sequence's own Key type. Action1 through Action4 here are Sequence.Key
                        /// values and are unrelated as types to Rtc's Action.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey) { }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-carrying key type scoped to Sequence.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str) { }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false) { }
                        }
                    }

                    public static partial class Settings
                    {
                        /// <summary>
                        /// The single key declared in this part of Settings, converted to
                        /// Settings.Key.
                        /// </summary>
                        public static readonly Key MessageNotNeeded =
                            "MessageNotNeeded";

                        /// <summary>
                        /// Settings is partial. Within this part, MessageNotNeeded is initialized
                        /// before AllKeys. If other parts of Settings add fields, C# leaves the
                        /// order of static initializers across partial declarations
                        /// implementation-dependent, so keys declared in another part are not
                        /// guaranteed to be set first.
                        /// </summary>
                        public static readonly AllKey AllKeys =
                            new AllKey();

                        /// <summary>
                        /// Settings' own Key type. It is nested in Wizard.Settings, so it shadows
                        /// SmartLight.Key here.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey) { }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-carrying key type scoped to Settings.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str) { }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Passes false to AllKeysBase, like every other AllKey in this tree.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false) { }
                        }
                    }
                }
            }
        }
    }
}
