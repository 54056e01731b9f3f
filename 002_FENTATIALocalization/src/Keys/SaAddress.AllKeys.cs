/*
 * Collection type behind UserMessages.Warnings.SaAddress.AllKeys, the collection declared next to
 * the OldValueIs253 and NotUsed keys.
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
                        public static partial class SaAddress
                        {
                            public class AllKey : AllKeysBase
                            {
                                #region Constructors

                                /// <summary>
                                /// Passes false to AllKeysBase and declares nothing else, so the
                                /// collection's behaviour is entirely inherited.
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
}
