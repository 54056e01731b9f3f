/*
 * Collection type for Dali.CommonEntries.Actions.AllKeys. It consists only of a parameterless
 * constructor over AllKeysBase.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class CommonEntries
            {
                public static partial class Actions
                {
                    public class AllKey : AllKeysBase
                    {
                        #region Constructors

                        /// <summary>
                        /// Passes false to AllKeysBase and adds nothing else.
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
