// ReSharper disable UnusedType.Global
// ReSharper disable UnusedMember.Global
// ReSharper disable InconsistentNaming
namespace FENTATIA.Localization.Keys
{
    #region Function

    public static partial class Function
    {
        #region Light

        public static partial class Light
        {
            #region SmartLight
            /// <summary>
            ///     Keys for Smart commands
            /// </summary>
            public static partial class SmartLight
            {
                #region Parameter
                /// <summary>
                ///     Keys for parameters
                /// </summary>
                public static partial class Parameter
                {
                    #region Info

                    /// <summary>
                    /// Holds the Info group of SmartLight parameter keys. Each field is a Key made
                    /// from a string literal through the implicit conversion declared below, so
                    /// Name wraps the text "Name" and gets no older resource key.
                    /// </summary>
                    public static class Info
                    {
                        /// <summary>
                        /// C# runs static readonly initializers in the order they appear, so Name
                        /// is set before AllKeys is built. A key added to this class must go above
                        /// the AllKeys line, or it is still null while the AllKey constructor runs.
                        /// </summary>
                        public static readonly Key Name = "Name";
                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Passes the key text and the optional older resource key to BaseKey
                            /// unchanged. oldResxKey defaults to null, and every field here gets
                            /// that null because each is created through the conversion rather than
                            /// by calling this constructor.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Lets a plain string stand wherever an Info.Key is expected, as in
                            /// the field initializers above. Each conversion builds a new Key, so
                            /// converting the same text twice gives two separate objects.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                // Uses the one-argument constructor, so a converted key never
                                // carries an oldResxKey. To attach one, call the constructor
                                // directly instead of assigning a string.
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase. This constructor runs once for this
                            /// class, when the AllKeys static field is initialized.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion
                    

                    #region Scene

                    /// <summary>
                    /// Holds the Scene group: five keys, S1 to S5, in the same Key and AllKey
                    /// layout as Info. Scene.Key is its own type, separate from Info.Key, so a
                    /// Scene key cannot be passed where an Info.Key parameter is declared.
                    /// </summary>
                    public static class Scene
                    {
                        /// <summary>
                        /// Each literal matches its field name, so S3 wraps "S3". Renaming a field
                        /// does not change its text; only editing the literal does.
                        /// </summary>
                        public static readonly Key S1 = "S1";
                        public static readonly Key S2 = "S2";
                        public static readonly Key S3 = "S3";
                        public static readonly Key S4 = "S4";
                        public static readonly Key S5 = "S5";
                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// This constructor forwards to BaseKey just as Info.Key does. The
                            /// nested type keeps Scene keys apart from the other groups by type.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Because the conversion is implicit, any string passed to a Scene.Key
                            /// parameter compiles and becomes a new key. This class does not check
                            /// the text.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Runs after S1 to S5 have been assigned, because it is triggered by
                            /// the AllKeys initializer that follows them.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion
                    

                    #region VirtualOff

                    /// <summary>
                    /// Holds the VirtualOff group of four keys. Threshold here has the same text as
                    /// Threshold in DayOn, DayOff, NightOn and NightOff; only the enclosing class
                    /// and its own Key type tell them apart.
                    /// </summary>
                    public static class VirtualOff
                    {
                        public static readonly Key Threshold = "Threshold";
                        /// <summary>
                        /// The literal is spelled "Hysteresys", the same as the field name. The key
                        /// text is exactly this literal.
                        /// </summary>
                        public static readonly Key Hysteresys = "Hysteresys";
                        public static readonly Key DelayOn = "DelayOn";
                        public static readonly Key FailState = "FailState";
                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Forwards both arguments to BaseKey. The optional second argument is
                            /// the only way to link a key here to an older resource key.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Lets the four VirtualOff fields be written as plain string
                            /// assignments. Each one calls this operator once during static
                            /// initialization.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase, the same flag every group in this file
                            /// uses.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region Algorithm

                    /// <summary>
                    /// Holds the Algorithm group of six keys. It has its own Key and AllKey nested
                    /// types, so its keys are not interchangeable with keys from the other groups.
                    /// </summary>
                    public static class Algorithm
                    {
                        /// <summary>
                        /// Each field's text equals its name, for example StartFromPercentage wraps
                        /// "StartFromPercentage". The blank line before AllKeys does not matter;
                        /// only textual order decides the initialization sequence.
                        /// </summary>
                        public static readonly Key StartFromPercentage = "StartFromPercentage";
                        public static readonly Key UpRegulationTime = "UpRegulationTime";
                        public static readonly Key DownRegulationTime = "DownRegulationTime";
                        public static readonly Key LuxDiffForceUpdate = "LuxDiffForceUpdate";
                        public static readonly Key ManualModeTimeout = "ManualModeTimeout";
                        public static readonly Key DisableManualWhenOff = "DisableManualWhenOff";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Passes the text and the optional old key to BaseKey unchanged.
                            /// Algorithm fields leave the old key null.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Converts a string to Algorithm.Key by calling the one-argument
                            /// constructor. There is no conversion back to string in this class.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Built after all six Algorithm keys, since the AllKeys initializer is
                            /// last in the class.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region CalLux

                    /// <summary>
                    /// Holds the CalLux group of thirteen keys. There are three numbered families,
                    /// Reference, Measure and Level, each with suffixes 1 to 4, plus DayLightK.
                    /// </summary>
                    public static class CalLux
                    {
                        /// <summary>
                        /// Numbered keys are separate fields, not an indexed collection. This class
                        /// offers no lookup by number, so turning 2 into Reference2 has to be done
                        /// by the caller.
                        /// </summary>
                        public static readonly Key Reference1 = "Reference1";
                        public static readonly Key Reference2 = "Reference2";
                        public static readonly Key Reference3 = "Reference3";
                        public static readonly Key Reference4 = "Reference4";
                        public static readonly Key Measure1 = "Measure1";
                        public static readonly Key Measure2 = "Measure2";
                        public static readonly Key Measure3 = "Measure3";
                        public static readonly Key Measure4 = "Measure4";
                        public static readonly Key Level1 = "Level1";
                        public static readonly Key Level2 = "Level2";
                        public static readonly Key Level3 = "Level3";
                        public static readonly Key Level4 = "Level4";
                        public static readonly Key DayLightK = "DayLightK";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Same forwarding constructor as the other groups. CalLux.Key is its
                            /// own type, separate from every other group's Key.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Each of the thirteen initializers goes through this conversion, so
                            /// every CalLux key has a null oldResxKey.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase. It runs once, after DayLightK, the last
                            /// key field, is assigned.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region CalZones

                    /// <summary>
                    /// Holds the CalZones group of four keys: MaxAll, MinMaster, MinSlave1 and
                    /// MinSlave2.
                    /// </summary>
                    public static class CalZones
                    {
                        /// <summary>
                        /// The literal is the key text exactly as written. Changing "MaxAll"
                        /// changes what the key holds, while renaming the field alone does not.
                        /// </summary>
                        public static readonly Key MaxAll = "MaxAll";
                        public static readonly Key MinMaster = "MinMaster";
                        public static readonly Key MinSlave1 = "MinSlave1";
                        public static readonly Key MinSlave2 = "MinSlave2";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Forwards to BaseKey. Calling it directly is the only way to give a
                            /// CalZones key a non-null oldResxKey.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Allows the string initializers above. Each one produces its own
                            /// CalZones.Key object.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Initialized after the four keys because of textual order, which C#
                            /// guarantees for static field initializers within one class.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region Refresh

                    /// <summary>
                    /// Holds the Refresh group with a single key. Refresh.Timeout and
                    /// Disable.Timeout share the text "Timeout", but they are separate objects of
                    /// separate Key types.
                    /// </summary>
                    public static class Refresh
                    {
                        /// <summary>
                        /// The group's only key. It still gets its own AllKeys object and its own
                        /// nested types, like the larger groups.
                        /// </summary>
                        public static readonly Key Timeout = "Timeout";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Same forwarding constructor as elsewhere. It exists so Refresh keys
                            /// have their own type.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Builds a new Refresh.Key from the string each time it is used.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase. It runs after Timeout is set.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region Disable

                    /// <summary>
                    /// Holds the Disable group with a single key. Its layout matches Refresh, but
                    /// its Key type is its own.
                    /// </summary>
                    public static class Disable
                    {
                        /// <summary>
                        /// Same text as Refresh.Timeout. Which group a use refers to is fixed by
                        /// the class the field is read from, not by the text.
                        /// </summary>
                        public static readonly Key Timeout = "Timeout";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Forwards both arguments to BaseKey. The field here leaves oldResxKey
                            /// null.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Converts a string into a Disable.Key through the one-argument
                            /// constructor.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase, the same as every group in this file.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region ColourTable

                    /// <summary>
                    /// Holds the ColourTable group, the largest here with 25 keys: Point1 to
                    /// Point8, DayTime1 to DayTime8, DayColour1 to DayColour8, and
                    /// ManualColorModeTimeout.
                    /// </summary>
                    public static class ColourTable
                    {
                        /// <summary>
                        /// The eight-entry families are separate fields. For example, DayTime5 and
                        /// DayColour5 are independent keys with no link between them in this class.
                        /// </summary>
                        public static readonly Key Point1 = "Point1";
                        public static readonly Key Point2 = "Point2";
                        public static readonly Key Point3 = "Point3";
                        public static readonly Key Point4 = "Point4";
                        public static readonly Key Point5 = "Point5";
                        public static readonly Key Point6 = "Point6";
                        public static readonly Key Point7 = "Point7";
                        public static readonly Key Point8 = "Point8";
                        public static readonly Key DayTime1 = "DayTime1";
                        public static readonly Key DayTime2 = "DayTime2";
                        public static readonly Key DayTime3 = "DayTime3";
                        public static readonly Key DayTime4 = "DayTime4";
                        public static readonly Key DayTime5 = "DayTime5";
                        public static readonly Key DayTime6 = "DayTime6";
                        public static readonly Key DayTime7 = "DayTime7";
                        public static readonly Key DayTime8 = "DayTime8";
                        public static readonly Key DayColour1 = "DayColour1";
                        public static readonly Key DayColour2 = "DayColour2";
                        public static readonly Key DayColour3 = "DayColour3";
                        public static readonly Key DayColour4 = "DayColour4";
                        public static readonly Key DayColour5 = "DayColour5";
                        public static readonly Key DayColour6 = "DayColour6";
                        public static readonly Key DayColour7 = "DayColour7";
                        public static readonly Key DayColour8 = "DayColour8";
                        /// <summary>
                        /// The text is spelled "Color" while the class and the other keys use
                        /// "Colour". The key holds the text as written.
                        /// </summary>
                        public static readonly Key ManualColorModeTimeout = "ManualColorModeTimeout";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Same forwarding constructor. ColourTable.Key keeps these 25 keys
                            /// apart by type from the other groups.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Each of the 25 initializers calls this operator once when
                            /// ColourTable is first initialized.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Built after ManualColorModeTimeout, the last key field, because
                            /// AllKeys is declared below it.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region EnergySaveTimer

                    /// <summary>
                    /// Holds the EnergySaveTimer group of three keys: Delay, ActionA and ActionB.
                    /// </summary>
                    public static class EnergySaveTimer
                    {
                        /// <summary>
                        /// Delay here has the same text as Delay in RoomPresence, DayOn, DayOff,
                        /// NightOn, NightOff and Sequence. Each is a separate object of its own
                        /// group's Key type.
                        /// </summary>
                        public static readonly Key Delay = "Delay";
                        public static readonly Key ActionA = "ActionA";
                        public static readonly Key ActionB = "ActionB";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Forwards to BaseKey. All three fields leave oldResxKey null.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Turns each string literal above into a new EnergySaveTimer.Key.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase, once, after the three keys are set.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region RoomPresence

                    /// <summary>
                    /// Holds the RoomPresence group of three keys: Delay, ActionOn and ActionOff.
                    /// </summary>
                    public static class RoomPresence
                    {
                        public static readonly Key Delay = "Delay";
                        public static readonly Key ActionOn = "ActionOn";
                        public static readonly Key ActionOff = "ActionOff";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Same forwarding constructor as the other groups, scoped to
                            /// RoomPresence.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Converts a string through the one-argument constructor, so the old
                            /// resource key stays null.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase. It runs after the three RoomPresence
                            /// keys are assigned.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region DayOn

                    /// <summary>
                    /// Holds the DayOn group: Threshold, Delay and Action. DayOff, NightOn and
                    /// NightOff declare the same three texts, each under its own Key type.
                    /// </summary>
                    public static class DayOn
                    {
                        public static readonly Key Threshold = "Threshold";
                        public static readonly Key Delay = "Delay";
                        public static readonly Key Action = "Action";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Forwards to BaseKey. DayOn.Key and DayOff.Key are different types
                            /// even though their code is identical.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Each initializer builds a new DayOn.Key, so DayOn.Threshold and
                            /// DayOff.Threshold are never the same object.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase, once, after Action is set.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region DayOff

                    /// <summary>
                    /// Holds the DayOff group, which has the same three key texts as DayOn.
                    /// </summary>
                    public static class DayOff
                    {
                        public static readonly Key Threshold = "Threshold";
                        public static readonly Key Delay = "Delay";
                        public static readonly Key Action = "Action";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Same forwarding constructor, under the DayOff type.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Converts a string into a DayOff.Key with a null old resource key.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase after the three DayOff keys are
                            /// initialized.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region NightOn

                    /// <summary>
                    /// Holds the NightOn group, which has the same Threshold, Delay and Action
                    /// texts as the Day groups.
                    /// </summary>
                    public static class NightOn
                    {
                        public static readonly Key Threshold = "Threshold";
                        public static readonly Key Delay = "Delay";
                        public static readonly Key Action = "Action";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Forwards the key text and optional old key to BaseKey.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Builds a NightOn.Key from the string for each initializer above.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase. It runs last among NightOn's static
                            /// fields.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region NightOff

                    /// <summary>
                    /// Holds the NightOff group, the fourth group with the Threshold, Delay and
                    /// Action texts.
                    /// </summary>
                    public static class NightOff
                    {
                        public static readonly Key Threshold = "Threshold";
                        public static readonly Key Delay = "Delay";
                        public static readonly Key Action = "Action";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Same forwarding constructor, under the NightOff type.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Converts a string through the one-argument constructor, leaving
                            /// oldResxKey null.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase after the three NightOff keys are set.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region Sequence

                    /// <summary>
                    /// Holds the Sequence group with three unnumbered keys: Enable, Delay and
                    /// Action. SequenceA and SequenceB use numbered forms of these texts instead.
                    /// </summary>
                    public static class Sequence
                    {
                        public static readonly Key Enable = "Enable";
                        public static readonly Key Delay = "Delay";
                        public static readonly Key Action = "Action";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Forwards both arguments to BaseKey, the same as the other groups.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Converts a string into a Sequence.Key.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase once the three keys are assigned.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region SequenceA

                    /// <summary>
                    /// Holds the SequenceA group of seventeen keys: Name, Step1 to Step4, and an
                    /// Enable, Delay and Action key for each number 1 to 4. SequenceB declares the
                    /// identical texts.
                    /// </summary>
                    public static class SequenceA
                    {
                        /// <summary>
                        /// Same text as Info.Name, but it belongs to a different Key type.
                        /// </summary>
                        public static readonly Key Name = "Name";
                        public static readonly Key Step1 = "Step1";
                        public static readonly Key Step2 = "Step2";
                        public static readonly Key Step3 = "Step3";
                        public static readonly Key Step4 = "Step4";
                        /// <summary>
                        /// Each numbered step has a matching triple, for example Enable2, Delay2
                        /// and Action2. They are separate fields, with no grouping object in this
                        /// class.
                        /// </summary>
                        public static readonly Key Enable1 = "Enable1";
                        public static readonly Key Delay1 = "Delay1";
                        public static readonly Key Action1 = "Action1";
                        public static readonly Key Enable2 = "Enable2";
                        public static readonly Key Delay2 = "Delay2";
                        public static readonly Key Action2 = "Action2";
                        public static readonly Key Enable3 = "Enable3";
                        public static readonly Key Delay3 = "Delay3";
                        public static readonly Key Action3 = "Action3";
                        public static readonly Key Enable4 = "Enable4";
                        public static readonly Key Delay4 = "Delay4";
                        public static readonly Key Action4 = "Action4";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Forwards to BaseKey. All seventeen fields leave oldResxKey null.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Each of the seventeen initializers calls this operator, so each key
                            /// is a new SequenceA.Key.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase. It runs after Action4, the last key
                            /// field.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    #region SequenceB

                    /// <summary>
                    /// Holds the SequenceB group, whose seventeen key texts are the same as
                    /// SequenceA's. Only the SequenceB.Key type separates them.
                    /// </summary>
                    public static class SequenceB
                    {
                        /// <summary>
                        /// Has the same text as SequenceA.Name and Info.Name, but it is a separate
                        /// object.
                        /// </summary>
                        public static readonly Key Name = "Name";
                        public static readonly Key Step1 = "Step1";
                        public static readonly Key Step2 = "Step2";
                        public static readonly Key Step3 = "Step3";
                        public static readonly Key Step4 = "Step4";
                        public static readonly Key Enable1 = "Enable1";
                        public static readonly Key Delay1 = "Delay1";
                        public static readonly Key Action1 = "Action1";
                        public static readonly Key Enable2 = "Enable2";
                        public static readonly Key Delay2 = "Delay2";
                        public static readonly Key Action2 = "Action2";
                        public static readonly Key Enable3 = "Enable3";
                        public static readonly Key Delay3 = "Delay3";
                        public static readonly Key Action3 = "Action3";
                        public static readonly Key Enable4 = "Enable4";
                        public static readonly Key Delay4 = "Delay4";
                        public static readonly Key Action4 = "Action4";

                        // Array with all the keys for SmartLight Parameter
                        public static readonly AllKey AllKeys = new AllKey();


                        // global key class
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Same forwarding constructor, under the SequenceB type.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Converts a string into a SequenceB.Key. Passing a SequenceA key
                            /// where SequenceB.Key is expected does not compile, because only
                            /// string converts implicitly.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        // AllKeys key class
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase. It is initialized after all seventeen
                            /// SequenceB keys.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion
                }
                #endregion
            }
            #endregion
        }
        #endregion
    }

    #endregion
}
