namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        /// <summary>
        /// The outermost Key type; nested function classes declare their own Key, which hides this
        /// one inside them.
        /// </summary>
        public class Key : Base.BaseKey
        {
            public Key(string key, Base.BaseKey oldResxKey = null) : base(key, oldResxKey)
            {
            }

            public static implicit operator Key(string key) => new Key(key, null);
        }

        public class StringKey : Base.BaseStringKey
        {
            public StringKey(string key, string str = null) : base(key, str)
            {
            }

            public static implicit operator StringKey(string key) => new StringKey(key, null);
        }


        public class AllKey : Base.AllKeysBase
        {
        }
    }
}
