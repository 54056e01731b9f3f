/*
 * Collection type for the Panels group, containing only a parameterless constructor over
 * AllKeysBase.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class Type8SetupWindow
            {
                public static partial class Panels
                {
                    public class AllKey : AllKeysBase
                    {
                        #region Public / Constructors

                        /// <summary>
                        /// Supplies false to AllKeysBase. The type holds no further members.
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
