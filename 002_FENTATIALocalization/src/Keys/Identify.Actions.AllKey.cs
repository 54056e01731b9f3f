/*
 * Collection type exposed as Identify.Actions.AllKeys, consisting solely of a parameterless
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
                public static partial class Menu
                {
                    public static partial class Identify
                    {
                        public static partial class Actions
                        {
                            public class AllKey : AllKeysBase
                            {
                                #region Public / Constructors

                                /// <summary>
                                /// Always calls the base constructor with false. That matches every
                                /// other AllKey type declared alongside it, so Identify.Actions
                                /// collections get the same base setting.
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
