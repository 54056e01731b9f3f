using System.Collections.Generic;
using System.IO;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Configurations
{
    /// <summary>
    /// The configuration as the older code names it: its dialogs, settings and sub-projects. The
    /// workspace (WorkSpace, one Project per sub-project) holds and does all of it; this class
    /// hands every call on to it and to the settings model.
    /// </summary>
    public class ConfigurationModel
    {
        public static ConfigurationModel Instance { get; } = new ConfigurationModel();

        private static WorkSpace.WorkSpace WorkSpace => Model.WorkSpace.WorkSpace.Instance;

        public static IDialog DialogHelper
        {
            get => Model.WorkSpace.WorkSpace.DialogHelper as IDialog;
            set => Model.WorkSpace.WorkSpace.DialogHelper = value as Model.WorkSpace.Dialog.IDialog;
        }

        public IDialog Dialog => DialogHelper;

        public SubProjectSettingsModel CurrentSubProjectSettings => ConfigurationSettingsModel.Instance.CurrentSubProjectSettings;

        public MasterProjectSettingsModel MasterProjectSettings => ConfigurationSettingsModel.Instance.MasterProjectSettings;

        public UWP3Version CurrentToolVersion => Installation.Installation.GetInstance().CurrentToolVersion;

        public bool IsDebugMode => WorkSpace.CmdDebugMode;

        public void SwitchToSubProject(int subProject)
        {
            WorkSpace.ChangeActiveProject(subProject);
        }

        public void ResetCurrentSubProject()
        {
            WorkSpace.ResetProjectLoaded();
        }

        /// <summary>
        /// Opens a configuration file; with no file, the configuration the controller sent (the
        /// bytes of a .uwp) is written to the temporary workspace folder and opened from there.
        /// </summary>
        public bool LoadConfiguration(string fileName, List<byte> configuration = null)
        {
            if (fileName == null)
            {
                fileName = Path.Combine(Path.GetTempPath(), "IxritorUWP", "uploaded.uwp");
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                File.WriteAllBytes(fileName, configuration.ToArray());
            }
            return WorkSpace.LoadProjectFile(new FileInfo(fileName));
        }

        /// <summary>
        /// Imports a saved configuration file (the SxWeb import task runs it off the UI thread):
        /// announces the import, opens the file as the current configuration, announces the end.
        /// </summary>
        public bool ImportConfiguration(FileInfo fileToImport)
        {
            var eventSrv = FENTATIA.Events.FactoryEventService.GetEventService();
            eventSrv.Publish(ConfigurationEventFactory.GetImported(true));
            var loaded = LoadConfiguration(fileToImport.FullName);
            eventSrv.Publish(ConfigurationEventFactory.GetImported(false));
            return loaded;
        }
    }
}
