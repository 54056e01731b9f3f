/*
 * Holds the Counter keys: FunctionType at the Counter level and the two Add entry points,
 * FromButton and FromContextMenu, under Actions.Add. The layout matches CarHeating and
 * HourCounting, yet each nesting level defines its own Key, StringKey and AllKey, and unqualified
 * names resolve to the innermost declaration. Fields are static readonly and are filled once, in
 * declaration order, when the enclosing class is initialized.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Counter
        {
            /// <summary>
            /// Typed as Counter.Key, not Function.Key, because the nested Key declared below hides
            /// the outer one.
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";

            public static readonly AllKey AllKeys = new AllKey();

            public static class Actions
            {
                public static readonly AllKey AllKeys = new AllKey();

                public static class Add
                {
                    /// <summary>
                    /// Converted through Add.Key's implicit operator, which constructs with key set
                    /// to FromButton and oldResxKey set to null.
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";
                    public static readonly Key FromContextMenu = "FromContextMenu";

                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        /// <summary>
                        /// Passes both arguments unchanged to BaseKey; this class adds no state of
                        /// its own.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        /// <summary>
                        /// str is optional; callers that go through the conversion get null.
                        /// </summary>
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }


                    /// <summary>
                    /// Empty subclass: AllKeys at this level is an Add.AllKey, a type separate from
                    /// Actions.AllKey and Counter.AllKey.
                    /// </summary>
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
