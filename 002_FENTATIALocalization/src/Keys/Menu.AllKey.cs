/*
 * Collection type for Menu.AllKeys, the outermost level of the Menu group hierarchy.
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
                    public class AllKey : AllKeysBase
                    {
                        #region Constructors

                        /// <summary>
                        /// Sets the AllKeysBase argument to false and adds nothing else.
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
