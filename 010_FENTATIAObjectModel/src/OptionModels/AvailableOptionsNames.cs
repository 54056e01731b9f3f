/*
 * Holds the string keys that name option and settings models. Seven keys start with "Options." and
 * name the module options, such as the car-park, LoRa and fire-damper entries. The other seven
 * start with "ConfigurationSettings." and name the configuration models. Because these are const
 * strings, each value is compiled into the code that uses it, so renaming a key requires
 * rebuilding every caller.
 */
#region Using Directives

#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels
{
    public static class AvailableOptionsNames
    {
        #region Constants

        public const string CarParkCounterModule = "Options.CarParkCounterModule";

        public const string CarParkIndicatorModule = "Options.CarParkIndicatorModule";

        public const string CarParkIndoorModule = "Options.CarParkIndoorModule";

        public const string CarParkDisplayModule = "Options.CarParkDisplayModule";

        public const string LoRaModule = "Options.LoRaModule";

        public const string LoRaSignal = "Options.LoRaSignal";

        public const string FireDamperModule = "Options.FireDamperModule";

        /// <summary>
        /// From here on, every key uses the "ConfigurationSettings." prefix instead of "Options.".
        /// </summary>
        public const string SystemInformationModel = "ConfigurationSettings.SystemInformationModel";

        public const string AdvancedSettingsModel = "ConfigurationSettings.AdvancedSettingsModel";

        public const string CommunicationSettingsModel = "ConfigurationSettings.CommunicationSettingsModel";

        public const string EmailSmsSetupModel = "ConfigurationSettings.EmailSmsSetupModel";

        public const string CustomizedLocationsModel = "ConfigurationSettings.CustomizedLocationsModel";

        public const string FtpPushPullModel = "ConfigurationSettings.FtpPushPullModel";

        public const string ModuleTagsModel = "ConfigurationSettings.ModuleTagsModel";

        #endregion //Constants
    }
}
