/*
 * Key type for Discovery-level entries such as Title. It is a BaseKey subclass whose string
 * conversion lets those fields be initialized from literals.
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
                    public static partial class Discovery
                    {
                        public class Key : BaseKey
                        {
                            #region Constructors

                            /// <summary>
                            /// Both arguments go to BaseKey unchanged. oldResxKey is null when
                            /// omitted.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            #endregion

                            #region Casts

                            public static implicit operator Key(string key)
                            {
                                // Each conversion allocates a new Key that holds the text and no
                                // old resx key.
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
