/*
 * Picks the availability settings for UI elements that match the installed tool edition. The
 * static constructor creates the single Instance once. That instance's constructor chooses a data
 * provider from the current tool version type and keeps the dictionary the provider returns.
 * GetCustomizationInfo then looks names up in that dictionary and falls back to a fully available
 * entry for names it does not contain.
 */
using System.Collections.Generic;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.Model.Customizations
{
    ///<summary>
    /// This class provide functions to gen customization infos
    ///</summary>
    public class CustomizationManager
    {
        #region Private data member
        private readonly IDictionary<string, CustomizationInfo> _customizationInfos;

        #endregion //Private data member

        #region Singleton
        public static CustomizationManager Instance { get; }

        /// <summary>
        /// Runs once before the type is first used, so Installation must already report its current
        /// tool version by the time Instance is first read.
        /// </summary>
        static CustomizationManager()
        {
            if (Instance == null)
                Instance = new CustomizationManager();
        }

        ///<summary>
        /// Constructor
        ///</summary>
        public CustomizationManager()
        {
            _customizationInfos = new Dictionary<string, CustomizationInfo>();

            ICustomizationInfoDataProvider customizationInfoDataProvider = SetupDataProvider();
            // The provider's dictionary replaces the empty one assigned above, and
            // GetCustomizationInfo reads only this replacement.
            _customizationInfos = customizationInfoDataProvider.GetCustomizationsInfo();
        }

        #endregion//Singleton

        #region Private methods

        private static ICustomizationInfoDataProvider SetupDataProvider()
        {
            ToolVersionType toolVersionType = Installation.Installation.GetInstance().CurrentToolVersion.ToolType;

            ICustomizationInfoDataProvider result = null;
            // Each of the five listed tool types maps to its own provider class.
            switch (toolVersionType)
            {
                case ToolVersionType.SHTOOL:
                    result = new ShDataProvider();
                    break;
                case ToolVersionType.SBTOOL:
                    result = new SbDataProvider();
                    break;
                case ToolVersionType.SBPTOOL:
                    result = new SbpDataProvider();
                    break;
                case ToolVersionType.SATOOL:
                    result = new SaDataProvider();
                    break;
                case ToolVersionType.UWP3TOOL:
                    result = new Uwp3DataProvider();
                    break;
            }

            return result;
        }

        #endregion//Private methods

        ///<summary>
        /// gets the customization info for an UI element
        ///</summary>
        ///<param name="systemName">System name</param>
        ///<returns>Customization info</returns>
        public CustomizationInfo GetCustomizationInfo(string systemName)
        {
            if (_customizationInfos.ContainsKey(systemName))
            {
                return _customizationInfos[systemName];
            }
            // Names missing from the provider get both flags true, so IsAvailable returns true in
            // either mode; a new object is built on each miss rather than cached.
            return new CustomizationInfo(systemName, true, true);
        }
    }
}
