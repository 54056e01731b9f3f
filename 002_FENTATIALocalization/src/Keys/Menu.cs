/*
 * Gives the Menu group a single AllKeys collection of type Menu.AllKey, created when Menu's static
 * fields initialize. No Menu-level key fields are declared alongside it.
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
                    #region Public / Menu Keys

                    public static readonly AllKey AllKeys = new AllKey();

                    #endregion
                }
            }
        }
    }
}
