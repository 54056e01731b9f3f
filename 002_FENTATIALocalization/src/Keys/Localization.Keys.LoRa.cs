/*
 * Declares localization key constants for LoRa screens in nested static classes: module options,
 * signal options and groups of user messages. Every level repeats the same trio of nested types:
 * Key and StringKey, each with an implicit conversion from string, plus an AllKey. Because of
 * this, the keys of each level have their own type. Fields are static readonly and are initialized
 * in textual order when the containing class is first used.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class LoRa
    {
        public static partial class Module
        {
            public static partial class Option
            {
                /// <summary>
                /// Key type for the Module.Option group. It is a separate type from Module.Key, so
                /// a parameter typed to one rejects the other.
                /// </summary>
                public class Key : BaseKey
                {
                    /// <summary>
                    /// oldResxKey defaults to null and is passed unchanged to BaseKey.
                    /// </summary>
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey) { }

                    /// <summary>
                    /// Lets a field be written as Key X = "X". The conversion always passes null
                    /// for oldResxKey, so a key that needs one must call the constructor.
                    /// </summary>
                    public static implicit operator Key(string key)
                        => new Key(key, null);
                }

                /// <summary>
                /// Carries an optional str alongside the key and passes both unchanged to
                /// BaseStringKey.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    /// <summary>
                    /// str defaults to null and goes straight to BaseStringKey, as key does.
                    /// </summary>
                    public StringKey(string key, string str = null)
                        : base(key, str) { }

                    /// <summary>
                    /// A literal conversion leaves str null; text can be supplied only through the
                    /// constructor.
                    /// </summary>
                    public static implicit operator StringKey(string key)
                        => new StringKey(key, null);
                }

                /// <summary>
                /// Passes false to AllKeysBase, as every AllKey in this file does.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
                /// <summary>
                /// Each field's literal equals its name; for example, DataRate is built from
                /// "DataRate".
                /// </summary>
                public static readonly Key Timestamp = "Timestamp";
                public static readonly Key ConfigurationName = "ConfigurationName";
                public static readonly Key Context = "Context";
                public static readonly Key DataRate = "DataRate";
                public static readonly Key DevEUI = "DevEUI";
                public static readonly Key AppEUI = "AppEUI";
                public static readonly Key DevAddr = "DevAddr";
                public static readonly Key AppKey = "AppKey";
                public static readonly Key AppSKey = "AppSKey";
                public static readonly Key NwkSKey = "NwkSKey";
                public static readonly Key TimeInterval = "TimeInterval";
                public static readonly Key JoinType = "JoinType";
                public static readonly Key ElectricalSystem = "ElectricalSystem";
                public static readonly Key Region = "Region";
                public static readonly Key Phase = "Phase";
                public static readonly Key UcsFile = "UcsFile";
                public static readonly Key Frequency = "Frequency";
                public static readonly Key NwkID = "NwkID";
                public static readonly Key NwkAddr = "NwkAddr";
                /// <summary>
                /// Declared after all nineteen Key fields, so textual-order initialization has
                /// assigned them all before AllKey's constructor runs.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
            }
            /// <summary>
            /// Key type for the Module level itself. Module declares no Key fields, only AllKeys,
            /// while its Option class holds the entries.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey) { }

                public static implicit operator Key(string key)
                    => new Key(key, null);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str) { }

                /// <summary>
                /// Module-level StringKey; its literal conversion likewise passes null for str.
                /// </summary>
                public static implicit operator StringKey(string key)
                    => new StringKey(key, null);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
            /// <summary>
            /// This AllKeys sits at a level with no Key fields; the nested Option class has its
            /// own, separate AllKeys.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();
        }
        public static partial class Signal
        {
            public static partial class Option
            {
                /// <summary>
                /// Signal.Option follows Module.Option's pattern with its own Key type, so these
                /// keys cannot be passed where a Module.Option.Key is expected.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey) { }

                    /// <summary>
                    /// Converts a literal into a Signal.Option.Key with a null oldResxKey, which
                    /// the thirteen fields below rely on.
                    /// </summary>
                    public static implicit operator Key(string key)
                        => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str) { }

                    public static implicit operator StringKey(string key)
                        => new StringKey(key, null);
                }

                /// <summary>
                /// Signal.Option's AllKey passes false to AllKeysBase, as the Module.Option one
                /// does.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
                /// <summary>
                /// Each Key is created once, when Signal.Option is first used, and is then shared
                /// by every reader.
                /// </summary>
                public static readonly Key Name = "Name";
                public static readonly Key Label = "Label";
                public static readonly Key Sampling = "Sampling";
                public static readonly Key Format = "Format";
                public static readonly Key Header = "Header";
                public static readonly Key Multiplier = "Multiplier";
                public static readonly Key Inst = "Inst";
                public static readonly Key Counter = "Counter";
                public static readonly Key Avg = "Avg";
                public static readonly Key Max = "Max";
                public static readonly Key Min = "Min";
                public static readonly Key Diag = "Diag";
                /// <summary>
                /// Independent of Module.Option.TimeInterval even though both come from the literal
                /// "TimeInterval": they are different instances of different Key types.
                /// </summary>
                public static readonly Key TimeInterval = "TimeInterval";
                /// <summary>
                /// Kept last, so the thirteen Key fields above are assigned before AllKey is
                /// constructed.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
            }
            /// <summary>
            /// Signal-level Key. Like Module, Signal itself lists no keys, only AllKeys.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey) { }

                public static implicit operator Key(string key)
                    => new Key(key, null);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str) { }

                public static implicit operator StringKey(string key)
                    => new StringKey(key, null);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
            public static readonly AllKey AllKeys = new AllKey();
        }
        public static partial class UserMessages
        {
            public static partial class ActionResults
            {
                /// <summary>
                /// ActionResults declares its key types and AllKeys but no key fields.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                        => new Key(key, null);
                }

                /// <summary>
                /// StringKey for ActionResults, separate from the StringKey types of the other
                /// message groups.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str) { }

                    public static implicit operator StringKey(string key)
                        => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
                public static readonly AllKey AllKeys = new AllKey();
            }
            public static partial class Errors
            {
                /// <summary>
                /// Errors.Key is distinct from the Key types of ActionResults, Infos, Questions and
                /// Warnings, so each message group is typed apart.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                        => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str) { }

                    public static implicit operator StringKey(string key)
                        => new StringKey(key, null);
                }

                /// <summary>
                /// AllKey for Errors. AllKeys is declared after ConfigurationNotValid, so that key
                /// is set first.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
                /// <summary>
                /// The only error key here, built from "ConfigurationNotValid" with a null
                /// oldResxKey.
                /// </summary>
                public static readonly Key ConfigurationNotValid = "ConfigurationNotValid";
                public static readonly AllKey AllKeys = new AllKey();
            }
            public static partial class Infos
            {
                /// <summary>
                /// Infos, like ActionResults and Warnings, has key types and AllKeys but no key
                /// fields.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                        => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str) { }

                    public static implicit operator StringKey(string key)
                        => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
                public static readonly AllKey AllKeys = new AllKey();
            }
            public static partial class Questions
            {
                /// <summary>
                /// Questions.Key. Its one field, ResetBacnetObjects, gets this type through the
                /// implicit string conversion.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                        => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str) { }

                    public static implicit operator StringKey(string key)
                        => new StringKey(key, null);
                }

                /// <summary>
                /// Questions' AllKey, created after ResetBacnetObjects in textual order.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
                public static readonly Key ResetBacnetObjects = "ResetBacnetObjects";
                public static readonly AllKey AllKeys = new AllKey();
            }
            public static partial class Warnings
            {
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                        => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str) { }

                    public static implicit operator StringKey(string key)
                        => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
                public static readonly AllKey AllKeys = new AllKey();
            }
            /// <summary>
            /// Key for the UserMessages level itself. UserMessages holds no key fields, only the
            /// five nested groups and AllKeys.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey) { }

                public static implicit operator Key(string key)
                    => new Key(key, null);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str) { }

                public static implicit operator StringKey(string key)
                    => new StringKey(key, null);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
            /// <summary>
            /// Initialized when UserMessages is first used; the AllKeys of each nested group is a
            /// separate instance.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();
        }
    }
}
