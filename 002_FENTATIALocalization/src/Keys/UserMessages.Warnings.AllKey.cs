/*
 * Collection type for UserMessages.Warnings.AllKeys, distinct from the SaAddress collection type
 * nested inside Warnings.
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
                    public static partial class Warnings
                    {
                        public class AllKey : AllKeysBase
                        {
                            #region Constructors

                            /// <summary>
                            /// Only passes false to AllKeysBase. No state is added.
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
