/*
 * Declares localization keys as a tree of nested static classes, with branches for program, switch
 * and astronomical clock functions, where each key field is a static readonly field set from a
 * string literal. Each assignment goes through the nearest Key class's implicit string conversion,
 * which passes a null old resx key, so the literal is the only data such a field carries. Most
 * class levels declare their own Key, StringKey and AllKey types, and C# name lookup picks the
 * innermost one, so identical literals in different branches end up with different types. Most
 * classes also hold an AllKeys instance, declared after their key fields so those fields are set
 * first.
 */
using System;

namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Program
        {
            public static partial class Parameters
            {
                /// <summary>
                /// Status keys under program parameters. Its Name field resolves to the Key class
                /// nested right here rather than Parameters.Key, because C# looks up a simple type
                /// name in the innermost enclosing class first.
                /// </summary>
                public static class Status
                {
                    /// <summary>
                    /// The literal goes through Status.Key's implicit operator, so this field gets
                    /// a null old resx key. The same literal "Name" appears in several other Status
                    /// classes, and in this code only the declaring class and its Key type tell
                    /// them apart.
                    /// </summary>
                    public static readonly Key Name = "Name";

                    /// <summary>
                    /// Static initialisers run in textual order, so Name is already assigned when
                    /// this AllKey is constructed. Moving AllKeys above the key fields would
                    /// construct it while those fields are still null.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Adds nothing to BaseKey beyond a constructor and the string conversion, so
                    /// it differs from its sibling Key classes only in being a separate type.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        /// <summary>
                        /// Forwards the key string and an optional earlier resx key to BaseKey. A
                        /// key that must link an old resx key has to be built with this
                        /// constructor, since the implicit conversion below always passes null.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        /// <summary>
                        /// Lets a literal stand where a Status.Key is expected. For example, the
                        /// assignment of "Name" above becomes new Key("Name", null).
                        /// </summary>
                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    /// <summary>
                    /// Variant built on BaseStringKey instead of BaseKey; it pairs a key with an
                    /// optional text value.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        /// <summary>
                        /// Passes both arguments to BaseStringKey unchanged; str is null when
                        /// omitted.
                        /// </summary>
                        public StringKey(string key, string str = null) : base(key, str) { }

                        /// <summary>
                        /// A bare literal yields a StringKey whose text value is null, so a value
                        /// can only be supplied through the constructor.
                        /// </summary>
                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }

                    public class AllKey : AllKeysBase
                    {
                        /// <summary>
                        /// The constructor takes no parameters, so the false passed to AllKeysBase
                        /// is fixed for this level, as it is for every AllKey in this file.
                        /// </summary>
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Serves the Parameters level itself. Status's field does not use it, because
                /// Status declares its own Key.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                /// <summary>
                /// StringKey for the Parameters level; a literal converts to one with a null text
                /// value.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Keys for live program state: start, stop and pause tooltips, status labels, and the
            /// remaining time and active step labels. All of them are typed as Live.Key.
            /// </summary>
            public static class Live
            {
                public static readonly Key TooltipStart = "TooltipStart";

                public static readonly Key TooltipStop = "TooltipStop";

                public static readonly Key TooltipPause = "TooltipPause";

                public static readonly Key StatusOff = "StatusOff";

                public static readonly Key StatusOn = "StatusOn";

                /// <summary>
                /// The literal StatusNA also appears in Switch.Live and AstronomicalClock.Live.
                /// Each of those fields has a different Key type, and that type is the only
                /// distinction visible here.
                /// </summary>
                public static readonly Key StatusNA = "StatusNA";

                public static readonly Key StatusStop = "StatusStop";

                public static readonly Key StatusStart = "StatusStart";

                public static readonly Key StatusPause = "StatusPause";

                public static readonly Key RemainingTime = "RemainingTime";

                /// <summary>
                /// Distinct from RemainingTime above, so the step-level and overall remaining-time
                /// labels are separate keys.
                /// </summary>
                public static readonly Key StepRemainingTime = "StepRemainingTime";

                public static readonly Key ActiveStep = "ActiveStep";

                /// <summary>
                /// Declared after all twelve key fields above, so they are assigned before this
                /// AllKey is built.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Types the twelve Live fields above. The nearer declaration wins over
                /// Program.Key.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Keys for individual program steps. DefaultName sits at this level, and a nested
            /// Status class holds its own Name key.
            /// </summary>
            public static class Step
            {
                /// <summary>
                /// Typed as Step.Key, because Step's own Key class is nearer than Program.Key.
                /// </summary>
                public static readonly Key DefaultName = "DefaultName";

                /// <summary>
                /// Follows DefaultName but precedes the nested Status class. A nested class has its
                /// own static initialisation, so Status.Name is not assigned as part of
                /// initialising Step.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Mirrors Program.Parameters.Status, with the same single Name literal but typed
                /// as Step.Status.Key.
                /// </summary>
                public static class Status
                {
                    public static readonly Key Name = "Name";

                    /// <summary>
                    /// Built after Status.Name within this nested class's own initialisation.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Step.Key types DefaultName only; the nested Status uses its own Key.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Each nested class of Program declares its own Key, so the key fields below Program
            /// resolve to those nearer types rather than to this one.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                public static implicit operator Key(string key) => new Key(key, null);
            }

            /// <summary>
            /// Program-level StringKey, built through BaseStringKey with a null text value when
            /// converted from a literal.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }

                public static implicit operator StringKey(string key) => new StringKey(key, null);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
        }

        public static partial class Switch
        {
            /// <summary>
            /// Typed as Switch.Key. AstronomicalClock declares a field with the same literal,
            /// distinguished only by its enclosing class and type.
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";

            /// <summary>
            /// Built after FunctionType. The nested Actions, Parameters and Live classes initialise
            /// their own statics separately.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Declares no key fields directly, only an AllKeys instance and the nested Add group.
            /// </summary>
            public static class Actions
            {
                /// <summary>
                /// Uses the Actions.AllKey type. Actions has no key fields, so nothing at this
                /// level is assigned ahead of it.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Two keys, one for adding from a button and one from a context menu, both typed
                /// as Add.Key.
                /// </summary>
                public static class Add
                {
                    public static readonly Key FromButton = "FromButton";

                    public static readonly Key FromContextMenu = "FromContextMenu";

                    /// <summary>
                    /// Constructed after both Add keys are assigned.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Actions.Key has no fields of its own level to type, because the only key fields
                /// sit in Add, which declares its own Key.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            public static partial class Parameters
            {
                /// <summary>
                /// Switch parameter keys, all typed as Switch.Parameters.Key. That class is
                /// declared further down, and member order does not affect type lookup.
                /// </summary>
                public static readonly Key Action = "Action";

                public static readonly Key TimerOff = "TimerOff";

                /// <summary>
                /// Same literal as AstronomicalClock.Parameters.Status.DisableTimer, but typed as
                /// Switch.Parameters.Key.
                /// </summary>
                public static readonly Key DisableTimer = "DisableTimer";

                public static readonly Key CustomIcon = "CustomIcon";

                /// <summary>
                /// Assigned after the four key fields above.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Switch parameter status group, with one Name key and its own Key, StringKey and
                /// AllKey.
                /// </summary>
                public static class Status
                {
                    public static readonly Key Name = "Name";

                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Three keys for a command display: Name, Display and Command. Name repeats the
                /// literal used in the Status classes but is kept apart by CommandDisplay.Key.
                /// </summary>
                public static class CommandDisplay
                {
                    public static readonly Key Name = "Name";

                    public static readonly Key Display = "Display";

                    public static readonly Key Command = "Command";

                    /// <summary>
                    /// Built after all three CommandDisplay keys.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Types Action, TimerOff, DisableTimer and CustomIcon above; the nested Status and
                /// CommandDisplay resolve to their own Key.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Live keys for switches: four toggle tooltips, the on and off switch status, and
            /// StatusNA.
            /// </summary>
            public static class Live
            {
                public static readonly Key TooltipDisableToggle = "TooltipDisableToggle";

                public static readonly Key TooltipForceOffToggle = "TooltipForceOffToggle";

                public static readonly Key TooltipForceOnToggle = "TooltipForceOnToggle";

                public static readonly Key TooltipToggle = "TooltipToggle";

                public static readonly Key SwitchStatusOff = "SwitchStatusOff";

                public static readonly Key SwitchStatusOn = "SwitchStatusOn";

                /// <summary>
                /// Shares its literal with Program.Live.StatusNA and
                /// AstronomicalClock.Live.StatusNA, separated here only by Switch.Live.Key.
                /// </summary>
                public static readonly Key StatusNA = "StatusNA";

                /// <summary>
                /// Assigned after all seven Live key fields.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Types FunctionType, the only key field directly in Switch; nested classes declare
            /// their own.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                public static implicit operator Key(string key) => new Key(key, null);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }

                public static implicit operator StringKey(string key) => new StringKey(key, null);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
        }

        public static partial class AstronomicalClock
        {
            /// <summary>
            /// Typed as AstronomicalClock.Key, declared at the end of this class.
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";

            /// <summary>
            /// Built after FunctionType; the nested groups initialise their statics on their own.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Same layout as Switch.Actions: no direct keys, an AllKeys instance and a nested Add
            /// group.
            /// </summary>
            public static class Actions
            {
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Button and context-menu add keys, typed as this Add.Key and not Switch's.
                /// </summary>
                public static class Add
                {
                    public static readonly Key FromButton = "FromButton";

                    public static readonly Key FromContextMenu = "FromContextMenu";

                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Parameter keys for the astronomical clock: Printf, Command and DisableTimeout at
            /// this level, with Status, Compass and PrintfEnum groups nested inside.
            /// </summary>
            public static class Parameters
            {
                public static readonly Key Printf = "Printf";

                public static readonly Key Command = "Command";

                /// <summary>
                /// Distinct literal from DisableTimer in Status below, so each maps to its own key.
                /// </summary>
                public static readonly Key DisableTimeout = "DisableTimeout";

                /// <summary>
                /// Built after the three key fields at this level.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Status keys for the clock: Name, sunrise and sunset times, sunrise and sunset
                /// events, and DisableTimer.
                /// </summary>
                public static class Status
                {
                    public static readonly Key Name = "Name";

                    public static readonly Key TimeSunrise = "TimeSunrise";

                    public static readonly Key TimeSunset = "TimeSunset";

                    public static readonly Key EventSunrise = "EventSunrise";

                    public static readonly Key EventSunset = "EventSunset";

                    /// <summary>
                    /// Same literal as Switch.Parameters.DisableTimer, but typed as this
                    /// Status.Key.
                    /// </summary>
                    public static readonly Key DisableTimer = "DisableTimer";

                    /// <summary>
                    /// Assigned after the six Status key fields.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Location and sun keys. Longitude and latitude each have a zone, a value and
                /// degree, minute and second parts, followed by sunrise and sunset offsets and
                /// angles.
                /// </summary>
                public static class Compass
                {
                    public static readonly Key Name = "Name";

                    /// <summary>
                    /// The zone keys pair with the LongOption and CalvarexOption groups below, which
                    /// hold the choices for the zone selector.
                    /// </summary>
                    public static readonly Key LongitudeZone = "LongitudeZone";

                    public static readonly Key Longitude = "Longitude";

                    /// <summary>
                    /// Degrees, minutes and seconds have one key each, so the three parts of a
                    /// coordinate are labelled separately.
                    /// </summary>
                    public static readonly Key LongitudeDegrees = "LongitudeDegrees";

                    public static readonly Key LongitudeMinutes = "LongitudeMinutes";

                    public static readonly Key LongitudeSeconds = "LongitudeSeconds";

                    /// <summary>
                    /// Latitude follows the same five-key pattern as longitude: zone, whole value,
                    /// then degrees, minutes and seconds.
                    /// </summary>
                    public static readonly Key LatitudeZone = "LatitudeZone";

                    public static readonly Key Latitude = "Latitude";

                    public static readonly Key LatitudeDegrees = "LatitudeDegrees";

                    public static readonly Key LatitudeMinutes = "LatitudeMinutes";

                    public static readonly Key LatitudeSeconds = "LatitudeSeconds";

                    /// <summary>
                    /// Offsets and angles come in sunrise and sunset pairs, four keys in all.
                    /// </summary>
                    public static readonly Key OffsetSunrise = "OffsetSunrise";

                    public static readonly Key OffsetSunset = "OffsetSunset";

                    public static readonly Key AngleSunrise = "AngleSunrise";

                    public static readonly Key AngleSunset = "AngleSunset";

                    /// <summary>
                    /// Declared after all fifteen Compass key fields, so each is set before this
                    /// AllKey is built.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Option keys East and West, typed as LongOption.Key, which is nested one
                    /// level deeper than Compass.Key.
                    /// </summary>
                    public static class LongOption
                    {
                        public static readonly Key East = "East";

                        public static readonly Key West = "West";

                        /// <summary>
                        /// Built after East and West within LongOption's own initialisation.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key) => new Key(key, null);
                        }

                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key) => new StringKey(key, null);
                        }

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }
                    }

                    /// <summary>
                    /// Second option group inside Compass, with its own Key, StringKey and AllKey
                    /// types and its own AllKeys instance.
                    /// </summary>
                    public static class CalvarexOption
                    {
                        public static readonly Key East = "North";

                        public static readonly Key West = "South";

                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key) => new Key(key, null);
                        }

                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key) => new StringKey(key, null);
                        }

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }
                    }

                    /// <summary>
                    /// Types the fifteen Compass fields; the two option groups resolve to their own
                    /// nested Key instead.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Title plus eight keys prefixed P01 to P08. Only Key and AllKey are declared
                /// here, so a StringKey named inside this class resolves outward to
                /// Parameters.StringKey.
                /// </summary>
                public static class PrintfEnum
                {
                    public static readonly Key Title = "Title";

                    /// <summary>
                    /// The numeric prefix is part of the literal, so renumbering an entry changes
                    /// the key string itself.
                    /// </summary>
                    public static readonly Key P01_Config = "P01_Config";

                    public static readonly Key P02_OnInputEvent = "P02_OnInputEvent";

                    public static readonly Key P03_OnStateUpdate = "P03_OnStateUpdate";

                    public static readonly Key P04_DisableTimer = "P04_DisableTimer";

                    public static readonly Key P05_Override = "P05_Override";

                    public static readonly Key P06_Modbus_cmd = "P06_Modbus_cmd";

                    public static readonly Key P07_Remote_cmd = "P07_Remote_cmd";

                    public static readonly Key P08_Parameter = "P08_Parameter";

                    /// <summary>
                    /// Assigned after all nine PrintfEnum key fields.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Types Printf, Command and DisableTimeout; the nested groups use their own Key.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Holds only an AllKeys instance and the nested Settings group, and declares Key and
            /// AllKey but no StringKey.
            /// </summary>
            public static class Wizard
            {
                /// <summary>
                /// No key fields precede it at this level.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Three title keys for GPS, clock and debug settings, typed as Settings.Key.
                /// </summary>
                public static class Settings
                {
                    public static readonly Key GpsTitle = "GpsTitle";

                    public static readonly Key ClockTitle = "ClockTitle";

                    public static readonly Key DebugTitle = "DebugTitle";

                    /// <summary>
                    /// Built after the three title keys.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Live clock keys: close and close-and-send actions, three toggle tooltips, an error
            /// tooltip, and status labels for not available, night and day.
            /// </summary>
            public static class Live
            {
                public static readonly Key CloseAndSend = "CloseAndSend";

                public static readonly Key Close = "Close";

                /// <summary>
                /// These three toggle tooltip literals match three of Switch.Live's, kept apart by
                /// the AstronomicalClock.Live.Key type.
                /// </summary>
                public static readonly Key TooltipDisableToggle = "TooltipDisableToggle";

                public static readonly Key TooltipForceOffToggle = "TooltipForceOffToggle";

                public static readonly Key TooltipForceOnToggle = "TooltipForceOnToggle";

                public static readonly Key TooltipStatusError = "TooltipStatusError";

                public static readonly Key StatusNA = "StatusNA";

                /// <summary>
                /// StatusNight and StatusDay give this Live group two states beyond StatusNA.
                /// </summary>
                public static readonly Key StatusNight = "StatusNight";

                public static readonly Key StatusDay = "StatusDay";

                /// <summary>
                /// Assigned after all nine Live key fields.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            public partial class Key : BaseKey
            {
                /// <summary>
                /// Forwards the key and an optional old resx key to BaseKey, like the other Key
                /// classes. It is the type of FunctionType at this level.
                /// </summary>
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
            }
        }
    }
}
