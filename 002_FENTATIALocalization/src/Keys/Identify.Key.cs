/*
 * Key type for Identify's section-level entry Title. It is a BaseKey subclass that a string
 * literal converts into.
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
                    public static partial class Identify
                    {
                        public class Key : BaseKey
                        {
                            #region Constructors

                            /// <summary>
                            /// Both arguments are forwarded unchanged to BaseKey. oldResxKey
                            /// defaults to null.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            #endregion

                            #region Casts

                            public static implicit operator Key(string key)
                            {
                                // Creates a new Key for each conversion, with no old resx key.
                                // This is what the (Key)"Title" cast in Identify invokes.
                                return new Key(key);
                            }

                            #endregion
                        }
                    }
                }
            }
        }
    }
}
