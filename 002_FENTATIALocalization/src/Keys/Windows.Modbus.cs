/*
 * Declares the localization keys for the Modbus converter window: a WindowTitle key and an Actions
 * group holding an Open key. Both levels define their own Key, StringKey and AllKey. Each
 * unqualified type name in a group therefore binds to that group's nested class rather than to an
 * outer one.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Modbus
        {
            public static class ConverterWindow
            {
                #region Define

                public static readonly Key WindowTitle = "WindowTitle";
                /// <summary>
                /// Because static fields initialize in textual order, WindowTitle is assigned
                /// before this AllKey instance is created.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                public static class Actions
                {
                    public static readonly Actions.Key Open = "Open";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        /// <summary>
                        /// The conversion fills oldResxKey with null, so the field "Open" is the
                        /// same as new Actions.Key("Open", null).
                        /// </summary>
                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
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
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    /// <summary>
                    /// Lets a StringKey come from a bare literal, with its second argument str set
                    /// to null as in the constructor's default.
                    /// </summary>
                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }

                #endregion
            }
        }
    }
}
