/*
 * Collection type for ModuleSettings.AllKeys, separate from the Actions collection type nested
 * inside ModuleSettings.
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
                        public class AllKey : AllKeysBase
                        {
                            #region Public / Constructors

                            /// <summary>
                            /// Its one constructor passes false to AllKeysBase. The type adds no
                            /// members of its own.
                            /// </summary>
                            public AllKey()
                                : base(false)
                            {
                            }
                            #endregion
                        }
                    }
                }
            }
        }
    }
}
