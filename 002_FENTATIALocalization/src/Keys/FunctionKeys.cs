namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Twin
        {
            public static partial class Digital
            {
                public static partial class OutputGroup
                {
                    /// <summary>
                    /// Possible keys inside the group AllKeys
                    /// </summary>
                    public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
                }
            }

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public class Key : BaseKey
            {
                /// <summary>
                /// Only a direct call can set oldResxKey; the string conversion below always passes
                /// null.
                /// </summary>
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                /// <summary>
                /// Lets a static Key field be written as a string literal. Every conversion builds
                /// a new instance.
                /// </summary>
                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// This key is meant to be used inside the view to bind to the short name
            /// </summary>
            public class StringKey : BaseStringKey
            {
                /// <summary>
                /// The conversion below never passes str, so it is null unless this constructor is
                /// called directly.
                /// </summary>
                public StringKey(string key, string str = null) : base(key, str) { }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Possible keys inside the group AllKeys
            /// </summary>
            public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
        }
    }
}
