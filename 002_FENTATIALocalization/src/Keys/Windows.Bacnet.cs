/*
 * Declares the localization keys for the Bacnet manager window: a WindowTitle key and an Actions
 * group with an Open key. Each level carries its own Key, StringKey and AllKey types, so a field's
 * type resolves to the nearest nested class. The implicit string conversions let every key be
 * written as a plain literal.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static class Bacnet
        {
            public static class ManagerWindow
            {
                #region Define

                public static readonly Key WindowTitle = "WindowTitle";
                public static readonly AllKey AllKeys = new AllKey();

                public static class Actions
                {
                    /// <summary>
                    /// Actions.Key is spelled out here, though inside Actions a plain Key would
                    /// already resolve to this nested type rather than to ManagerWindow.Key.
                    /// </summary>
                    public static readonly Actions.Key Open = "Open";
                    /// <summary>
                    /// Static initializers run in textual order, so Open is already assigned when
                    /// this AllKey is constructed.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        /// <summary>
                        /// Passing null matches the constructor's default, so the literal "Open"
                        /// becomes new Key("Open", null).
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
