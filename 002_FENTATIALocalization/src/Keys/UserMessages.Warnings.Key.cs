/*
 * Key type for the UserMessages.Warnings group. It creates WrongModuleType and the other warning
 * fields through its implicit string conversion.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class Type8SetupWindow
            {
                public static partial class UserMessages
                {
                    public static partial class Warnings
                    {
                        public class Key : BaseKey
                        {
                            #region Constructors

                            /// <summary>
                            /// Forwards key and oldResxKey unchanged to BaseKey. oldResxKey is null
                            /// when omitted.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            #endregion

                            #region Casts

                            public static implicit operator Key(string key)
                            {
                                // Builds a new Warnings.Key for each conversion from the text
                                // alone, with no old resx key.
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
