
/*
 * Declares one diagnostic key, SubMasterId, plus this scope's own Key, StringKey and AllKey types;
 * the literal is turned into a Key through the implicit operator below.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static class BusDiagnostic
        {
            /// <summary>
            /// The literal becomes a BusDiagnostic.Key via the implicit conversion, which calls the
            /// constructor with a null oldResxKey.
            /// </summary>
            public static readonly Key SubMasterId = "SubMasterId";



            public static readonly AllKey AllKeys = new AllKey();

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
}
