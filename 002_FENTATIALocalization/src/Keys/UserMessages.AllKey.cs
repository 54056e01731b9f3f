/*
 * Collection type for UserMessages.AllKeys. It only passes false to the AllKeysBase constructor.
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
                    public class AllKey : AllKeysBase
                    {
                        #region Public / Constructors

                        /// <summary>
                        /// No members are added, so this collection behaves exactly as AllKeysBase
                        /// does with that flag.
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
