/*
 * Collection type for Other.AllKeys at section level, distinct from the nested
 * Other.Actions.AllKey.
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
                    public static partial class Other
                    {
                        public class AllKey : AllKeysBase
                        {
                            #region Public / Constructors

                            /// <summary>
                            /// Only fixes the AllKeysBase constructor argument to false. No members
                            /// are added.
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
