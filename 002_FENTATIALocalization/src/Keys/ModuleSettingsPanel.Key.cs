/*
 * Key type for the Panels.ModuleSettingsPanel group: a BaseKey subclass that a string converts
 * into implicitly.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class Type8SetupWindow
            {
                public static partial class Panels
                {
                    public static partial class ModuleSettingsPanel
                    {
                        public class Key : BaseKey
                        {
                            #region Constructors

                            /// <summary>
                            /// Passes both arguments through to BaseKey. oldResxKey is null when
                            /// not supplied.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            #endregion

                            #region Casts

                            public static implicit operator Key(string key)
                            {
                                // Makes a new Key for every converted string, with only the text
                                // set and no old resx key.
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
