/*
 * Key type for the Other section's Filter, AvailableModules and ValidateConfiguration entries,
 * built from string literals by its implicit operator.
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
                        public class Key : BaseKey
                        {
                            #region Constructors

                            /// <summary>
                            /// Forwards both arguments unchanged to BaseKey. oldResxKey defaults to
                            /// null.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            #endregion

                            #region Casts

                            public static implicit operator Key(string key)
                            {
                                // Each conversion produces a new Key holding the text, with no old
                                // resx key.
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
