/*
 * Gives UserMessages its AllKeys collection of type UserMessages.AllKey, created once when the
 * class's static fields initialize.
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
                    public static readonly AllKey AllKeys = new AllKey();
                }
            }
        }
    }
}
