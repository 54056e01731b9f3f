/*
 * Declares the ModuleSettings menu's keys: a section Title and five action entries in the nested
 * Actions class, with one AllKeys collection per level. Each key is made from a string literal by
 * the Key type innermost in scope.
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
                    public static partial class ModuleSettings
                    {
                        #region Public / ModuleSettings Keys
        
                        /// <summary>
                        /// The cast invokes ModuleSettings.Key's implicit operator. It produces a
                        /// new key for "Title" that is a different object and type from the other
                        /// sections' Title keys.
                        /// </summary>
                        public static readonly Key Title = (Key)"Title";

                        /// <summary>
                        /// Created after Title, because static field initializers of one class
                        /// declaration run in textual order.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        #endregion
                        #region Public / Inner Class: Actions

                        public static partial class Actions
                        {
                            /// <summary>
                            /// Inside Actions, Key binds to ModuleSettings.Actions.Key, so the five
                            /// action fields use that nested type.
                            /// </summary>
                            public static readonly Key WriteToModule = (Key)"WriteToModule";
        
                            public static readonly Key ReadFromModule = (Key)"ReadFromModule";
        
                            public static readonly Key RestoreFactorySettings = (Key)"RestoreFactorySettings";
        
                            public static readonly Key WriteGroups = (Key)"WriteGroups";
        
                            public static readonly Key CloneMasterData = (Key)"CloneMasterData";

                            public static readonly new AllKey AllKeys = new AllKey();
                        }
                        #endregion
                    }
                }
            }
        }
    }
}
