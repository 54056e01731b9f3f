/*
 * Declares a tree of nested static classes whose static readonly fields are localization key
 * objects: alarm branches, analog blocks and a program branch, each with Actions and Add levels
 * underneath. Each key field is written as a string literal and converted by the implicit operator
 * of the nearest Key class in scope. That operator calls the class constructor with oldResxKey
 * left null. Most levels declare their own Key, StringKey and AllKey wrappers over BaseKey,
 * BaseStringKey and AllKeysBase. Every static class also holds an AllKeys instance built with
 * base(false). Each class's fields are created by its own type initializer, in textual order, no
 * later than the first access to one of its static fields.
 */
using System;
using FENTATIA.Localization;

namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        /// <summary>
        /// Nested types are not in scope in their outer class, so none of the AllKey classes
        /// declared below is the AllKey used here. This one is found by normal lookup from Function
        /// outward.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        public static partial class Alarm
        {
            /// <summary>
            /// Alarm declares its own AllKey further down, and a nested type wins name lookup over
            /// any outer AllKey, so this is an Alarm.AllKey.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Any literal converted directly in Alarm's scope becomes this type. Water, Smoke,
            /// Siren and IntruderAlarm each declare their own Key, which hides this one inside
            /// them.
            /// </summary>
            public class Key : BaseKey
            {
                /// <summary>
                /// Both arguments go to BaseKey unchanged. What a null oldResxKey or a null key
                /// leads to is decided there.
                /// </summary>
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                /// <summary>
                /// This conversion is what lets fields read `Key X = "X";`. Each use builds a new
                /// object, so equal literals in different classes still give distinct instances.
                /// </summary>
                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }

            }

            /// <summary>
            /// Pairs a key with an optional str and hands both to BaseStringKey.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                /// <summary>
                /// A null str is passed on as is; only BaseStringKey decides what it means.
                /// </summary>
                public StringKey(string key, string str = null) : base(key, str) { }

                /// <summary>
                /// The conversion supplies only the key, so str is always null here. Supplying a
                /// str needs an explicit constructor call.
                /// </summary>
                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }

            }

            /// <summary>
            /// Calls the AllKeysBase constructor with false, like every other AllKey class in this
            /// tree.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }

            /// <summary>
            /// Inside Water, Key, StringKey and AllKey resolve to Water's own nested classes, not
            /// Alarm's. Water's fields are therefore of types distinct from the identically named
            /// ones in Smoke or Siren.
            /// </summary>
            public static class Water
            {
                /// <summary>
                /// Converted through Water.Key's implicit operator when Water's type initializer
                /// runs. The same "FunctionType" literal also appears in Smoke, Siren, Zone, Group,
                /// the analog classes and Program. Those instances differ only in declaring class
                /// and key type.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";
                /// <summary>
                /// Static field initializers run top to bottom, so FunctionType already exists when
                /// this AllKey constructor runs. Moving this line above FunctionType reverses that
                /// order.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Actions is its own static class with its own type initializer. Reading
                /// Water.Actions.AllKeys does not by itself run Water's initializer.
                /// </summary>
                public static class Actions
                {
                    /// <summary>
                    /// Actions has no key fields of its own besides this AllKeys. Its key fields
                    /// live in Add.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Add shadows Actions and Water again with its own Key, StringKey and AllKey.
                    /// So FromButton and FromContextMenu below are Add.Key values.
                    /// </summary>
                    public static class Add
                    {
                        /// <summary>
                        /// This is an Add.Key. Add.Key and Water.Key share only BaseKey, so one
                        /// cannot be assigned where the other's exact type is required.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Created after FromButton and before AllKeys, in textual order, by Add's
                        /// type initializer.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        /// <summary>
                        /// Add.AllKey is built after both Add keys exist.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// The innermost Key of the Water branch. Any literal converted inside Add
                        /// lands here rather than in Actions.Key or Water.Key.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            /// <summary>
                            /// Example: `FromButton = "FromButton"` runs this operator once, giving
                            /// new Key("FromButton") with oldResxKey null.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }

                        }

                        /// <summary>
                        /// Same shape as the other StringKey classes. A literal converted in Add's
                        /// scope to StringKey would become this type.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }

                        }

                        /// <summary>
                        /// Add's AllKey. Its constructor passes false to AllKeysBase, like the
                        /// others.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }

                    }

                    /// <summary>
                    /// Actions.Key is in scope inside Actions but is hidden inside Add by Add's own
                    /// Key.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }

                    }

                    /// <summary>
                    /// Actions.StringKey wraps BaseStringKey the same way; its str defaults to
                    /// null.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }

                    }

                    /// <summary>
                    /// Actions.AllKey is the type of Water.Actions.AllKeys.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }

                /// <summary>
                /// Water.Key is the type of Water.FunctionType. It is unrelated to Smoke.Key except
                /// through BaseKey.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }

                }

                /// <summary>
                /// Water.StringKey; converting a literal to it leaves str null.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }

                }

                /// <summary>
                /// Water.AllKey is the type of Water.AllKeys.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }

            }

            /// <summary>
            /// Smoke repeats Water's layout: FunctionType, then Actions with Add holding FromButton
            /// and FromContextMenu, with wrapper classes at each level. None of its key types are
            /// Water's.
            /// </summary>
            public static class Smoke
            {
                /// <summary>
                /// A Smoke.Key built from the same literal as Water.FunctionType. The two are
                /// separate objects of separate types.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";
                /// <summary>
                /// Follows FunctionType, so FunctionType exists before this AllKey constructor
                /// runs.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                public static class Actions
                {
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Add under Smoke. Its keys convert through Smoke.Actions.Add.Key, declared
                    /// below.
                    /// </summary>
                    public static class Add
                    {
                        /// <summary>
                        /// FromButton here is a Smoke.Actions.Add.Key, not the Water one of the
                        /// same name.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Initialized after FromButton, ahead of this level's AllKeys.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// Smoke.Actions.Add.Key shadows both Smoke.Actions.Key and Smoke.Key
                        /// within Add.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }

                        }

                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }

                        }

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }

                    }

                    /// <summary>
                    /// Smoke.Actions.Key; hidden inside Add by Add's own Key.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }

                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }

                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }

                /// <summary>
                /// Smoke.Key is the type of Smoke.FunctionType.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }

                }

                /// <summary>
                /// Smoke.StringKey; its conversion passes only the key.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }

                }

                /// <summary>
                /// Smoke.AllKey; its constructor passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }

            }

            public static partial class Siren
            {
                /// <summary>
                /// Lookup from Siren finds Siren.Key declared later in this class, so this field is
                /// a Siren.Key. Other declarations of the partial Siren share that member scope.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";
                /// <summary>
                /// Created after FunctionType by Siren's type initializer.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Siren.Actions has its own nested wrappers. Its own type initializer only creates
                /// AllKeys.
                /// </summary>
                public static class Actions
                {
                    public static readonly AllKey AllKeys = new AllKey();

                    public static class Add
                    {
                        /// <summary>
                        /// A Siren.Actions.Add.Key, converted from its literal when Add is first
                        /// used.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Follows FromButton; Add's AllKeys comes after both keys.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// The innermost Key of the Siren branch. Add's literals convert through
                        /// this class.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }

                        }

                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }

                        }

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }

                    }

                    /// <summary>
                    /// Siren.Actions.Key, hidden inside Add by the Add-level Key.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }

                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }

                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }

                /// <summary>
                /// Siren.Key is the type of Siren.FunctionType. Its constructor forwards to BaseKey
                /// like every other Key here.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }

                }

                /// <summary>
                /// Siren.StringKey; str stays null when built from a plain string.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }

                }

                /// <summary>
                /// Siren.AllKey; its constructor passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }

            }

            /// <summary>
            /// Unlike Water, Smoke and Siren, IntruderAlarm has no FunctionType of its own. Its
            /// keys sit one level deeper, in Zone and Group, each with its own FunctionType,
            /// Actions and Add.
            /// </summary>
            public static class IntruderAlarm
            {
                /// <summary>
                /// The only field declared directly in IntruderAlarm. It is typed by
                /// IntruderAlarm's own AllKey, declared further down.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Zone declares its own wrappers, so its fields are not IntruderAlarm.Key values.
                /// </summary>
                public static class Zone
                {
                    /// <summary>
                    /// A Zone.Key. Group.FunctionType, despite the same literal, is a Group.Key.
                    /// </summary>
                    public static readonly Key FunctionType = "FunctionType";
                    /// <summary>
                    /// Built after Zone.FunctionType, in textual order.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public static class Actions
                    {
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// This Add sits four levels below Alarm. The nearest Key for its literals
                        /// is the one declared inside it.
                        /// </summary>
                        public static class Add
                        {
                            /// <summary>
                            /// A Zone.Actions.Add.Key; Group has its own FromButton of a different
                            /// type.
                            /// </summary>
                            public static readonly Key FromButton = "FromButton";
                            /// <summary>
                            /// Created after FromButton by this Add's type initializer.
                            /// </summary>
                            public static readonly Key FromContextMenu = "FromContextMenu";
                            public static readonly AllKey AllKeys = new AllKey();

                            /// <summary>
                            /// Hides every outer Key, from Zone.Actions up to Alarm, within this
                            /// Add.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }

                            }

                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null) : base(key, str) { }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }

                            }

                            public class AllKey : AllKeysBase
                            {
                                public AllKey() : base(false) { }
                            }

                        }

                        /// <summary>
                        /// Zone.Actions.Key; not used for Add's fields, which use Add's own Key.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }

                        }

                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }

                        }

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }

                    }

                    /// <summary>
                    /// Zone.Key is the type of Zone.FunctionType.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }

                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }

                    }

                    /// <summary>
                    /// Zone.AllKey; passes false to AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }

                /// <summary>
                /// Key for literals converted directly in IntruderAlarm's scope. Zone and Group
                /// each hide it with their own.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }

                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }

                }

                /// <summary>
                /// IntruderAlarm.AllKey is the type of IntruderAlarm.AllKeys, declared above it.
                /// Declaration order of nested types does not affect lookup.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }

                /// <summary>
                /// Group comes after IntruderAlarm's wrapper classes, but its fields still resolve
                /// to Group's own nested Key and AllKey.
                /// </summary>
                public static class Group
                {
                    /// <summary>
                    /// A Group.Key, separate in type from Zone.FunctionType.
                    /// </summary>
                    public static readonly Key FunctionType = "FunctionType";
                    public static readonly AllKey AllKeys = new AllKey();

                    public static class Actions
                    {
                        public static readonly AllKey AllKeys = new AllKey();

                        public static class Add
                        {
                            /// <summary>
                            /// A Group.Actions.Add.Key, created when this Add's type initializer
                            /// runs.
                            /// </summary>
                            public static readonly Key FromButton = "FromButton";
                            public static readonly Key FromContextMenu = "FromContextMenu";
                            public static readonly AllKey AllKeys = new AllKey();

                            /// <summary>
                            /// The innermost Key under Group; Add's two fields convert through it.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }

                            }

                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null) : base(key, str) { }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }

                            }

                            public class AllKey : AllKeysBase
                            {
                                public AllKey() : base(false) { }
                            }

                        }

                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }

                        }

                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }

                        }

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }

                    }

                    /// <summary>
                    /// Group.Key is the type of Group.FunctionType.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }

                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }

                    }

                    /// <summary>
                    /// Group.AllKey; passes false to AllKeysBase like the rest.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }

            }

        }

        /// <summary>
        /// AnalogComparator sits directly under Function, outside Alarm, so none of Alarm's wrapper
        /// types are in scope. It uses its own Key, StringKey and AllKey declared below.
        /// </summary>
        public static class AnalogComparator
        {
            /// <summary>
            /// An AnalogComparator.Key built from the shared "FunctionType" literal.
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";
            public static readonly AllKey AllKeys = new AllKey();

            public static class Actions
            {
                public static readonly AllKey AllKeys = new AllKey();

                public static class Add
                {
                    /// <summary>
                    /// An AnalogComparator.Actions.Add.Key. FromContextMenu follows it, then
                    /// AllKeys.
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";
                    public static readonly Key FromContextMenu = "FromContextMenu";
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Add's Key hides AnalogComparator.Actions.Key and AnalogComparator.Key inside
                    /// Add.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }

                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }

                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }

                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }

                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }

            }

            /// <summary>
            /// AnalogComparator.Key is the type of its FunctionType. It is separate from the Alarm
            /// branch types.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }

            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }

            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }

        }

        /// <summary>
        /// AnalogMath has the same layout as AnalogComparator, with its own set of wrapper types at
        /// each level.
        /// </summary>
        public static class AnalogMath
        {
            /// <summary>
            /// An AnalogMath.Key; equal in literal but not in type to
            /// AnalogComparator.FunctionType.
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";
            public static readonly AllKey AllKeys = new AllKey();

            public static class Actions
            {
                public static readonly AllKey AllKeys = new AllKey();

                public static class Add
                {
                    /// <summary>
                    /// An AnalogMath.Actions.Add.Key, converted when that Add is first initialized.
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";
                    public static readonly Key FromContextMenu = "FromContextMenu";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }

                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }

                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }

                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }

                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }

            }

            /// <summary>
            /// AnalogMath.Key is the type of AnalogMath.FunctionType.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }

            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }

            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }

        }

        /// <summary>
        /// AnalogOutput repeats the analog layout: FunctionType, Actions and Add, each level with
        /// its own wrappers.
        /// </summary>
        public static class AnalogOutput
        {
            /// <summary>
            /// An AnalogOutput.Key created by AnalogOutput's type initializer, ahead of its
            /// AllKeys.
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";
            public static readonly AllKey AllKeys = new AllKey();

            public static class Actions
            {
                public static readonly AllKey AllKeys = new AllKey();

                public static class Add
                {
                    /// <summary>
                    /// An AnalogOutput.Actions.Add.Key. FromContextMenu and AllKeys follow in that
                    /// order.
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";
                    public static readonly Key FromContextMenu = "FromContextMenu";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }

                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }

                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }

                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }

                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }

            }

            /// <summary>
            /// AnalogOutput.Key is the type of AnalogOutput.FunctionType.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }

            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }

            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }

        }

        /// <summary>
        /// AnalogPid is the last analog class with the same shape. Its wrapper types are distinct
        /// from the other analog classes'.
        /// </summary>
        public static class AnalogPid
        {
            /// <summary>
            /// An AnalogPid.Key from the shared "FunctionType" literal.
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";
            public static readonly AllKey AllKeys = new AllKey();

            public static class Actions
            {
                public static readonly AllKey AllKeys = new AllKey();

                public static class Add
                {
                    /// <summary>
                    /// An AnalogPid.Actions.Add.Key, created with FromContextMenu before this Add's
                    /// AllKeys.
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";
                    public static readonly Key FromContextMenu = "FromContextMenu";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }

                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }

                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }

                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }

                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }

            }

            /// <summary>
            /// AnalogPid.Key is the type of AnalogPid.FunctionType.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }

            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }

            }

            /// <summary>
            /// AnalogPid.AllKey; passes false to AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }

        }

        public static partial class Program
        {
            /// <summary>
            /// This declaration of Program has no nested Key or AllKey class, unlike the analog
            /// classes. Key here is found by normal lookup, first through Program's members from
            /// any of its declarations, then outward through Function.
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";
            /// <summary>
            /// Initialized after FunctionType, using whatever AllKey the same lookup finds.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Program.Actions does declare its own wrappers. The keys below it are Actions and Add
            /// level types, as in the other branches.
            /// </summary>
            public static class Actions
            {
                public static readonly AllKey AllKeys = new AllKey();

                public static class Add
                {
                    /// <summary>
                    /// A Program.Actions.Add.Key, not the Key type used by Program.FunctionType.
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";
                    /// <summary>
                    /// Follows FromButton; this Add's AllKeys is created last.
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// The innermost Key of the Program branch; Add's literals convert through it.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }

                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }

                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }

                /// <summary>
                /// Program.Actions.Key; hidden inside Add by Add's own Key.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }

                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }

                }

                /// <summary>
                /// Program.Actions.AllKey is the type of Program.Actions.AllKeys.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }

            }

            public static partial class Parameters
            {
                /// <summary>
                /// Parameters declares no Key class here, so these fields take the Key type found
                /// by lookup outward from Parameters through Program. Each literal matches its
                /// field name.
                /// </summary>
                public static readonly Key Action = "Action";
                public static readonly Key DelayOff = "DelayOff";
                public static readonly Key TimeOn = "TimeOn";
                public static readonly Key CustomIcon = "CustomIcon";
                public static readonly Key Info = "Info";
                /// <summary>
                /// Each field is a separate conversion, so the seven keys are seven distinct
                /// objects created in the listed order.
                /// </summary>
                public static readonly Key RunningSequence = "RunningSequence";
                public static readonly Key Step = "Step";
                /// <summary>
                /// Declared after all seven keys, so they exist before this AllKey constructor
                /// runs. A key added below this line would be created after it.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
            }

        }

    }

}
