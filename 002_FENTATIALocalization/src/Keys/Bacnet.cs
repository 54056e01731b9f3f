/*
 * Declares the BACnet localization keys using the same layout as the application key tree: nested
 * static groups, each with its own Key, StringKey and AllKey types and usually a static AllKeys
 * instance. Only four keys are defined: one error, one question and two Create actions. Every
 * other group holds just its AllKeys field. All four come from the implicit string conversion, so
 * none carries an old key or text.
 */
using FENTATIA.Localization.OldKeys;

namespace FENTATIA.Localization.Keys
{
    /// <summary>
    /// Root of the BACnet tree. Like Application, it has no key field directly; each nested group
    /// hides Bacnet.Key with its own type.
    /// </summary>
    public static class Bacnet
    {
        /// <summary>
        /// The only static value Bacnet's own initializer creates, since every key lives in a
        /// nested group.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        public static class UserMessages
        {
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Contains no keys. Only its AllKeys instance is created when its statics initialize.
            /// </summary>
            public static class ActionResults
            {
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Named Errors, in the plural. Its one key is typed Bacnet.UserMessages.Errors.Key,
            /// separate from any Application error group.
            /// </summary>
            public static class Errors
            {
                /// <summary>
                /// Created through Errors.Key's implicit operator, giving new
                /// Key("MaxNumberBacnetObjectReached") with a null old key.
                /// </summary>
                public static readonly Key MaxNumberBacnetObjectReached = "MaxNumberBacnetObjectReached";

                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Like ActionResults and Warnings, this group defines key types and AllKeys but no key
            /// fields.
            /// </summary>
            public static class Infos
            {
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            public static class Questions
            {
                /// <summary>
                /// The single question key, typed Questions.Key and built from a literal equal to
                /// its name.
                /// </summary>
                public static readonly Key ResetBacnetObjects = "ResetBacnetObjects";

                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            public static class Warnings
            {
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Type of any key declared directly in UserMessages; none is declared there, so nested
            /// groups use their own types.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }

                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
        }

        /// <summary>
        /// The key types of Actions are declared before the nested Create class. Type declaration
        /// order in C# does not affect lookup, so Create still resolves Key to Create.Key.
        /// </summary>
        public static class Actions
        {
            public static readonly AllKey AllKeys = new AllKey();

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }

                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }

            /// <summary>
            /// Two file-generation commands, each typed Create.Key.
            /// </summary>
            public static class Create
            {
                /// <summary>
                /// EdeFiles and BacnetObjectsReport are assigned in this order, before
                /// Create.AllKeys is constructed.
                /// </summary>
                public static readonly Key EdeFiles = "EdeFiles";
                public static readonly Key BacnetObjectsReport = "BacnetObjectsReport";

                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }
        }

        /// <summary>
        /// Bacnet's root key type, hidden inside every nested group by that group's own Key.
        /// </summary>
        public class Key : BaseKey
        {
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

            public static implicit operator Key(string key) => new Key(key);
        }

        public class StringKey : BaseStringKey
        {
            public StringKey(string key, string str = null) : base(key, str) { }

            public static implicit operator StringKey(string key) => new StringKey(key);
        }

        /// <summary>
        /// Forwards false to AllKeysBase, the same value every other AllKey in both files passes.
        /// </summary>
        public class AllKey : AllKeysBase
        {
            public AllKey() : base(false) { }
        }
    }
}
