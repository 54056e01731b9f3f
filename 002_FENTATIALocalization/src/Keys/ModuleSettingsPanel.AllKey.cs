/*
 * Collection type for the Panels.ModuleSettingsPanel group. It consists only of a parameterless
 * constructor over AllKeysBase.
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
                        public class AllKey : AllKeysBase
                        {
                            #region Public / Constructors

                            /// <summary>
                            /// Hands the fixed value false to AllKeysBase. Nothing in this type
                            /// lets a caller vary it.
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
