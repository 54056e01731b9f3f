/*
 * Defines the key tree for CarHeating: a FunctionType key at the top and, under Actions.Add, the
 * keys FromButton and FromContextMenu. Every level declares its own Key, StringKey and AllKey
 * classes, and C# name lookup picks the innermost one, so Add.FromButton is an Add.Key while
 * FunctionType is a CarHeating.Key. Each field is assigned once, during static initialization,
 * from a string literal through the implicit conversion.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class CarHeating
        {
            /// <summary>
            /// The same literal is used in other function classes, so the string alone is not
            /// unique across these key classes.
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";

            /// <summary>
            /// Instance of CarHeating.AllKey; that class adds nothing to AllKeysBase and only gives
            /// this level a distinct type.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            public static class Actions
            {
                public static readonly AllKey AllKeys = new AllKey();

                public static class Add
                {
                    public static readonly Key FromButton = "FromButton";
                    /// <summary>
                    /// Both Add keys are built from plain literals with a null oldResxKey, unlike
                    /// the CarPark FastAdd variant, which links FromContextMenu to FromButton.
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";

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
            /// The optional oldResxKey is handed straight to BaseKey; the string conversion below
            /// always leaves it null.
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


            public class AllKey : AllKeysBase
            {
            }
        }
    }
}
