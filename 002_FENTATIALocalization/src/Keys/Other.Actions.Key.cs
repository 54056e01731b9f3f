/*
 * Key type of the Other.Actions group. The ValidateBallastData, ClearLogs and CopyLogsToClipboard
 * fields are created through its implicit operator.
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
                            public class Key : BaseKey
                            {
                                #region Constructors

                                /// <summary>
                                /// Hands key and oldResxKey to BaseKey unchanged. oldResxKey is
                                /// null when omitted.
                                /// </summary>
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                #endregion

                                #region Casts

                                public static implicit operator Key(string key)
                                {
                                    // Creates a new Key for each conversion from the text alone,
                                    // leaving no old resx key. Two conversions of one string give
                                    // two objects.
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
}
