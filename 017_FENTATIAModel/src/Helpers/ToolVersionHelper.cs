using System;
using System.IO;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// File types and folders of this tool: the configuration file extension (without the dot)
    /// and the filters of the open/save and firmware dialogs.
    /// </summary>
    public class ToolVersionHelper
    {
        private const string ConfigurationExtension = "uwp";
        private const string FirmwareSuffix = "_signed.bin";
        // Chosen: no file gives the settings files' extension.
        private const string UserSettingsExtension = "xml";

        /// <summary>
        /// Names of the user manuals in the program's Help folder, before the three-letter language code and ".pdf".
        /// </summary>
        public const string ManualPrefix = "Manual_";
        public const string ManualCarParkPrefix = "ManualCarPark_";

        public static ToolVersionHelper Instance { get; } = new ToolVersionHelper();

        private ToolVersionHelper()
        {
        }

        public string GetFileExtensionFilter()
        {
            return ConfigurationExtension;
        }

        public string GetFileDialogFilter()
        {
            return $"Configuration (*.{ConfigurationExtension})|*.{ConfigurationExtension}";
        }

        /// <summary>
        /// The user settings file that the settings export writes and the settings import reads.
        /// </summary>
        public string GetFileExtensionImportExportSettingsFilter()
        {
            return UserSettingsExtension;
        }

        public string GetFileDialogImportExportSettingsFilter()
        {
            return $"User settings (*.{UserSettingsExtension})|*.{UserSettingsExtension}";
        }

        /// <summary>
        /// True when the extension (without the dot, any case) is the configuration's.
        /// </summary>
        public bool GetIfFileConfigurationMatch(string extension)
        {
            return string.Equals(extension, ConfigurationExtension, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Filter of the signed firmware images; the controller's current version, when known,
        /// is shown in the description.
        /// </summary>
        public string GetFileDialogFirmwareFilter(string currentVersion = null)
        {
            string description = string.IsNullOrEmpty(currentVersion) ? "Firmware" : $"Firmware (current {currentVersion})";
            return $"{description} (*{FirmwareSuffix})|*{FirmwareSuffix}";
        }

        /// <summary>
        /// Main window title: {0} the unsaved-changes mark, {1} the project, {2} the tool version.
        /// </summary>
        public string GetMainWindowTitle()
        {
            return "{0}{1} - {2}";
        }

        /// <summary>
        /// File of the user's own panel layout, in the user's project folder.
        /// </summary>
        public string GetCustomLayoutName()
        {
            return "CustomLayout.xml";
        }

        /// <summary>
        /// Name of the tool shown in the about window's title.
        /// </summary>
        public string GetToolName()
        {
            return "UWP Tool";
        }

        /// <summary>
        /// Firmware of the connected controller, as its system information reports it; empty
        /// while no controller is connected or before the information has arrived.
        /// </summary>
        public string GetControllerFirmwareRevision()
        {
            var ctrlManager = CtrlManager.CtrlManager.Instance;
            return ctrlManager.IsConnected ? ctrlManager.GetCtrlData().System.CtrlFw ?? string.Empty : string.Empty;
        }

        /// <summary>
        /// Default folder of the user's configurations.
        /// </summary>
        public string GetToolFolderPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "IxritorUWP");
        }
    }
}
