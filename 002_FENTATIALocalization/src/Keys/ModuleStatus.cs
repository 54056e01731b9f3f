/*
 * Key type for the UserMessages.Infos.ModuleStatus group. Its New, Found, NotFound and NotUsed
 * fields are created through its implicit string conversion.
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
                    public static partial class Infos
                    {
                        public static partial class ModuleStatus
                        {
                            public class Key : BaseKey
                            {
                                #region Constructors

                                /// <summary>
                                /// Passes key and oldResxKey to BaseKey as given. One-argument
                                /// calls supply null.
                                /// </summary>
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                #endregion

                                #region Casts

                                public static implicit operator Key(string key)
                                {
                                    // Returns a new key with no old resx key. The NotFound object
                                    // it builds is also the object that
                                    // UserMessages.Warnings.ModuleNotFound refers to.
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
