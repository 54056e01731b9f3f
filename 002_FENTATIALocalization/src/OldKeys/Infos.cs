using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys
{
    public static class Infos
    {
        public class Key : BaseKey
        {
            /// <summary>
            /// The optional oldResxKey defaults to null. None of the fields in this class supply
            /// it, because they are all created through the one-argument string conversion.
            /// </summary>
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
            {
            }

            public static implicit operator Infos.Key(string key)
            {
                return new Infos.Key(key);
            }
        }

        public class AllKey : AllKeysBase
        {
            /// <summary>
            /// Passes false to AllKeysBase. What that flag controls is decided inside the base
            /// class.
            /// </summary>
            public AllKey() : base(false) { }
        }
        /// <summary>
        /// Each field's string literal equals its field name. Renaming a field does not change the
        /// string handed to BaseKey, so the two must be edited together to stay in step.
        /// </summary>
        public static readonly Key ControllerConnected = "ControllerConnected";
        public static readonly Key WarnToSaveConfigurationBeforeDownload = "WarnToSaveConfigurationBeforeDownload";
        public static readonly Key WarnEmptySubject = "WarnEmptySubject";
        public static readonly Key AskToAddFirstMasterGenerator = "AskToAddFirstMasterGenerator";
        public static readonly Key SocketUnavailable = "SocketUnavailable";
        public static readonly Key NoDaysSelect = "NoDaysSelect";
        public static readonly Key TheValueAddedIsAlreadyPresent = "TheValueAddedIsAlreadyPresent";
        public static readonly Key IncorrectPassword = "IncorrectPassword";
        public static readonly Key WrongPassword = "WrongPassword";
        public static readonly Key UnableToUploadConfiguration = "UnableToUploadConfiguration";
        public static readonly Key NoConfigurationAvailable = "NoConfigurationAvailable";
        public static readonly Key UnableToGenerateReport = "UnableToGenerateReport";
        public static readonly Key ErrorToWriteConfig = "ErrorToWriteConfig";
        public static readonly Key SinError = "SinError";
        public static readonly Key InvalidSin = "InvalidSin";
        public static readonly Key AreYouSureToRegenerateTheBacnetId = "AreYouSureToRegenerateTheBacnetId";
        public static readonly Key SaveAsNewCfg = "SaveAsNewCfg";
        public static readonly Key TemperatureZoneNotComplete = "TemperatureZoneNotComplete";
        public static readonly Key FunctionNotComplete = "FunctionNotComplete";
        public static readonly Key ToolSettingsFileCreatedError = "ToolSettingsFileCreatedError";
        public static readonly Key DuplineChannelProblem = "DuplineChannelProblem";
        public static readonly Key WirelessRoutingDepthTooLong = "WirelessRoutingDepthTooLong";
        public static readonly Key SelectABusGenerator = "SelectABusGenerator";
        public static readonly Key UpdateConfigurationTool = "UpdateConfigurationTool";
        public static readonly Key WarnToCompileConfigurationBeforeDownload = "WarnToCompileConfigurationBeforeDownload";
        public static readonly Key ClearMasterData = "ClearMasterData";
        public static readonly Key OverwriteGroupValue = "OverwriteGroupValue";
        /// <summary>
        /// Static field initializers run in textual order. A Key declared below this line would
        /// still be null when AllKey is constructed, so new keys belong above it.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();
    }
}
