/*
 * Gives the CommonEntries group a static AllKeys collection, built once when its static fields
 * initialize.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class CommonEntries
            {
                #region Public / CommonEntries Keys

                public static readonly AllKey AllKeys = new AllKey();

                #endregion
            }
        }
    }
}
