/*
 * Declares the Other menu's keys: Filter, AvailableModules and ValidateConfiguration at section
 * level, three action entries in the nested Actions class, and an AllKeys collection for each
 * level. All of the keys are created from string literals.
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
                    public static partial class Other
                    {
                        #region Public / Other Keys

                        /// <summary>
                        /// The cast runs Other.Key's implicit operator, giving a new key object
                        /// with no old resx key.
                        /// </summary>
                        public static readonly Key Filter = (Key)"Filter";

                        public static readonly Key AvailableModules = (Key)"AvailableModules";

                        public static readonly Key ValidateConfiguration = (Key)"ValidateConfiguration";

                        /// <summary>
                        /// Built after the three section keys above, since static field
                        /// initializers of one class declaration run in textual order.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        #endregion

                        #region Public / Inner Class: Actions

                        public static partial class Actions
                        {
                            /// <summary>
                            /// Key resolves to Other.Actions.Key inside Actions, so these three
                            /// fields are of the nested type.
                            /// </summary>
                            public static readonly Key ValidateBallastData = (Key)"ValidateBallastData";

                            public static readonly Key ClearLogs = (Key)"ClearLogs";

                            public static readonly Key CopyLogsToClipboard = (Key)"CopyLogsToClipboard";

                            public static readonly new AllKey AllKeys = new AllKey();
                        }

                        #endregion
                    }
                }
            }
        }
    }
}
