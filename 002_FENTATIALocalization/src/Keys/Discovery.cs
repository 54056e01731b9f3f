/*
 * Declares the Discovery menu's localization keys: Title at section level and two action keys in
 * the nested Actions class. Each level has its own AllKeys collection, built during static
 * initialization.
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
                    public static partial class Discovery
                    {
                        #region Public / Discovery Keys

                        /// <summary>
                        /// Assigns the literal without a cast. Discovery.Key's implicit operator
                        /// runs either way.
                        /// </summary>
                        public static readonly Key Title = "Title";

                        public static readonly AllKey AllKeys = new AllKey();
                        #endregion
                        #region Public / Inner Class: Actions
                        public static partial class Actions
                        {
                            /// <summary>
                            /// Within Actions, the simple name Key binds to the nested
                            /// Discovery.Actions.Key, so these fields are of that type and not
                            /// Discovery.Key.
                            /// </summary>
                            public static readonly Key StartNewDiscovery = "StartNewDiscovery";
        
                            public static readonly Key ResetMasterData = "ResetMasterData";

                            public static readonly new AllKey AllKeys = new AllKey();
                        }
                        #endregion
                    }
                }
            }
        }
    }
}
