/*
 * Declares the warning keys of UserMessages: four Warnings.Key entries, an alias to the
 * module-not-found status key, a nested SaAddress group with two keys, and an AllKeys collection
 * at each level.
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
                        #region Public / Warnings Keys

                        /// <summary>
                        /// Cast through Warnings.Key's implicit operator, yielding a new key
                        /// object.
                        /// </summary>
                        public static readonly Key WrongModuleType = (Key)"WrongModuleType";

                        public static readonly Key WrongBallastType = (Key)"WrongBallastType";

                        public static readonly Key WrongIndexValue = (Key)"WrongIndexValue";

                        public static readonly Key ErrorCounterActive = (Key)"ErrorCounterActive";

                        /// <summary>
                        /// Copies the reference held by Infos.ModuleStatus.NotFound, so both names
                        /// share one object. Reading that field first runs ModuleStatus's static
                        /// initializers. The field is typed BaseKey because a ModuleStatus.Key is
                        /// not a Warnings.Key.
                        /// </summary>
                        public static readonly BaseKey ModuleNotFound = Infos.ModuleStatus.NotFound;

                        public static readonly AllKey AllKeys = new AllKey();

                        #endregion

                        #region Public / Inner Class: SaAddress

                        public static partial class SaAddress
                        {
                            /// <summary>
                            /// Inside SaAddress, Key names SaAddress.Key, so these two fields have
                            /// the nested type.
                            /// </summary>
                            public static readonly Key OldValueIs253 = (Key)"OldValueIs253";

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
