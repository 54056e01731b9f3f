/*
 * Gives UserMessages.Errors its AllKeys collection, an Errors.AllKey created during static
 * initialization. No error key fields are declared alongside it.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class Type8SetupWindow
            {
                public static partial class UserMessages
                {
                    public static partial class Errors
                    {
                        #region Public / Errors Keys

                        public static readonly AllKey AllKeys = new AllKey();

                        #endregion
                    }
                }
            }
        }
    }
}
