/*
 * Declares the localization keys for adding a dimmable light action, nested as
 * Function.Light.Dimmable.Actions.Add so that the class path groups them. Each level has its own
 * Key, StringKey and AllKey types. Each key field is a string turned into a Key by an implicit
 * conversion, which leaves the old resx key null. Static initializers run in declaration order
 * within a class, so a class's key fields are set before its AllKeys object is built.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Light
        {
            public static partial class Dimmable
            {
                public static partial class Actions
                {
                    /// <summary>
                    /// Built when Actions' static fields are first initialized. It is an
                    /// Actions.AllKey, because name lookup finds the type nested in Actions before
                    /// the one declared on Dimmable.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public static partial class Add
                    {
                        /// <summary>
                        /// Inside Add the name Key resolves to Add.Key, so both fields are Add.Key
                        /// instances created from their text through the implicit operator below.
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
            }
        }
    }
}
