/*
 * Key type for ModuleSettings section entries such as Title. It turns string literals into
 * instances of a BaseKey subclass.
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
                        public class Key : BaseKey
                        {
                            #region Constructors

                            /// <summary>
                            /// key and oldResxKey are forwarded unchanged. Without the second
                            /// argument, BaseKey receives null.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            #endregion

                            #region Casts

                            public static implicit operator Key(string key)
                            {
                                // Allocates a new key for each conversion, holding the text and no
                                // old resx key. The (Key)"Title" cast in ModuleSettings calls
                                // this.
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
