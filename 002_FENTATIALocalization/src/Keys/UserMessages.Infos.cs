/*
 * Declares the AllKeys collection of UserMessages.Infos and, in the nested ModuleStatus class,
 * four status keys with their own collection. Each status key comes from a string literal through
 * ModuleStatus.Key.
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
                    public static partial class Infos
                    {
                        #region Public / Infos Keys

                        public static readonly AllKey AllKeys = new AllKey();

                        #endregion

                        #region Public / Inner Class: ModuleStatus

                        public static partial class ModuleStatus
                        {
                            /// <summary>
                            /// Key binds to ModuleStatus.Key here, the innermost type of that name,
                            /// not Infos.Key.
                            /// </summary>
                            public static readonly Key New = (Key)"New";

                            public static readonly Key Found = (Key)"Found";

                            /// <summary>
                            /// UserMessages.Warnings.ModuleNotFound reads this field, so renaming
                            /// or retyping it affects that warning too.
                            /// </summary>
                            public static readonly Key NotFound = (Key)"NotFound";

                            public static readonly Key NotUsed = (Key)"NotUsed";

                            public static readonly AllKey AllKeys = new AllKey();
                        }

                        #endregion
                    }
                }
            }
        }
    }
}
