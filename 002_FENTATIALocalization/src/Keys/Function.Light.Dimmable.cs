/*
 * Supplies the Key, StringKey and AllKey types for Function.Light.Dimmable. Its nested Actions and
 * EnergySaveTimer classes declare their own, so their fields resolve to those instead.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Light
        {
            public static partial class Dimmable
            {
                /// <summary>
                /// A string assigned to a Dimmable.Key field becomes a key whose old resx key is
                /// null.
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
                /// Passes false to AllKeysBase.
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
