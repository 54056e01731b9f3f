/*
 * Key type for the ModuleSettings.Actions group. It is a thin BaseKey subclass, and its implicit
 * string operator lets the action fields of ModuleSettings.Actions be written as cast string
 * literals.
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
                    public static partial class ModuleSettings
                    {
                        public static partial class Actions
                        {
                            public class Key : BaseKey
                            {
                                #region Constructors

                                /// <summary>
                                /// Forwards both arguments to BaseKey untouched. Leaving out
                                /// oldResxKey sends null.
                                /// </summary>
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                #endregion

                                #region Casts

                                public static implicit operator Key(string key)
                                {
                                    // Every conversion builds a new Key from the key text only, so
                                    // oldResxKey is null. Converting "WriteToModule" twice yields
                                    // two separate objects.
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
