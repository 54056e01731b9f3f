/*
 * BaseStringKey subclass for Panels.ModuleSettingsPanel, holding a key and an optional string,
 * with an implicit conversion from a plain string key.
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
                        public class StringKey : BaseStringKey
                        {
                            #region Constructors

                            /// <summary>
                            /// Forwards key and str to BaseStringKey unchanged. str defaults to
                            /// null.
                            /// </summary>
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            #endregion

                            #region Casts

                            public static implicit operator StringKey(string key)
                            {
                                // Calls the constructor with the key alone, so str is null and
                                // each conversion allocates a new object.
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
