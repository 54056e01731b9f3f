/*
 * Defines the Chiller key tree, whose only key is Actions.Add.FromButton. Unlike the other add
 * buttons, it is a StringKey created with an explicit second argument rather than a Key converted
 * from a literal. Chiller is declared static and not partial, so every member it has is in this
 * declaration. Each level declares its own Key, StringKey and AllKey, and C# resolves unqualified
 * names to the innermost one.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static class Chiller
        {
            public static readonly AllKey AllKeys = new AllKey();

            public static class Actions
            {
                /// <summary>
                /// Actions holds no keys itself, only an AllKey instance and the nested Add scope.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                public static class Add
                {
                    /// <summary>
                    /// The second constructor argument, the string Chiller, goes to BaseStringKey
                    /// as str; the implicit conversion would pass null instead, so this field needs
                    /// the explicit constructor.
                    /// </summary>
                    public static readonly StringKey FromButton = new StringKey("FromButton", "Chiller");
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    /// <summary>
                    /// str defaults to null, and the string conversion also passes null, so only
                    /// explicit construction, as in FromButton, supplies it.
                    /// </summary>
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
