
/*
 * Gives AstronomicalClock its own Key, StringKey and AllKey types, so keys declared in this scope
 * are typed separately from those of Function and its other nested classes.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class AstronomicalClock
        {
            public partial class Key : BaseKey
            {
                /// <summary>
                /// Lets a string literal stand where an AstronomicalClock.Key is expected; the
                /// second constructor argument is always null.
                /// </summary>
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
