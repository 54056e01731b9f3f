/*
 * Supplies the key types for the CommonEntries group of the Dali windows: Key, StringKey and
 * AllKey at group level, and a string-to-StringKey conversion plus an AllKey type for its Actions
 * subgroup. As in the other key groups, the conversions let keys be declared from string literals.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class CommonEntries
            {
                public static partial class Actions
                {
                    public partial class StringKey : BaseStringKey
                    {
                        /// <summary>
                        /// Calls the two-argument StringKey constructor with null as the second
                        /// value, so a literal needs no explicit construction.
                        /// </summary>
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

                    /// <summary>
                    /// Uses null for the old resx key, the same as leaving that parameter out of
                    /// the constructor.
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
        }
    }
}
