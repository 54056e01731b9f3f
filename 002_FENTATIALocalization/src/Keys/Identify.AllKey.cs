/*
 * Collection type for Identify.AllKeys at section level, distinct from Identify.Actions.AllKey one
 * level below.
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
                        public class AllKey : AllKeysBase
                        {
                            #region Public / Constructors

                            /// <summary>
                            /// Only selects the AllKeysBase constructor with false. It holds no
                            /// fields of its own.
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
