/*
 * Declares the Function-level Key, StringKey and AllKey types, which C# name lookup falls back to
 * only from scopes in Function that declare no nearer types of those names.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public class Key : BaseKey
        {
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
            {
            }

            public static implicit operator Key(string key) => new Key(key, null);
        }

        public class StringKey : BaseStringKey
        {
            public StringKey(string key, string str = null) : base(key, str)
            {
            }

            public static implicit operator StringKey(string key) => new StringKey(key, null);
        }


        public class AllKey : AllKeysBase
        {
        }
    }
}
