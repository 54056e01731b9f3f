/*
 * Declares a tree of nested static classes whose leaves are typed key objects, each built from a
 * short string such as "FunctionType", "StateOn" or "FromButton" through an implicit string
 * conversion. Most levels declare their own Key, StringKey and AllKey classes, deriving from
 * BaseKey, BaseStringKey and AllKeysBase. A field typed Key therefore binds to the Key class of
 * the nearest enclosing level, so the same literal in two branches gives objects of different,
 * unrelated types. Most levels also hold an AllKeys instance built with false. Behaviour beyond
 * construction lives in the three base classes; this code fixes only the names, nesting and typing
 * of the keys.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Temperature
        {
            public static partial class Compatibility
            {
                public static partial class TemperatureRegulation
                {
                    /// <summary>
                    /// Binds to TemperatureRegulation.Key, which is declared further down; C# type
                    /// lookup does not depend on textual order. The literal goes through that
                    /// class's implicit operator, so this key gets a null oldResxKey.
                    /// </summary>
                    public static readonly Key FunctionType = "FunctionType";
                    /// <summary>
                    /// Static field initializers run in textual order, so FunctionType is already
                    /// assigned when this AllKey constructor runs. Initializing
                    /// TemperatureRegulation does not initialize its nested Actions or Add classes,
                    /// which have their own type initializers.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    public static partial class Actions
                    {
                        /// <summary>
                        /// Binds to Actions.AllKey rather than TemperatureRegulation.AllKey,
                        /// because the nested declaration hides the outer one. The two AllKeys
                        /// fields are instances of distinct types.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        public static partial class Add
                        {
                            /// <summary>
                            /// Add declares its own Key, which hides Actions.Key and
                            /// TemperatureRegulation.Key, so this field's type is Add.Key.
                            /// </summary>
                            public static readonly Key FromButton = "FromButton";
                            /// <summary>
                            /// Same type as FromButton but a separate instance, since every
                            /// implicit conversion calls new.
                            /// </summary>
                            public static readonly Key FromContextMenu = "FromContextMenu";
                            /// <summary>
                            /// Declared last in Add, so both Add keys are already set when this
                            /// AllKey is constructed.
                            /// </summary>
                            public static readonly AllKey AllKeys = new AllKey();
                            /// <summary>
                            /// Derives from BaseKey and adds only a forwarding constructor and a
                            /// string conversion, so two Key classes in different branches share
                            /// BaseKey as their only common ancestor.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                /// <summary>
                                /// Forwards both arguments to BaseKey unchanged; oldResxKey stays
                                /// null unless a caller passes one explicitly.
                                /// </summary>
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                                {
                                }
                                /// <summary>
                                /// Builds a new Key on each conversion and never supplies
                                /// oldResxKey. A key that needs a non-null oldResxKey has to call
                                /// the constructor instead of assigning a string.
                                /// </summary>
                                public static implicit operator Key(string key) { return new Key(key); }
                            }
                            /// <summary>
                            /// No field in this tree is typed StringKey, so instances arise only
                            /// from explicit construction or from converting a string where a
                            /// StringKey is expected.
                            /// </summary>
                            public class StringKey : BaseStringKey
                            {
                                /// <summary>
                                /// Passes key and the optional str straight to BaseStringKey; str
                                /// defaults to null.
                                /// </summary>
                                public StringKey(string key, string str = null) : base(key, str)
                                {
                                }
                                /// <summary>
                                /// Leaves str null; a StringKey that needs a string of its own must
                                /// use the constructor.
                                /// </summary>
                                public static implicit operator StringKey(string key) { return new StringKey(key); }
                            }
                            /// <summary>
                            /// Adds nothing to AllKeysBase beyond fixing the constructor argument.
                            /// </summary>
                            public class AllKey : AllKeysBase
                            {
                                /// <summary>
                                /// Passes the constant false to AllKeysBase. Every AllKey in this
                                /// tree passes the same value.
                                /// </summary>
                                public AllKey() : base(false)
                                {
                                }
                            }
                        }
                        /// <summary>
                        /// Actions holds no Key field of its own; inside Add this class is hidden
                        /// by Add.Key, so outside code reaches it only as Actions.Key.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            /// <summary>
                            /// Behaves like the Add conversion: a fresh instance with null
                            /// oldResxKey.
                            /// </summary>
                            public static implicit operator Key(string key) { return new Key(key); }
                        }
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            public static implicit operator StringKey(string key) { return new StringKey(key); }
                        }
                        /// <summary>
                        /// Type of Actions.AllKeys; distinct from the AllKey classes one level up
                        /// and one level down.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }
                    /// <summary>
                    /// Type of TemperatureRegulation.FunctionType. It has no conversion to or from
                    /// the Key classes of sibling branches, so they cannot be assigned to one
                    /// another without a cast.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        /// <summary>
                        /// Lets FunctionType above be written as a plain string assignment.
                        /// </summary>
                        public static implicit operator Key(string key) { return new Key(key); }
                    }
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        public static implicit operator StringKey(string key) { return new StringKey(key); }
                    }
                    /// <summary>
                    /// Type of TemperatureRegulation.AllKeys.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }
                public static partial class DigitalThermostat
                {
                    /// <summary>
                    /// Same literal as TemperatureRegulation.FunctionType but typed
                    /// DigitalThermostat.Key, so the two are not interchangeable even though their
                    /// strings match.
                    /// </summary>
                    public static readonly Key FunctionType = "FunctionType";
                    /// <summary>
                    /// Initialized after FunctionType by textual order within DigitalThermostat.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    public static partial class Actions
                    {
                        /// <summary>
                        /// Instance of DigitalThermostat.Actions.AllKey, separate from the
                        /// TemperatureRegulation branch.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        public static partial class Add
                        {
                            /// <summary>
                            /// Typed DigitalThermostat.Actions.Add.Key; the string alone does not
                            /// tell it apart from the TemperatureRegulation key of the same name.
                            /// </summary>
                            public static readonly Key FromButton = "FromButton";
                            public static readonly Key FromContextMenu = "FromContextMenu";
                            public static readonly AllKey AllKeys = new AllKey();
                            /// <summary>
                            /// Copy of the Add.Key pattern; changes to one branch's Key class do
                            /// not carry over to the others.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                                {
                                }
                                /// <summary>
                                /// Conversion with null oldResxKey, as in every other Key class
                                /// here.
                                /// </summary>
                                public static implicit operator Key(string key) { return new Key(key); }
                            }
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null) : base(key, str)
                                {
                                }
                                public static implicit operator StringKey(string key) { return new StringKey(key); }
                            }
                            public class AllKey : AllKeysBase
                            {
                                public AllKey() : base(false)
                                {
                                }
                            }
                        }
                        /// <summary>
                        /// Hidden inside Add by Add.Key; referenced from outside as
                        /// DigitalThermostat.Actions.Key.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            public static implicit operator Key(string key) { return new Key(key); }
                        }
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            public static implicit operator StringKey(string key) { return new StringKey(key); }
                        }
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }
                    /// <summary>
                    /// Type of DigitalThermostat.FunctionType, declared after the field that uses
                    /// it.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        /// <summary>
                        /// Allows the string-literal initializer of FunctionType.
                        /// </summary>
                        public static implicit operator Key(string key) { return new Key(key); }
                    }
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        /// <summary>
                        /// Produces a StringKey with null str.
                        /// </summary>
                        public static implicit operator StringKey(string key) { return new StringKey(key); }
                    }
                    public class AllKey : AllKeysBase
                    {
                        /// <summary>
                        /// Same false argument as every other AllKey.
                        /// </summary>
                        public AllKey() : base(false)
                        {
                        }
                    }
                }
            }
        }
    }
    public static partial class Function
    {
        public static partial class Timer
        {
            /// <summary>
            /// Binds to Timer.AllKey, declared after Delay and Recycling; nested type position does
            /// not affect lookup. Timer has no key fields of its own, so this is the only static
            /// field of Timer.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();
            public static partial class Delay
            {
                /// <summary>
                /// Typed Delay.Key. Timer.Key is hidden here by Delay's own Key class.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";
                /// <summary>
                /// StateOn and StateOff appear in the Timer branches (Delay, Recycling, Interval)
                /// and not in the Temperature or Twin branches.
                /// </summary>
                public static readonly Key StateOn = "StateOn";
                public static readonly Key StateOff = "StateOff";
                /// <summary>
                /// Declared after the three keys, so FunctionType, StateOn and StateOff are
                /// assigned before this AllKey is constructed.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
                public static partial class Actions
                {
                    /// <summary>
                    /// Instance of Delay.Actions.AllKey.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    public static partial class Add
                    {
                        /// <summary>
                        /// Typed Delay.Actions.Add.Key.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        /// <summary>
                        /// Constructed after FromButton and FromContextMenu within Add.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        /// <summary>
                        /// Innermost Key for the Delay branch; hides every outer Key inside Add.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            /// <summary>
                            /// Each conversion creates a separate object, so two fields assigned
                            /// the same literal are not the same reference.
                            /// </summary>
                            public static implicit operator Key(string key) { return new Key(key); }
                        }
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            public static implicit operator StringKey(string key) { return new StringKey(key); }
                        }
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }
                    /// <summary>
                    /// Hidden inside Add; only reachable as Delay.Actions.Key.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        public static implicit operator Key(string key) { return new Key(key); }
                    }
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        public static implicit operator StringKey(string key) { return new StringKey(key); }
                    }
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }
                /// <summary>
                /// Type shared by FunctionType, StateOn and StateOff in Delay.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    /// <summary>
                    /// Gives each of the three Delay keys a null oldResxKey.
                    /// </summary>
                    public static implicit operator Key(string key) { return new Key(key); }
                }
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    public static implicit operator StringKey(string key) { return new StringKey(key); }
                }
                /// <summary>
                /// Type of Delay.AllKeys.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }
            public static partial class Recycling
            {
                /// <summary>
                /// Typed Recycling.Key, distinct from Delay.Key despite the identical string.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";
                public static readonly Key StateOn = "StateOn";
                public static readonly Key StateOff = "StateOff";
                /// <summary>
                /// Runs after the three Recycling keys by textual order.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
                public static partial class Actions
                {
                    /// <summary>
                    /// Instance of Recycling.Actions.AllKey.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    public static partial class Add
                    {
                        /// <summary>
                        /// Typed Recycling.Actions.Add.Key.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        public static readonly AllKey AllKeys = new AllKey();
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            public static implicit operator Key(string key) { return new Key(key); }
                        }
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            public static implicit operator StringKey(string key) { return new StringKey(key); }
                        }
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }
                    /// <summary>
                    /// Reachable from outside as Recycling.Actions.Key; hidden inside Add.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        public static implicit operator Key(string key) { return new Key(key); }
                    }
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        public static implicit operator StringKey(string key) { return new StringKey(key); }
                    }
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }
                /// <summary>
                /// Type of FunctionType, StateOn and StateOff in Recycling.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    public static implicit operator Key(string key) { return new Key(key); }
                }
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    public static implicit operator StringKey(string key) { return new StringKey(key); }
                }
                /// <summary>
                /// Type of Recycling.AllKeys.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }
            /// <summary>
            /// Timer.Key is hidden inside Delay, Recycling and Interval, which each declare their
            /// own Key, so no field in the Timer branch has this type.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                {
                }
                /// <summary>
                /// Conversion with null oldResxKey for any string assigned where Timer.Key is
                /// expected.
                /// </summary>
                public static implicit operator Key(string key) { return new Key(key); }
            }
            /// <summary>
            /// Hidden by the StringKey of each nested Timer class.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str)
                {
                }
                public static implicit operator StringKey(string key) { return new StringKey(key); }
            }
            /// <summary>
            /// Type of Timer.AllKeys, even though it is declared after Delay and Recycling.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                /// <summary>
                /// Same false argument to AllKeysBase.
                /// </summary>
                public AllKey() : base(false)
                {
                }
            }
            public static partial class Interval
            {
                /// <summary>
                /// Typed Interval.Key; Interval's own Key hides Timer.Key although Interval comes
                /// after Timer.Key in the text.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";
                public static readonly Key StateOn = "StateOn";
                public static readonly Key StateOff = "StateOff";
                /// <summary>
                /// Constructed after the three Interval keys.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
                public static partial class Actions
                {
                    /// <summary>
                    /// Instance of Interval.Actions.AllKey.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    public static partial class Add
                    {
                        public static readonly Key FromButton = "FromButton";
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        public static readonly AllKey AllKeys = new AllKey();
                        /// <summary>
                        /// Innermost Key for the Interval branch, used by FromButton and
                        /// FromContextMenu.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            public static implicit operator Key(string key) { return new Key(key); }
                        }
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            public static implicit operator StringKey(string key) { return new StringKey(key); }
                        }
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }
                    /// <summary>
                    /// Hidden inside Add; reachable as Interval.Actions.Key.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        public static implicit operator Key(string key) { return new Key(key); }
                    }
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        public static implicit operator StringKey(string key) { return new StringKey(key); }
                    }
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }
                /// <summary>
                /// Type of the three Interval keys.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    public static implicit operator Key(string key) { return new Key(key); }
                }
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    public static implicit operator StringKey(string key) { return new StringKey(key); }
                }
                /// <summary>
                /// Type of Interval.AllKeys.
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
    public static partial class Function
    {
        public static partial class Twin
        {
            /// <summary>
            /// Using Analog or Digital does not run Twin's type initializer, so this field is set
            /// only when a Twin static member is first used.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();
            public static partial class Analog
            {
                /// <summary>
                /// Binds to Analog.AllKey, declared after Analog's nested OutputGroup and Output
                /// classes.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
                public static partial class OutputGroup
                {
                    /// <summary>
                    /// Typed Analog.OutputGroup.Key. Digital also has an OutputGroup, so outside
                    /// code must qualify it as Analog.OutputGroup or Digital.OutputGroup.
                    /// </summary>
                    public static readonly Key FunctionType = "FunctionType";
                    public static readonly AllKey AllKeys = new AllKey();
                    public static partial class Actions
                    {
                        /// <summary>
                        /// Instance of Analog.OutputGroup.Actions.AllKey.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        public static partial class Add
                        {
                            /// <summary>
                            /// Typed Analog.OutputGroup.Actions.Add.Key.
                            /// </summary>
                            public static readonly Key FromButton = "FromButton";
                            public static readonly Key FromContextMenu = "FromContextMenu";
                            public static readonly AllKey AllKeys = new AllKey();
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                                {
                                }
                                public static implicit operator Key(string key) { return new Key(key); }
                            }
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null) : base(key, str)
                                {
                                }
                                public static implicit operator StringKey(string key) { return new StringKey(key); }
                            }
                            public class AllKey : AllKeysBase
                            {
                                public AllKey() : base(false)
                                {
                                }
                            }
                        }
                        /// <summary>
                        /// Hidden inside Add by Add.Key.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            public static implicit operator Key(string key) { return new Key(key); }
                        }
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            public static implicit operator StringKey(string key) { return new StringKey(key); }
                        }
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }
                    /// <summary>
                    /// Type of Analog.OutputGroup.FunctionType.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        public static implicit operator Key(string key) { return new Key(key); }
                    }
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        /// <summary>
                        /// Produces a StringKey with null str.
                        /// </summary>
                        public static implicit operator StringKey(string key) { return new StringKey(key); }
                    }
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }
                public static partial class Output
                {
                    /// <summary>
                    /// Typed Analog.Output.Key, separate from the OutputGroup key with the same
                    /// literal.
                    /// </summary>
                    public static readonly Key FunctionType = "FunctionType";
                    public static readonly AllKey AllKeys = new AllKey();
                    public static partial class Actions
                    {
                        public static readonly AllKey AllKeys = new AllKey();
                        public static partial class Add
                        {
                            public static readonly Key FromButton = "FromButton";
                            public static readonly Key FromContextMenu = "FromContextMenu";
                            public static readonly AllKey AllKeys = new AllKey();
                            /// <summary>
                            /// Type of the Add keys under Analog.Output.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                                {
                                }
                                public static implicit operator Key(string key) { return new Key(key); }
                            }
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null) : base(key, str)
                                {
                                }
                                public static implicit operator StringKey(string key) { return new StringKey(key); }
                            }
                            public class AllKey : AllKeysBase
                            {
                                public AllKey() : base(false)
                                {
                                }
                            }
                        }
                        /// <summary>
                        /// Reachable as Analog.Output.Actions.Key.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            public static implicit operator Key(string key) { return new Key(key); }
                        }
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            public static implicit operator StringKey(string key) { return new StringKey(key); }
                        }
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }
                    /// <summary>
                    /// Type of Analog.Output.FunctionType.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        public static implicit operator Key(string key) { return new Key(key); }
                    }
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        public static implicit operator StringKey(string key) { return new StringKey(key); }
                    }
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }
                /// <summary>
                /// Hidden inside OutputGroup and Output, which each declare their own Key.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    public static implicit operator Key(string key) { return new Key(key); }
                }
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    public static implicit operator StringKey(string key) { return new StringKey(key); }
                }
                /// <summary>
                /// Type of Analog.AllKeys.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }
            public static partial class Digital
            {
                /// <summary>
                /// Binds to Digital.AllKey, declared just below; Digital declares its key classes
                /// before its nested classes, unlike the other levels.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
                /// <summary>
                /// Hidden inside Digital.Output and Digital.OutputGroup, which each declare their
                /// own Key.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    public static implicit operator Key(string key) { return new Key(key); }
                }
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    public static implicit operator StringKey(string key) { return new StringKey(key); }
                }
                /// <summary>
                /// Type of Digital.AllKeys. Because Digital.OutputGroup declares no AllKey, its
                /// AllKeys also uses this type.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
                public static partial class Output
                {
                    /// <summary>
                    /// Typed Digital.Output.Key, not Analog.Output.Key, even though both classes
                    /// are named Output.
                    /// </summary>
                    public static readonly Key FunctionType = "FunctionType";
                    public static readonly AllKey AllKeys = new AllKey();
                    public static partial class Actions
                    {
                        /// <summary>
                        /// Instance of Digital.Output.Actions.AllKey.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        public static partial class Add
                        {
                            /// <summary>
                            /// Typed Digital.Output.Actions.Add.Key.
                            /// </summary>
                            public static readonly Key FromButton = "FromButton";
                            public static readonly Key FromContextMenu = "FromContextMenu";
                            public static readonly AllKey AllKeys = new AllKey();
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                                {
                                }
                                public static implicit operator Key(string key) { return new Key(key); }
                            }
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null) : base(key, str)
                                {
                                }
                                public static implicit operator StringKey(string key) { return new StringKey(key); }
                            }
                            public class AllKey : AllKeysBase
                            {
                                public AllKey() : base(false)
                                {
                                }
                            }
                        }
                        /// <summary>
                        /// Hidden inside Add; reachable as Digital.Output.Actions.Key.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            public static implicit operator Key(string key) { return new Key(key); }
                        }
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            public static implicit operator StringKey(string key) { return new StringKey(key); }
                        }
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }
                    /// <summary>
                    /// Type of Digital.Output.FunctionType.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        public static implicit operator Key(string key) { return new Key(key); }
                    }
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        public static implicit operator StringKey(string key) { return new StringKey(key); }
                    }
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }
                public static partial class OutputGroup
                {
                    /// <summary>
                    /// Typed Digital.OutputGroup.Key, declared further down in this class.
                    /// </summary>
                    public static readonly Key FunctionType = "FunctionType";
                    /// <summary>
                    /// Digital.OutputGroup declares no AllKey of its own, so AllKey here resolves
                    /// to the enclosing Digital.AllKey. This field and Digital.AllKeys are
                    /// instances of the same type.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    public static partial class Actions
                    {
                        /// <summary>
                        /// Actions declares its own AllKey, so this field uses
                        /// Digital.OutputGroup.Actions.AllKey, not Digital.AllKey.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        public static partial class Add
                        {
                            /// <summary>
                            /// Typed Digital.OutputGroup.Actions.Add.Key.
                            /// </summary>
                            public static readonly Key FromButton = "FromButton";
                            public static readonly Key FromContextMenu = "FromContextMenu";
                            public static readonly AllKey AllKeys = new AllKey();
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                                {
                                }
                                public static implicit operator Key(string key) { return new Key(key); }
                            }
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null) : base(key, str)
                                {
                                }
                                public static implicit operator StringKey(string key) { return new StringKey(key); }
                            }
                            public class AllKey : AllKeysBase
                            {
                                public AllKey() : base(false)
                                {
                                }
                            }
                        }
                        /// <summary>
                        /// Hidden inside Add; reachable as Digital.OutputGroup.Actions.Key.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            public static implicit operator Key(string key) { return new Key(key); }
                        }
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            public static implicit operator StringKey(string key) { return new StringKey(key); }
                        }
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }
                    /// <summary>
                    /// Type of Digital.OutputGroup.FunctionType.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        public static implicit operator Key(string key) { return new Key(key); }
                    }
                    /// <summary>
                    /// Hides Digital.StringKey within Digital.OutputGroup.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        public static implicit operator StringKey(string key) { return new StringKey(key); }
                    }
                }
            }
        }
    }
}
