using FENTATIA.Model.Configurations;

namespace FENTATIA.Model.Customizations
{
    ///<summary>
    /// Customization info for a element of UI (Menu item, Button etc...)
    ///</summary>
    public class CustomizationInfo
    {
        #region Constructor

        ///<summary>
        /// Constructor
        ///</summary>
        ///<param name="sName">SxTool.UserInterface system name</param>
        ///<param name="isEnabled">is enabled</param>
        ///<param name="isAvailableInDebugMode">is available in debug modeid</param>
        public CustomizationInfo(string sName, bool isEnabled, bool isAvailableInDebugMode)
        {
            // The name is stored as given. The manager uses this value as the dictionary key, so
            // it must match the UI element's system name exactly.
            SystemName = sName;
            IsEnabled = isEnabled;
            IsAvailableInDebugMode = isAvailableInDebugMode;
        }

        #endregion //Constructor

        #region Public properties

        ///<summary>
        /// UI element system name in SxTool
        ///</summary>
        public string SystemName { get; private set; }

        ///<summary>
        /// Is the cutomization available
        ///</summary>
        private bool IsEnabled { get; }

        ///<summary>
        /// Is the cutomization available in debug mode
        ///</summary>
        public bool IsAvailableInDebugMode { get; }

        ///<summary>
        /// Is element available
        ///</summary>
        public bool IsAvailable
        {
            get
            {
                // Reads the debug flag on every access, not once at construction. A change of mode
                // at run time is reflected the next time IsAvailable is read, without rebuilding
                // the table. In debug mode only IsAvailableInDebugMode counts, so IsEnabled has no
                // effect there.
                return ConfigurationModel.Instance.IsDebugMode ? IsAvailableInDebugMode : IsEnabled;
            }
        }

        #endregion //Public Properties
    }
}
