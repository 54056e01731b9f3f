/*
 * Other.Actions variant of BaseStringKey that stores a key and an optional string and converts
 * implicitly from a string used as the key.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class Type8SetupWindow
            {
                public static partial class Menu
                {
                    public static partial class Other
                    {
                        public static partial class Actions
                        {
                            public class StringKey : BaseStringKey
                            {
                                #region Constructors

                                /// <summary>
                                /// Passes key and str straight to BaseStringKey. str stays null
                                /// unless given.
                                /// </summary>
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                #endregion

                                #region Casts

                                public static implicit operator StringKey(string key)
                                {
                                    // The conversion passes only the key, so str is null. A new
                                    // object is returned every time.
                                    return new StringKey(key);
                                }

                                #endregion
                            }
                        }
                    }
                }
            }
        }
    }
}
