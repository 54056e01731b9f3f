/*
 * Collection type for Discovery.AllKeys at section level, separate from the Actions collection
 * type nested one level deeper.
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
                    public static partial class Discovery
                    {
                        public class AllKey : AllKeysBase
                        {
                            #region Public / Constructors

                            /// <summary>
                            /// Adds no state of its own. It only fixes the AllKeysBase constructor
                            /// argument to false.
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
