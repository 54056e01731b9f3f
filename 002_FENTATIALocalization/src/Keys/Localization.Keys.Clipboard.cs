/*
 * Localization key constants for clipboard actions. Nested Key, StringKey and AllKey types wrap
 * the base key classes, and an implicit conversion from string lets each field be set from a
 * literal.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Clipboard
    {
        public static partial class Actions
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
            /// <summary>
            /// Each literal converts through the implicit operator, so Copy, Paste and Delete are
            /// all built with a null oldResxKey.
            /// </summary>
            public static readonly Key Copy = "Copy";
            public static readonly Key Paste = "Paste";
            public static readonly Key Delete = "Delete";
            public static readonly AllKey AllKeys = new AllKey();
        }
    }
}
