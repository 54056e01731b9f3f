/*
 * Defines the collection type held by ModuleSettings.Actions.AllKeys. It declares only a
 * parameterless constructor, so everything else comes from AllKeysBase.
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
                            public class AllKey : AllKeysBase
                            {
                                #region Public / Constructors

                                /// <summary>
                                /// Passes the constant false to AllKeysBase. A caller has no
                                /// argument with which to change that setting, so every instance of
                                /// this type is built the same way.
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
}
