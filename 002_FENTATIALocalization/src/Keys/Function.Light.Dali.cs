/*
 * Provides the localization keys for Dali lights under Function.Light.Dali, in the same layout
 * used for constant and group lights. There is a FunctionType key, then Actions.Add with keys for
 * adding from a button or from a context menu. Every level declares its own Key, StringKey and
 * AllKey, so a field's type comes from the nearest enclosing class. Each string field is converted
 * by an implicit operator that supplies no old resx key.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Light
        {
            public static partial class Dali
            {
                /// <summary>
                /// Becomes Dali.Key("FunctionType") through the implicit operator. Because it is
                /// declared before AllKeys, it is initialized first.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";

                public static readonly AllKey AllKeys = new AllKey();

                public static partial class Actions
                {
                    /// <summary>
                    /// This part of Actions declares no key fields, only its AllKeys instance and
                    /// the nested Add class.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public static partial class Add
                    {
                        /// <summary>
                        /// Both resolve to Add.Key. The texts match the Add keys of the other light
                        /// kinds, but these are distinct objects.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        public static readonly Key FromContextMenu = "FromContextMenu";

                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key) => new Key(key);
                        }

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

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key) => new Key(key);
                    }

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

                /// <summary>
                /// The constructor hands key and oldResxKey to BaseKey. A plain string assignment
                /// reaches it through the operator, with oldResxKey left null.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                /// <summary>
                /// Calls AllKeysBase with false, like the AllKey of every nested level.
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
