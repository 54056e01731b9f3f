/*
 * Holds a Key type that converts from strings and wraps Keys.BaseKey, plus one shared AllKeys
 * instance whose type derives from AllKeysBase.
 */
namespace FENTATIA.Localization.OldKeys
{
    public static class Errors
    {
        public static readonly AllKey AllKeys = new AllKey();
        
        public class Key : Keys.BaseKey
        {
            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey)
            {
            }
            /// <summary>
            /// Lets a plain string become a Key with no old resx key attached.
            /// </summary>
            public static implicit operator Key(string key)
            {
                return new Key(key, null);
            }
        }


        public class AllKey : AllKeysBase
        {
            public AllKey() : base(false)
            {
            }
        }
    }
}
