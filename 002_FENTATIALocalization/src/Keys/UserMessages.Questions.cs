/*
 * Gives UserMessages.Questions its AllKeys collection, a Questions.AllKey built during static
 * initialization. No question key fields are declared alongside it.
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
                    public static partial class Questions
                    {
                        #region Public / Questions Keys

                        public static readonly AllKey AllKeys = new AllKey();

                        #endregion
                    }
                }
            }
        }
    }
}
