/*
 * Provides the HourCounting keys: FunctionType directly on the class and the two ways of adding,
 * FromButton and FromContextMenu, under Actions.Add. Each of the three levels, HourCounting,
 * Actions and Add, has its own Key, StringKey and AllKey classes, so fields at different levels
 * have unrelated static types. All keys come from literals through the implicit conversions, which
 * leave oldResxKey null.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class HourCounting
        {
            /// <summary>
            /// HourCounting.Key, because the class declared below is nearer than Function.Key.
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";

            /// <summary>
            /// HourCounting.AllKey; each nesting level has its own AllKeys field of its own AllKey
            /// type.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            public static class Actions
            {
                /// <summary>
                /// Actions.AllKey, even though Actions declares no keys directly.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                public static class Add
                {
                    public static readonly Key FromButton = "FromButton";
                    /// <summary>
                    /// Independent of FromButton; compare the CarPark FastAdd version, where
                    /// FromContextMenu receives FromButton as oldResxKey.
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";

                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        /// <summary>
                        /// Forwards key and oldResxKey to BaseKey; the conversion below supplies
                        /// null for the second.
                        /// </summary>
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

            /// <summary>
            /// HourCounting.Key; inside Actions and Add, the nearer declarations hide it.
            /// </summary>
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


            /// <summary>
            /// Empty subclass; any behaviour of HourCounting.AllKeys comes from AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
            }
        }
    }
}
