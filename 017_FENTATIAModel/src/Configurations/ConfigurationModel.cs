using System.Collections.Generic;
using System.IO;
using System.Linq;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.ObjectModel.Settings;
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

        /// <summary>
        /// The change of sub-project and the reset of the current one are announced (Begin) and
        /// their end (End) whatever the outcome, so the views reload their rows.
        /// </summary>
        public void SwitchToSubProject(int subProject)
        {
            var eventSrv = FENTATIA.Events.FactoryEventService.GetEventService();
            eventSrv.Publish(ConfigurationEventFactory.GetSubProjectChange(true, subProject));
            try
            {
                WorkSpace.ChangeActiveProject(subProject);
            }
            finally
            {
                eventSrv.Publish(ConfigurationEventFactory.GetSubProjectChange(false, subProject));
            }
        }

        public void ResetCurrentSubProject()
        {
            var eventSrv = FENTATIA.Events.FactoryEventService.GetEventService();
            var subProject = WorkSpace.GetGlobalSettings().ProjectLoaded;
            eventSrv.Publish(ConfigurationEventFactory.GetSubProjectReset(true, subProject));
            try
            {
                WorkSpace.ResetProjectLoaded();
            }
            finally
            {
                eventSrv.Publish(ConfigurationEventFactory.GetSubProjectReset(false, subProject));
            }
        }

        /// <summary>
        /// Opens a configuration file; with no file, the configuration the controller sent (the
        /// bytes of a .uwp) is written to the temporary workspace folder and opened from there.
        /// The load is announced (Begin) and its end (End) whatever the outcome, so the views
        /// reload their rows.
        /// </summary>
        public bool LoadConfiguration(string fileName, List<byte> configuration = null)
        {
            var eventSrv = FENTATIA.Events.FactoryEventService.GetEventService();
            eventSrv.Publish(ConfigurationEventFactory.GetLoad(true));
            try
            {
                return Load(fileName, configuration);
            }
            finally
            {
                eventSrv.Publish(ConfigurationEventFactory.GetLoad(false));
            }
        }

        private bool Load(string fileName, List<byte> configuration)
        {
            if (fileName == null)
            {
                fileName = Path.Combine(Path.GetTempPath(), "IxritorUWP", "uploaded.uwp");
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                File.WriteAllBytes(fileName, configuration.ToArray());
            }
            var loaded = WorkSpace.LoadProjectFile(new FileInfo(fileName));
            if (loaded)
            {
                IsChanged = false;
            }
            return loaded;
        }

        /// <summary>
        /// Imports a saved configuration file (the SxWeb import task runs it off the UI thread):
        /// announces the import, opens the file as the current configuration, announces the end.
        /// </summary>
        public bool ImportConfiguration(FileInfo fileToImport)
        {
            var eventSrv = FENTATIA.Events.FactoryEventService.GetEventService();
            eventSrv.Publish(ConfigurationEventFactory.GetImported(true));
            var loaded = Load(fileToImport.FullName, null);
            eventSrv.Publish(ConfigurationEventFactory.GetImported(false));
            return loaded;
        }

        /// <summary>
        /// Writes the current project's user settings to a settings file that another project
        /// restores through the settings window (Serializations.UserSettings).
        /// </summary>
        public void ExportUserSettingsSettings(string fileName)
        {
            new Serializations.UserSettings.UserSettingsSerializer().Serialize(Installation.Installation.GetInstance().Document, fileName);
        }

        /// <summary>
        /// Unsaved edits: set by the editors (SetIsChanged), cleared when a configuration is created, opened or saved.
        /// </summary>
        public bool IsChanged { get; private set; }

        public void SetIsChanged(bool isChanged)
        {
            IsChanged = isChanged;
        }

        public bool NeedToBeSaved()
        {
            return IsChanged;
        }

        /// <summary>
        /// The file the configuration was last opened from or saved to; null while it has none.
        /// </summary>
        public FileInfo LastFileInfo
        {
            get
            {
                var path = WorkSpace.GetGlobalSettings().PathUser;
                return string.IsNullOrEmpty(path) ? null : new FileInfo(path);
            }
        }

        /// <summary>
        /// Starts an empty configuration; the creation is announced (Begin) and its end (End)
        /// whatever the outcome, so the views reload their rows.
        /// </summary>
        public void CreateNewConfiguration()
        {
            var eventSrv = FENTATIA.Events.FactoryEventService.GetEventService();
            eventSrv.Publish(ConfigurationEventFactory.GetCreate(true, null));
            try
            {
                WorkSpace.CreateNewPakage();
                IsChanged = false;
            }
            finally
            {
                eventSrv.Publish(ConfigurationEventFactory.GetCreate(false, null));
            }
        }

        public bool Save(FileInfo file)
        {
            var saved = WorkSpace.SaveSteps(file);
            if (saved)
            {
                IsChanged = false;
            }
            return saved;
        }

        /// <summary>
        /// Saves to the file the configuration was opened from or last saved to; with none yet, as
        /// SaveAs does.
        /// </summary>
        public bool Save()
        {
            var file = LastFileInfo;
            return file == null ? SaveAs() : SaveAnnounced(file);
        }

        /// <summary>
        /// Saves to a file the user picks; picking none saves nothing.
        /// </summary>
        public bool SaveAs()
        {
            var helper = Model.Helpers.ToolVersionHelper.Instance;
            return SaveAnnounced(Dialog.GetSaveFileDialog(helper.GetFileExtensionFilter(), helper.GetFileDialogFilter()));
        }

        /// <summary>
        /// Announces the save (Begin) and its end (End) whatever the outcome, so a window waiting for
        /// the end closes.
        /// </summary>
        private bool SaveAnnounced(FileInfo file)
        {
            var eventSrv = FENTATIA.Events.FactoryEventService.GetEventService();
            eventSrv.Publish(ConfigurationEventFactory.GetSave(true));
            try
            {
                return file != null && Save(file);
            }
            finally
            {
                eventSrv.Publish(ConfigurationEventFactory.GetSave(false));
            }
        }

        /// <summary>
        /// The project settings wizard's edits become the active sub-project's saved settings; the
        /// configuration is then changed, so the next Save writes them.
        /// </summary>
        public void SaveActiveSubProjectSettings()
        {
            CurrentSubProjectSettings.Save();
            SetIsChanged(true);
        }

        /// <summary>
        /// Before a download to a controller that holds another configuration: the active
        /// sub-project's settings (its GUID, which the controller takes) are saved and the
        /// configuration file is written again with them.
        /// </summary>
        public bool ReplaceGUID(FileInfo destinationFile)
        {
            CurrentSubProjectSettings.Save();
            return Save(destinationFile);
        }

        /// <summary>
        /// As SaveActiveSubProjectSettings, for the main project's settings.
        /// </summary>
        public void SaveMasterProjectSettings()
        {
            MasterProjectSettings.Save();
            SetIsChanged(true);
        }

        /// <summary>
        /// The template wizard's edits become the saved template settings (the tool's own, read by the
        /// driver editor for its language); the open configuration does not change.
        /// </summary>
        public void SaveTemplateSettings()
        {
            ConfigurationSettingsModel.Instance.TemplateSettings.Save();
        }

        /// <summary>
        /// Sub-project 1 always exists; sub-projects 2 to 10 exist while their bit of the global settings is set.
        /// </summary>
        public bool GetIfSubconfigurationIsAvailable(int subProject)
        {
            return subProject == 1 || (subProject >= 2 && subProject <= 10 && WorkSpace.GetGlobalSettings().ProjectBits.HasFlag(ProjectBit(subProject)));
        }

        /// <summary>
        /// True while another sub-project can still be added (not all ten exist).
        /// </summary>
        public bool GetIfMaxAvailableConfiguration()
        {
            return AddableSubProject() != null;
        }

        /// <summary>
        /// Turns on the first sub-project not in use and gives its number; null when all ten are in use.
        /// </summary>
        public int? AddNewSubProject()
        {
            var subProject = AddableSubProject();
            if (subProject != null)
            {
                WorkSpace.GetGlobalSettings().ProjectBits |= ProjectBit(subProject.Value);
                SetIsChanged(true);
            }
            return subProject;
        }

        /// <summary>
        /// The settings of sub-project index; one is made, as for the loaded sub-project, when it has none yet.
        /// </summary>
        public SubProjectSettingsModel GetSubProjectByIndex(int index)
        {
            var subProjects = ConfigurationSettingsModel.Instance.SubProjectSettings;
            var subProject = subProjects.FirstOrDefault(s => s.Index.Value == index);
            if (subProject == null)
            {
                subProject = new SubProjectSettingsModel(index, FENTATIA.Constants.SUBPROJECTSETTINGSMODEL);
                subProject.Index.Value = index;
                subProjects.Add(subProject);
            }
            return subProject;
        }

        /// <summary>
        /// The configurations manager's row of sub-project index: its controller's MAC, WAN and LAN addresses and
        /// its project name.
        /// </summary>
        public void UpdateSubProjectInfos(int index, string macAddress, string wanIpAddress, string lanIpAddress, string projectName)
        {
            var settings = GetSubProjectByIndex(index);
            settings.MacAddress.Value = macAddress;
            settings.WanIpAddress.Value = wanIpAddress;
            settings.LanIpAddress.Value = lanIpAddress;
            settings.CurrentProjectName.Value = projectName;
            SetIsChanged(true);
        }

        /// <summary>
        /// The configurations manager's row of the main project (index 0), as for a sub-project.
        /// </summary>
        public void UpdateMasterProjectInfos(int index, string macAddress, string wanIpAddress, string lanIpAddress, string projectName)
        {
            var settings = MasterProjectSettings;
            settings.MacAddress.Value = macAddress;
            settings.WanIpAddress.Value = wanIpAddress;
            settings.LanIpAddress.Value = lanIpAddress;
            settings.CurrentProjectName.Value = projectName;
            SetIsChanged(true);
        }

        /// <summary>
        /// Turns off sub-project index (2 to 10, while in use) and drops its settings; false, and nothing changes,
        /// for sub-project 1 and one not in use.
        /// </summary>
        public bool RemoveSubProject(int index)
        {
            if (index < 2 || !GetIfSubconfigurationIsAvailable(index))
            {
                return false;
            }
            WorkSpace.GetGlobalSettings().ProjectBits &= ~ProjectBit(index);
            var subProjects = ConfigurationSettingsModel.Instance.SubProjectSettings;
            var subProject = subProjects.FirstOrDefault(s => s.Index.Value == index);
            if (subProject != null)
            {
                subProjects.Remove(subProject);
            }
            SetIsChanged(true);
            return true;
        }

        /// <summary>
        /// The MAC address of the controller the tool connects to, as the last discovery gave it; cleared when
        /// the connection is reset.
        /// </summary>
        public string controllerMacAddressConn;

        /// <summary>
        /// A discovered controller becomes the current sub-project's controller: its WAN and LAN addresses and its
        /// MAC address (the callers pass 0, the current sub-project).
        /// </summary>
        public void UpdateControllerInfosOnConnect(int subProject, string wanIpAddress, string lanIpAddress, string macAddress)
        {
            var settings = CurrentSubProjectSettings;
            settings.WanIpAddress.Value = wanIpAddress;
            settings.LanIpAddress.Value = lanIpAddress;
            settings.MacAddress.Value = macAddress;
            controllerMacAddressConn = macAddress;
            SetIsChanged(true);
        }

        /// <summary>
        /// The started tool's version becomes the release the update check compares the server's releases with.
        /// </summary>
        public void SetStartUpUwp3VersionInfo()
        {
            WorkSpace.CreateServerUpgrade(new Model.WorkSpace.Upgrade.ToolRelease(CurrentToolVersion.FullVersionString));
        }

        /// <summary>
        /// Deletes this session's workspace folder (the unpacked configuration) when the program closes.
        /// </summary>
        public void RemoveTempFolder()
        {
            var folder = Model.WorkSpace.WorkSpaceFileHelper.PathTempWorkspace;
            if (folder != null && Directory.Exists(folder))
            {
                Model.WorkSpace.WorkSpaceFileHelper.DeleteDirectory(folder);
            }
        }

        private static DataEnum.PrjEnBit ProjectBit(int subProject)
        {
            return (DataEnum.PrjEnBit)(1 << (subProject - 2));
        }

        private int? AddableSubProject()
        {
            for (int subProject = 2; subProject <= 10; subProject++)
            {
                if (!GetIfSubconfigurationIsAvailable(subProject))
                {
                    return subProject;
                }
            }
            return null;
        }
    }
}
