/*
 * Key type for the UserMessages.Infos level: a BaseKey subclass that a string converts into
 * implicitly.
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
                                // Each conversion returns a new Infos.Key from the text alone,
                                // with no old resx key. The ModuleStatus fields use their own
                                // nested Key, not this one.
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
