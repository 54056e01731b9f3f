/*
 * Declares the Template Manager keys: a window title and, in Actions, an open action. Both are
 * StringKey objects that carry a second string alongside the key name. TemplateManager and Actions
 * each declare their own Key, StringKey and AllKey for their fields.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        /// <summary>
        /// Define keys
        /// </summary>
        public static partial class TemplateManager
        {
            #region Base Classes
            /// <summary>
            /// Types WindowTitle; Actions hides it with its own StringKey.
            /// </summary>
            public new class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str)
                {
                }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            public new class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey)
                {
                }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            public new class AllKey : AllKeysBase
            {
                public AllKey()
                    : base(false)
                {
                }
            }
            #endregion

            /// <summary>
            /// Uses the two-argument constructor, so str is "Template Manager" instead of the null
            /// the implicit conversion would give.
            /// </summary>
            public readonly static StringKey WindowTitle = new StringKey("WindowTitle", "Template Manager");
            /// <summary>
            /// Built after WindowTitle, since static initializers run in textual order.
            /// </summary>
            public readonly new static AllKey AllKeys = new AllKey();

            public static partial class Actions
            {
                /// <summary>
                /// Stores "Open Template Manager" as str through the Actions.StringKey constructor.
                /// </summary>
                public readonly static StringKey Open = new StringKey("Open", "Open Template Manager");

                public readonly new static AllKey AllKeys = new AllKey();

                #region Base Classes
                /// <summary>
                /// Hides TemplateManager.StringKey, so Open is an Actions.StringKey.
                /// </summary>
                public new class StringKey: BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                public new class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                public new class AllKey: AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
                #endregion
            }
        }
    }
}
