/*
 * Collection type for IdentifyGroups.AllKeys, the section-level counterpart of
 * IdentifyGroups.Actions.AllKey.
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
                    public static partial class IdentifyGroups
                    {
                        public class AllKey : AllKeysBase
                        {
                            #region Public / Constructors

                            /// <summary>
                            /// Declares only this constructor, which passes false to AllKeysBase.
                            /// All behaviour beyond that is inherited.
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
