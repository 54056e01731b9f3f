/*
 * Manages the lifecycle of one project workspace for the whole process, through a single instance
 * built by the static constructor. A project file is a zip archive. Loading unzips it into a
 * temporary working folder, migrates and opens its database, imports its drivers, reads its
 * settings and then loads one numbered sub-project. Saving runs the reverse path: backup, database
 * writes, serialized sub-files, used drivers, file reference and settings, then a zip and a second
 * backup. Each step publishes Running and Success or Error FileMonitorEvents, timed as laps of one
 * shared Stopwatch. The same instance also holds tool-level settings (connection profiles and
 * recent files), the per-sub-project settings bound by SetProjectLoaded, and a BACnet discovery of
 * controllers on a chosen network interface.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model.Common.Bacnet;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.Serializations;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WorkSpace.Device;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.Model.WorkSpace.Events;
using FENTATIA.Model.WorkSpace.Serialization;
using FENTATIA.Model.WorkSpace.Upgrade;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.ObjectModel.Settings;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.ObjectModel.Settings.Data.Objects.Profile;
using FENTATIA.ObjectModel.Settings.Data.Objects.Recent;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Common;
using FENTATIA.DataAccess;
using FENTATIA.DataAccess.Migrations;
using FENTATIA.DataAccess.Models.DbSettings;
using FENTATIA.DataAccess.Models.DbTool;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.Model.WorkSpace
{
    /// <summary>
    /// WorkSpace class
    /// </summary>
    public class WorkSpace
    {
        /// <summary>
        /// Store cureent project save - load - import timer information
        /// </summary>
        private Stopwatch _timerPerformance;

        /// <summary>
        /// The one instance, created in the static constructor and returned by Instance; being
        /// readonly, it is never replaced later.
        /// </summary>
        private static readonly WorkSpace _workSpace;

        /// <summary>
        /// Assigned in the static constructor before the instance is built, so logging from the
        /// instance's methods finds it set; InsertMainLogWarning still guards against null.
        /// </summary>
        private static readonly Logger Logger;


        /// <summary>
        /// Created lazily by DiscoveryCntrl and reused by later discovery runs; its ports are
        /// closed in a finally block at the end of each run. GetPropFromObject reads through it, so
        /// it only works during a discovery.
        /// </summary>
        BACnetStack _bacStack;

        /// <summary>
        /// Created lazily by GetDicoveredCntrlList. It keeps devices across discovery runs until
        /// CleraDicoveredCntrl empties it, and holds at most one entry per IP address.
        /// </summary>
        IList<InfoDevice> _DicoveredCntrl;


        /// <summary>
        /// access to database tool
        /// </summary>
        private readonly IDbToolRepository _ToolDataAccess;

        /// <summary>
        /// access to tool settings
        /// </summary>
        private ToolSettingsModel _ToolSettingsAll;

        /// <summary>
        /// access to application settings
        /// </summary>
        private DataTool _ToolSettings;

        /// <summary>
        /// access to database project settings
        /// </summary>
        private readonly IDbSettingsRepository _ProjectDataAccess;

        /// <summary>
        /// access to project settings
        /// </summary>
        private ProjectSettingsModel _ProjectSettingsAll;


        /// <summary>
        /// access to global settings = selected project settings ( 1 <-> 10)
        /// </summary>
        private DataGlobal _GlobalSettings;

        /// <summary>
        /// access to ide settings  = selected project settings ( 1 <-> 10)
        /// </summary>
        private DataIde _IdeSettings;

        /// <summary>
        /// access to application settings = selected project settings ( 1 <-> 10)
        /// </summary>
        private DataApp _AppSettings;


        /// <summary>
        /// access to modbus settings = selected project settings ( 1 <-> 10)
        /// </summary>
        private DataModbus _ModbusSettings;

        /// <summary>
        /// access to bacnet settings = selected project settings ( 1 <-> 10)
        /// </summary>
        private DataBacnet _BacnetSettings;

        /// <summary>
        /// access to modem settings = selected project settings ( 1 <-> 10)
        /// </summary>
        private DataModem _ModemSettings;

        /// <summary>
        /// access to mail settings = selected project settings ( 1 <-> 10)
        /// </summary>
        private DataMail _MailSettings;

        /// <summary>
        /// access to infotech settings = selected project settings ( 1 <-> 10)
        /// </summary>
        private DataInfo _InfoSettings;

        /// <summary>
        /// access to controler settings = selected project settings ( 1 <-> 10)
        /// </summary>
        private DataCntrl _CntrlSettings;

        /// <summary>
        /// access to sentilo settings = selected project settings ( 1 <-> 10)
        /// </summary>
        private DataSentilo _SentiloSettings;

        /// <summary>
        /// access to recovery settings = selected project settings ( 1 <-> 10)
        /// </summary>
        private DataRecovery _RecoverySettings;

        #region Constructor

        /// <summary>
        /// Runs once, before the first use of the type. It sets the logger first and then builds
        /// the instance, whose constructor immediately reads the tool settings database.
        /// </summary>
        static WorkSpace()
        {
            Logger = LogManager.GetCurrentClassLogger();
            if (_workSpace == null) _workSpace = new WorkSpace();
        }

        /// <summary>
        /// Shared accessor used by callers and by SaveSteps itself, which reads CmdDebugMode
        /// through it.
        /// </summary>
        public static WorkSpace Instance
        {
            get { return _workSpace; }
        }

        /// <summary>
        /// Creates both repositories and the stopwatch, then loads tool settings, so _ToolSettings
        /// is non-null once construction ends. Project settings are not read here:
        /// GetGlobalSettings returns null until LoadSettingsFromDb has succeeded, and most project
        /// methods call it without a null check.
        /// </summary>
        internal WorkSpace()
        {
            _ideFirstRun = false;
            _ToolDataAccess = new DbToolRepository();
            _ProjectDataAccess = new DbSettingsRepository();
            _timerPerformance = new Stopwatch();
            LoadToolSettingsFromDb();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the CmdDebugMode
        /// </summary>
        public bool CmdDebugMode { get; set; }

        /// <summary>
        /// Gets or sets the CmdTestAutomation
        /// </summary>
        public bool CmdTestAutomation { get; set; }

        /// <summary>
        /// Gets or sets the CmdTestMode
        /// </summary>
        public bool CmdTestMode { get; set; }

        /// <summary>
        /// Gets or sets the CmdUpgraderEnabled
        /// </summary>
        public bool CmdUpgraderEnabled { get; set; }
       

        /// <summary>
        /// Gets or sets the CmdCntrlIp
        /// </summary>
        public string CmdCntrlIp { get; set; }


        /// <summary>
        /// Gets or sets the CmdOpenFile
        /// </summary>
        public string CmdOpenFile { get; set; }

        /// <summary>
        /// Gets or sets the CmdSftpUserName
        /// </summary>
        public string CmdSftpUserName { get; set; }

        /// <summary>
        /// Gets or sets the CmdSftpPassword
        /// </summary>
        public string CmdSftpPassword { get; set; }

        /// <summary>
        /// Gets or sets the CmdSftpHostname
        /// </summary>
        public string CmdSftpHostname { get; set; }

        /// <summary>
        /// Gets or sets the CmdSftpDirectory
        /// </summary>
        public string CmdSftpDirectory { get; set; }

        /// <summary>
        /// Gets or sets the CmdEnableSecurePasswords
        /// </summary>
        public bool CmdEnableSecurePasswords { get; set; }

        /// <summary>
        /// Gets or sets the CmdFeature0123
        /// </summary>
        public bool CmdFeature0123 { get; set; }

        /// <summary>
        /// Gets or sets the CmdFeature0124
        /// </summary>
        public bool CmdFeature0124 { get; set; }

        /// <summary>
        /// Creates the server upgrade
        /// </summary>
        /// <param name="rel">The release</param>
        public void CreateServerUpgrade(ToolRelease rel)
        {
            // Each call replaces both the stored release and the upgrade server with a fresh
            // Server.
            this.Release = rel;
            this.ServerUpgrade = new Server();
        }

        /// <summary>
        /// Gets or sets the Release
        /// </summary>
        public ToolRelease Release { get; set; }

        /// <summary>
        /// Gets the ServerUpgrade
        /// </summary>
        public Server ServerUpgrade { get; private set; }

        /// <summary>
        /// Set by InitWorkSpace and consumed once by the next CreateNewPakage, which passes it to
        /// CreateNewWorkspace and then clears it. Later new packages get false.
        /// </summary>
        private bool _ideFirstRun { get; set; }

        #endregion

        #region WorkSpace

        /// <summary>
        /// Keeps only the most recent working folders
        /// </summary>
        public void CheckWorkingFolder()
        {
            // Workspace folders live under the system temp path. When that folder is missing there
            // is nothing to prune.
            string workPath = Path.Combine(Path.GetTempPath(), "IxritorUWP", "Workspace");
            if (!Directory.Exists(workPath)) return;

            // Sorting by LastWriteTime, newest first, puts the folders to keep at the front. With
            // 19 or fewer folders nothing is deleted.
            List<DirectoryInfo> folders = new DirectoryInfo(workPath).GetDirectories().OrderByDescending(f => f.LastWriteTime).ToList();
            if (folders.Count <= 19) return;

            // Every folder from index 19 on is removed. For example, with 25 folders, indexes 19
            // to 24 are deleted (six folders) and the 19 newest stay.
            for (int index = 19; index < folders.Count; index++)
            {
                string folder = Path.Combine(workPath, folders[index].ToString());
                // Existence is checked again in case the folder vanished between listing and
                // deleting.
                if (Directory.Exists(folder))
                {
                    WorkSpaceFileHelper.DeleteDirectory(folder);
                }
            }
        }

        /// <summary>
        /// Clears the upgrader working folders
        /// </summary>
        public void ClearWorkingFolderUpgrader()
        {
            // Without the root temp folder neither upgrader subfolder can exist, so the method
            // returns early.
            string workPath = Path.Combine(Path.GetTempPath(), "IxritorUWP");
            if (!Directory.Exists(workPath)) return;

            // The upgrader folders lie inside IxritorUWP (Server creates them there).
            if (Directory.Exists(Path.Combine(workPath, "ToolVer")))
            {
                WorkSpaceFileHelper.DeleteDirectory(Path.Combine(workPath, "ToolVer"));
            }
            if (Directory.Exists(Path.Combine(workPath, "UwpToolUpgrader")))
            {
                WorkSpaceFileHelper.DeleteDirectory(Path.Combine(workPath, "UwpToolUpgrader"));
            }
        }

        /// <summary>
        /// Initializes the workspace
        /// </summary>
        public void InitWorkSpace()
        {
            // The data-access connection is closed before CreateNewWorkspace rebuilds the working
            // folder, so no open connection points into the files being replaced.
            DataAccessLayer.Instance.CloseConnection();
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            // Set after the first CreateNewWorkspace(false), so only the CreateNewPakage call at
            // the end of this method passes true.
            _ideFirstRun = true;
            DataAccessLayer.Instance.Init(WorkSpaceFileHelper.PathTempWorkGlobal);
            // Sub-project 1 is selected before LoadSettingsFromDb, which may then pick another
            // loaded sub-project from the global settings.
            DataAccessLayer.Instance.ProjectNumber = 1;
            LoadSettingsFromDb();
            ResetAllManagers();
            Project.Reset();
            // The three driver sources are imported before RefreshUsedDriver, so the used-driver
            // list is computed over the full set.
            Drivers.ImportDriverEmbedded();
            Drivers.ImportDriverEditing();
            Drivers.ImportDriverCustom();
            Drivers.RefreshUsedDriver();
            // CreateNewPakage closes the connection and recreates the workspace once more, so the
            // new project ends up with the default location and system function.
            CreateNewPakage();
        }

        /// <summary>
        /// Determines whether the project needs to be saved
        /// </summary>
        /// <returns>True if the project needs to be saved</returns>
        public bool NeedToBeSaved()
        {
            // Returns true unconditionally, so SaveBeforeLoad shows its dialog whenever a
            // DialogHelper is assigned.
            return true;
        }

        /// <summary>
        /// Changes the active project
        /// </summary>
        /// <param name="index">The project number</param>
        public void ChangeActiveProject(int index)
        {
            // Selecting the sub-project that is already loaded changes nothing. Any other index
            // disconnects, saves, resets and then loads the requested one.
            if (index == GetProjectLoaded()) return;

            if (CtrlManager.IsConnected)
            {
                CtrlManager.DisconnectFromCntrl();
            }
            // The current sub-project is saved before the gateways, options and project are reset,
            // so its data is written while still in memory. With no existing file path, Save opens
            // the Save As dialog.
            Save();
            GatewayModbus.Reset();
            GatewayBacnet.Reset();
            OptionManager.Instance.Reset();
            DataAccessLayer.Instance.RepoOptions.ResetOptions();
            Project.Reset();
            // LoadProject switches the data-access project number and the bound settings fields to
            // the new index.
            LoadProject(index);
        }

        /// <summary>
        /// Resets and reloads the loaded project
        /// </summary>
        public void ResetProjectLoaded()
        {
            // The same reset sequence as ChangeActiveProject, except that here the resets run
            // before Save. The project number read from the global settings is then loaded again.
            if (CtrlManager.IsConnected)
            {
                CtrlManager.DisconnectFromCntrl();
            }
            GatewayModbus.Reset();
            GatewayBacnet.Reset();
            OptionManager.Instance.Reset();
            DataAccessLayer.Instance.RepoOptions.ResetOptions();
            Project.Reset();
            Save();
            LoadProject(GetGlobalSettings().ProjectLoaded);
        }

        /// <summary>
        /// Creates a new package
        /// </summary>
        /// <returns>True when created</returns>
        public bool CreateNewPakage()
        {
            // Restarts the lap timer so the Success event at the end reports the seconds spent
            // building the new package.
            UpdateTimerPerformance(true, "Start");
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S81_CreateNew, -1, "", StatusEnum.Running, -1d));
            DataAccessLayer.Instance.CloseConnection();
            // Passes the first-run flag to the helper, then clears it so later new packages get
            // false.
            WorkSpaceFileHelper.CreateNewWorkspace(_ideFirstRun);
            if (_ideFirstRun) _ideFirstRun = false;

            // Opens the database of the fresh workspace for sub-project 1 before its settings are
            // read.
            DataAccessLayer.Instance.Init(WorkSpaceFileHelper.PathTempWorkGlobal);
            DataAccessLayer.Instance.ProjectNumber = 1;
            LoadSettingsFromDb();
            // Copies the tool-level template settings (settings number 0) into sub-projects 1 to
            // 10. It needs the project settings model that LoadSettingsFromDb just loaded.
            CopyTemplateSettingsToProjects();
            // The data-access layer is initialized again on the same path after the template copy.
            DataAccessLayer.Instance.Init(WorkSpaceFileHelper.PathTempWorkGlobal);
            ResetAllManagers();
            Project.Reset();

            // Every new project starts with one default location and the FxSystem function. The
            // function is set as its own parent module and provider, and its parent location is
            // that default location.
            ILocation location = FactoryMain.GetLocation(null, null, ObjectTypes.LocIndexEnum.Loc00Default);
            Project.Insert(location);
            IFunction function = FunHelper.GetFunction("FxSystem", null);
            function.ParentMod = function;
            function.ParentLoc = location;
            function.Provider = function;
            Project.Insert(function);

            // The elapsed value is the lap since the restart at the top of the method.
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S81_CreateNew, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));
            // Temporary drivers from any earlier loaded project are deleted, so only permanent
            // drivers remain for the new one.
            Drivers.DeleteTemporaryDrivers();
            return true;
        }

        /// <summary>
        /// Asks the user to save the project changes
        /// </summary>
        /// <returns>The user choice</returns>
        public bool? AskForSave()
        {
            // The YesNoCancel result is passed through unchanged. A missing DialogHelper causes an
            // exception here, since no null check is made.
            return DialogHelper.ShowDialogInfo((string)Keys.Compile.Questions.SaveProjectChanges, DialogChoices.YesNoCancel);
        }

        /// <summary>
        /// Asks to save before loading another project
        /// </summary>
        /// <returns>The user choice</returns>
        public bool? SaveBeforeLoad()
        {
            // Returns false when no dialog helper is assigned, and otherwise the dialog's answer.
            // Null can only come back from the dialog itself.
            bool? ret = null;
            if (NeedToBeSaved())
            {
                if (DialogHelper == null) return false;
                ret = DialogHelper.ShowDialogInfo((string)Keys.Compile.Questions.SaveProjectChanges, DialogChoices.YesNoCancel);
            }
            return ret;
        }

        /// <summary>
        /// Gets the file to load
        /// </summary>
        /// <param name="fileName">The file name</param>
        /// <returns>The file info or null</returns>
        public FileInfo GetFileForLoad(string fileName = null)
        {
            // An existing file passed in is used directly, without any dialog or extension check.
            FileInfo ret = null;
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                ret = new FileInfo(fileName);
                return ret;
            }
            string extension = ToolVersion.GetFileExtensionFilter();
            string selected = Dialog.GetFileDialog(ToolVersion.GetFileDialogFilter(), extension, "");
            // The picked file is accepted only when its extension, with the dot removed, equals
            // the tool's extension exactly (the compare is case-sensitive). For example,
            // "plant.ABC" is rejected when the expected extension is "abc".
            if (!string.IsNullOrEmpty(selected) && Path.GetExtension(selected).Replace(".", "").Equals(extension))
            {
                ret = new FileInfo(selected);
            }
            return ret;
        }

        /// <summary>
        /// Loads the project file
        /// </summary>
        /// <param name="sourceFile">The source file</param>
        /// <param name="skipStartTimer">The skipStartTimer</param>
        /// <returns>True when loaded</returns>
        public bool LoadProjectFile(FileInfo sourceFile, bool skipStartTimer = false)
        {
            // A null file returns false before any event is published or any state is changed.
            if (sourceFile == null) return false;
            if (_timerPerformance == null) _timerPerformance = new Stopwatch();
            // The stopwatch is restarted only when skipStartTimer is true. Otherwise the first lap
            // also counts the time since the last restart.
            if (skipStartTimer) UpdateTimerPerformance(true, "Start");

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S41_CreateWorkspace, -1, "", StatusEnum.Running, -1d));
            // The connection is closed before the workspace folder is recreated, then the managers
            // and project are emptied so nothing from the previous project remains.
            DataAccessLayer.Instance.CloseConnection();
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            ResetAllManagers();
            Project.Reset();
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S41_CreateWorkspace, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S42_UnzipFiles, -1, "", StatusEnum.Running, -1d));
            // On an unzip failure the method returns false and leaves the fresh, empty workspace
            // in place. No settings have been loaded at that point.
            if (!WorkSpaceFileHelper.UnZipFile(sourceFile.FullName))
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S42_UnzipFiles, -1, "", StatusEnum.Error, -1d));
                Logger.AddError((string)Keys.Logger.Errors.lgrErrInvalidOpenPrj, new[] { "Load" });
                return false;
            }
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S42_UnzipFiles, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S43_OpendDb, -1, "", StatusEnum.Running, -1d));
            try
            {
                // The database in the working folder is migrated before DataAccessLayer.Init opens
                // it, so the data-access code always sees the latest schema. A failing migration
                // stops the load and returns false.
                MigrationManager.Instance.UpdateDatabaseToLatestVersion(WorkSpaceFileHelper.PathTempWorkGlobal);
            }
            catch (Exception ex)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S42_UnzipFiles, -1, "", StatusEnum.Error, -1d));
                Logger.AddError((string)Keys.Logger.Errors.lgrErrInvalidPrj + ex.Message, new[] { "Load" });
                return false;
            }
            DataAccessLayer.Instance.Init(WorkSpaceFileHelper.PathTempWorkGlobal);
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S43_OpendDb, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));

            // Temporary drivers from any earlier project are removed first. The driver dictionary
            // stored in the archive is then saved and imported as temporary drivers under the
            // returned keys.
            Drivers.DeleteTemporaryDrivers();
            IDictionary<string, StringBuilder> importedDrivers = WorkSpaceFileHelper.DriversDctLoadImported();
            List<string> driverKeys = Drivers.SaveInstrumentDct(importedDrivers);
            Drivers.ImportTemporaryDrivers(driverKeys, true);

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S44_LoadConfigurationSettings, -1, "", StatusEnum.Running, -1d));
            // When the settings load, the opened file becomes the save target (PathUser and
            // GlobalName), so a later Save writes back to it.
            if (LoadSettingsFromDb())
            {
                GetGlobalSettings().PathUser = sourceFile.FullName;
                GetGlobalSettings().GlobalName = sourceFile.Name;
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S44_LoadConfigurationSettings, -1, "", StatusEnum.Success, 0.1));
                // Sub-project n (2 to 10) is enabled by bit n-2 of ProjectBits. For example,
                // ProjectLoaded 4 gives filter 1 << 2 = 4; the stored number is loaded when that
                // bit is set, and sub-project 1 otherwise. Sub-project 1 has no bit and is always
                // the fallback.
                if (IsMutiProjects() && GetGlobalSettings().ProjectLoaded >= 2 && GetGlobalSettings().ProjectLoaded <= 10)
                {
                    DataEnum.PrjEnBit bits = GetGlobalSettings().ProjectBits;
                    int filter = 1 << (GetGlobalSettings().ProjectLoaded - 2);
                    if ((bits & (DataEnum.PrjEnBit)filter) != 0)
                    {
                        LoadProject(GetGlobalSettings().ProjectLoaded);
                    }
                    else
                    {
                        LoadProject(1);
                    }
                }
                else
                {
                    LoadProject(1);
                }
                // Updates the window title event and adds the file to the recent list when it is
                // not there yet.
                UpdateRecents();
            }
            else
            {
                // Unreadable settings log a format error and reset to a blank workspace, yet the
                // method still returns true.
                Logger.AddError((string)Keys.FileMonitor.Load.FileFormatError, new[] { "Load" });
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S44_LoadConfigurationSettings, -1, "", StatusEnum.Error, 0.1));
                InitWorkSpace();
            }
            StopTimerPerformance();
            return true;
        }

        /// <summary>
        /// Loads the project
        /// </summary>
        /// <param name="pNum">The project number</param>
        private void LoadProject(int pNum)
        {
            // The project number is set before the repositories load, so all three read the chosen
            // sub-project. SetProjectLoaded rebinds the per-project settings fields to the same
            // number.
            DataAccessLayer.Instance.ProjectNumber = pNum;
            SetProjectLoaded(pNum);
            Project.LoadRepositoryFromDb();
            GatewayModbus.LoadRepositoryFromDb();
            GatewayBacnet.LoadRepositoryFromDb();
            // The stopwatch is stopped and then restarted for each of the following steps. The
            // drivers step publishes Running and Success back to back, so its lap is near zero.
            StopTimerPerformance();

            UpdateTimerPerformance(true, "Start");
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S45_LoadDrivers, -1, "", StatusEnum.Running, -1d));
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S45_LoadDrivers, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));

            UpdateTimerPerformance(true, "Start");
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S49_PrepareData, -1, "", StatusEnum.Running, -1d));
            // The connection is closed once the repositories have been read into memory.
            DataAccessLayer.Instance.CloseConnection();
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S49_PrepareData, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));

            // Runs after the project is in memory: it logs warnings for modules with newer driver
            // versions, then lets the controller manager refresh its selected profile.
            CheckModuleDriverUpdates();
            CtrlManager.UpdateSelectedProfile();
        }

        /// <summary>
        /// Gets the file for the project read from the controller
        /// </summary>
        /// <returns>The file info or null</returns>
        public FileInfo GetFileForUpload()
        {
            FileInfo ret = null;
            // A null answer and a No answer both return null. Only Yes goes on to the save dialog.
            bool? answer = DialogHelper.ShowDialogInfo(Keys.Compile.Questions.ReadProjectFromCntrl.Localize(), DialogChoices.YesNo);
            if (!answer.HasValue) return null;
            if (!answer.Value) return ret;

            ret = DialogHelper.GetSaveFileDialog(ToolVersion.GetFileExtensionFilter(), ToolVersion.GetFileDialogFilter(), string.Empty);
            // IsValidName(null) is false, so cancelling the save dialog here also shows the error
            // dialog before null is returned.
            if (!IsValidName(ret?.Name))
            {
                DialogHelper.ShowDialogError(Keys.Showdlg.ErrSavingFile.Localize(), DialogChoices.Yes);
                return null;
            }
            return ret;
        }

        /// <summary>
        /// Gets the remote dispatcher
        /// </summary>
        protected IRemoteDispatcherTlsClient RemoteDispatcher
        {
            // A dispatcher client is requested from the factory on every access; none is cached
            // here.
            get { return DispatcherClientFactory.GetTlsRemoteDispatcherClient(); }
        }

        /// <summary>
        /// Determines whether the file name is valid
        /// </summary>
        /// <param name="str">The file name</param>
        /// <returns>True if valid</returns>
        public bool IsValidName(string str)
        {
            // Only the file name is checked, not the folder. Allowed characters are ASCII letters,
            // the code point range À to ÿ, digits, whitespace, and the listed punctuation.
            // Slashes, backslashes, colons, quotes, asterisks, question marks, angle brackets and
            // pipes fail the match. For example, "Site A (v2).abc" matches and "a:b.abc" does not.
            string pattern = @"^[a-zA-ZÀ-ÿ0-9\s_.()\[\]{}^+=!@#$%&~,;-]+$";
            // Null or empty names are rejected before the regex runs.
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, pattern);
        }

        /// <summary>
        /// Gets the file to save
        /// </summary>
        /// <param name="saveAs">The saveAs</param>
        /// <returns>The file info or null</returns>
        public FileInfo GetFileForSave(bool saveAs)
        {
            // Without saveAs, the current file is reused when its path is set and still exists on
            // disk. Otherwise the save dialog is shown.
            if (!saveAs && !string.IsNullOrEmpty(GetGlobalSettings().PathUser) && File.Exists(GetGlobalSettings().PathUser))
            {
                return new FileInfo(GetGlobalSettings().PathUser);
            }
            FileInfo ret = DialogHelper.GetSaveFileDialog(ToolVersion.GetFileExtensionFilter(), ToolVersion.GetFileDialogFilter(), string.Empty);
            // Unlike GetFileForUpload, a cancelled dialog returns null here without showing the
            // error.
            if (ret == null) return null;
            if (!IsValidName(ret?.Name))
            {
                DialogHelper.ShowDialogError(Keys.Showdlg.ErrSavingFile.Localize(), DialogChoices.Yes);
                return null;
            }
            return ret;
        }

        /// <summary>
        /// Saves the project
        /// </summary>
        /// <returns>True when saved</returns>
        public bool Save()
        {
            // The existing file keeps its Guid (generateNewGuid is false). When the stored path is
            // empty or the file was deleted, SaveAs opens the dialog and a new Guid is assigned.
            if (!string.IsNullOrEmpty(GetGlobalSettings().PathUser) && File.Exists(GetGlobalSettings().PathUser))
            {
                FileInfo file = new FileInfo(GetGlobalSettings().PathUser);
                return SaveSteps(file, false);
            }
            return SaveAs("");
        }

        /// <summary>
        /// Saves the project as a new file
        /// </summary>
        /// <param name="fileNameToSave">The file name to save</param>
        /// <returns>True when saved</returns>
        public bool SaveAs(string fileNameToSave = "")
        {
            FileInfo file = null;
            // Only the dialog path validates the name. A file name passed in is used as given.
            if (fileNameToSave == "")
            {
                file = DialogHelper.GetSaveFileDialog(ToolVersion.GetFileExtensionFilter(), ToolVersion.GetFileDialogFilter(), string.Empty);
                if (!IsValidName(file?.Name))
                {
                    DialogHelper.ShowDialogError(Keys.Showdlg.ErrSavingFile.Localize(), DialogChoices.Yes);
                    return false;
                }
            }
            else
            {
                file = new FileInfo(fileNameToSave);
            }
            // Every Save As clears and regenerates the project Guid in SaveSteps.
            return file != null && SaveSteps(file, true);
        }

        /// <summary>
        /// Runs the save steps
        /// </summary>
        /// <param name="destinationfile">The destination file</param>
        /// <param name="generateNewGuid">The generateNewGuid</param>
        /// <returns>True when saved</returns>
        public bool SaveSteps(FileInfo destinationfile, bool generateNewGuid = false)
        {
            // Steps run in a fixed order: backup, database writes, sub-files, drivers, file
            // reference, settings, zip, second backup. Each Success event carries the seconds
            // since the previous UpdateTimerPerformance call.
            if (destinationfile == null) return false;
            if (_timerPerformance == null) _timerPerformance = new Stopwatch();
            UpdateTimerPerformance(true, "");

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S21_BackupFirst, -1, "", StatusEnum.Running, -1d));
            // The working folder is backed up before anything in it is changed by this save.
            WorkSpaceFileHelper.BackUpWork("Pre_Compile");
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S21_BackupFirst, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S26_SaveProperties, -1, "", StatusEnum.Running, -1d));
            Project.SaveDataAccessToDb();
            // The debug command-line mode selects the option save without chunking; otherwise the
            // chunked save is used.
            if (Instance.CmdDebugMode)
            {
                DataAccessLayer.Instance.RepoOptions.SaveOptionsNoChunk();
            }
            else
            {
                DataAccessLayer.Instance.RepoOptions.SaveOptions();
            }
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S26_SaveProperties, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S24_SaveProjectFiles, -1, "", StatusEnum.Running, -1d));
            GatewayModbus.SaveDataAccessToDb();
            GatewayBacnet.SaveDataAccessToDb();
            // The in-memory project is serialized, and its sub-files are written under the number
            // of the loaded sub-project only.
            Global global = Global.Serialize(Project);
            WorkSpaceFileHelper.SubProjecSaveAllFiles(GetProjectLoaded(), global.SubFilesContent);
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S24_SaveProjectFiles, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));

            // Passing a lap value here restarts the stopwatch, so the Success event of this step
            // times only the driver work.
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S25_SaveDrivers, -1, "", StatusEnum.Running, UpdateTimerPerformance(false, "")));
            // The used-driver list is recomputed before export, so only drivers the project
            // currently uses are packed into the archive.
            Drivers.RefreshUsedDriver();
            foreach (DriverInfo driver in Drivers.UsedDrivers().Select(d => d.Value))
            {
                string content = Drivers.GetDriverContent(driver);
                global.CustomUsedDriverDct.Add(driver.DriverKeyHash, new StringBuilder(content));
            }
            WorkSpaceFileHelper.DriverDctSaveImported(global.CustomUsedDriverDct);
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S25_SaveDrivers, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S22_SaveFileReference, -1, "", StatusEnum.Running, -1d));
            // Save As clears the Guid so a new one is generated below. A plain save keeps an
            // existing Guid and only creates one when none is stored.
            if (generateNewGuid)
            {
                GetGlobalSettings().Guid = string.Empty;
            }
            if (string.IsNullOrEmpty(GetGlobalSettings().Guid))
            {
                GetGlobalSettings().Guid = Guid.NewGuid().ToString();
            }
            // Reference data is updated in memory before SaveSettingsToDb, so the highest id, path
            // and name stored in the archive match the destination file.
            GetGlobalSettings().MaxId = UniqueHelper.GetMaxUid();
            GetGlobalSettings().PathUser = destinationfile.FullName;
            GetGlobalSettings().GlobalName = destinationfile.Name;
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S22_SaveFileReference, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S23_SaveConfigurationSettings, -1, "", StatusEnum.Running, -1d));
            // Both events are published before SaveSettingsToDb runs, so the settings write is
            // counted in the zip step's lap.
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S23_SaveConfigurationSettings, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));
            SaveSettingsToDb();
            // The connection is closed before the working folder is zipped.
            DataAccessLayer.Instance.CloseConnection();

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S27_ZipFiles, -1, "", StatusEnum.Running, -1d));
            WorkSpaceFileHelper.CreateMapFile();
            // On a zip failure the method returns false, skipping the second backup and the
            // recent-file update. The settings in memory already point at the new destination.
            if (!WorkSpaceFileHelper.ZipWorkspace(destinationfile.FullName, true))
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S27_ZipFiles, -1, "", StatusEnum.Error, UpdateTimerPerformance(false, "")));
                return false;
            }
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S27_ZipFiles, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S28_BackupSecond, -1, "", StatusEnum.Running, -1d));
            WorkSpaceFileHelper.BackUpWork("Post_Compile");
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S28_BackupSecond, -1, "", StatusEnum.Success, UpdateTimerPerformance(false, "")));

            // Recents are updated in tool settings memory only; SaveToolSettingsToDb has to be
            // called to persist them.
            UpdateRecents();
            return true;
        }

        /// <summary>
        /// Resets all managers and removes old log files
        /// </summary>
        internal void ResetAllManagers()
        {
            // Resets both gateways and the options, then removes stale files from the "log" folder
            // relative to the current directory.
            GatewayModbus.Reset();
            GatewayBacnet.Reset();
            OptionManager.Instance.Reset();
            try
            {
                if (!Directory.Exists("log")) return;

                foreach (string fileName in Directory.GetFiles("log"))
                {
                    FileInfo file = new FileInfo(fileName);
                    // A file is deleted when its last access is more than two days before now. For
                    // example, a file last accessed 49 hours ago is removed, one accessed 47 hours
                    // ago stays.
                    if (file.LastAccessTime < DateTime.Now.AddDays(-2d))
                    {
                        file.Delete();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the ip settings file
        /// </summary>
        /// <param name="destinationfile">The destination file</param>
        /// <param name="dicFileToSave">The files to save</param>
        /// <returns>True when saved</returns>
        public bool SaveIpSettingsFile(FileInfo destinationfile, Dictionary<string, StringBuilder> dicFileToSave)
        {
            // Delegates directly to the file helper; no workspace state is changed.
            return WorkSpaceFileHelper.SaveIpSettingsFile(destinationfile, dicFileToSave);
        }

        /// <summary>
        /// Stops the timer performance
        /// </summary>
        private void StopTimerPerformance()
        {
            // Stops the stopwatch without reading it. The next UpdateTimerPerformance(true)
            // restarts it from zero.
            _timerPerformance.Stop();
        }

        /// <summary>
        /// Updates the timer performance
        /// </summary>
        /// <param name="start">The start</param>
        /// <param name="msg">The msg</param>
        /// <returns>The elapsed seconds</returns>
        public double UpdateTimerPerformance(bool start = false, string msg = "")
        {
            // Works as a lap timer. With start, it restarts and returns 0. Without start, it
            // returns the seconds since the last restart and restarts again. For example, 1530
            // elapsed ms returns 1.53 and the next lap starts at zero.
            if (start)
            {
                _timerPerformance.Restart();
                return 0d;
            }
            _timerPerformance.Stop();
            long elapsed = _timerPerformance.ElapsedMilliseconds;
            _timerPerformance.Restart();
            return elapsed / 1000d;
        }

        /// <summary>
        /// Logs the modules whose driver may be updated
        /// </summary>
        public void CheckModuleDriverUpdates()
        {
            // Modules without a meter are skipped. For the others, the driver date stored in the
            // meter is compared with the newest available version of the same driver id.
            foreach (IModule module in Project.GetAllModules())
            {
                if (module != null && module.Meter != null)
                {
                    DeviceInfo meter = module.Meter;
                    DriverItem lastDriver = Drivers.LastAvailableVersion(meter.DriverInfo.DriverItem.IdDriver);
                    // Driver dates are compared as Unix seconds. When an update is found, only a
                    // warning tagged with the module's UId is logged; the module is not changed.
                    if (lastDriver.DriverDate > meter.DriverInfo.DriverItem.DriverDate)
                    {
                        // The Unix seconds are converted to a DateTime for the message through
                        // DateTimeOffset, whose DateTime property gives the UTC clock time.
                        DateTime driverDate = DateTimeOffset.FromUnixTimeSeconds(lastDriver.DriverDate).DateTime;
                        string dateText = driverDate.ToString();
                        string msg = $"{module.Name} may be updated to {lastDriver.Name} {lastDriver.Version} " + $"[{dateText}] (current {module.Meter.DriverInfo.DriverItem.Version}) ";
                        Logger.AddWarn(msg, new[] { "DriverManager" }, module.UId);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the path of all model elements
        /// </summary>
        public void UpdateModelPath()
        {
            // The collections are merged into a set, so an element present in several of them is
            // processed once.
            HashSet<IElement> allData = new HashSet<IElement>();
            allData.UnionWith(Project.AllSignals);
            allData.UnionWith(Project.AllLocations);
            allData.UnionWith(Project.AllFunctions);
            allData.UnionWith(Project.AllModules);
            allData.UnionWith(Project.AllGroups);
            allData.UnionWith(Project.AllSubmasters);
            UpdateAllPath(allData);
        }

        /// <summary>
        /// Updates the path starting from the root elements
        /// </summary>
        /// <param name="allData">The elements</param>
        private void UpdateAllPath(HashSet<IElement> allData)
        {
            // A root is an element whose ParentLoc has its own UId. Its Path is cleared, and its
            // children receive its family index and name as their path. Elements whose ParentLoc
            // is null are neither roots nor children, so their Path is left unchanged.
            foreach (IElement root in allData.Where(o => o.UId == o.ParentLoc?.UId).ToList())
            {
                root.Path = "";
                string path = root.FamilyIndex.ToString() + " " + root.Name;
                UpdatePathChild(allData, path, root);
            }
        }

        /// <summary>
        /// Updates the path of the children
        /// </summary>
        /// <param name="allData">The elements</param>
        /// <param name="path">The parent path</param>
        /// <param name="rowPar">The parent element</param>
        private void UpdatePathChild(HashSet<IElement> allData, string path, IElement rowPar)
        {
            // Each child gets the parent's accumulated path, and its own index and name are
            // appended for its descendants. For example, root (0, "Site") gives a child path of "0
            // Site", and that child (3, "Floor") gives a grandchild path of "0 Site 3 Floor".
            // Excluding the parent's own UId keeps a self-parented root from recursing into
            // itself.
            foreach (IElement child in allData.Where(o => o.ParentLoc?.UId == rowPar.UId && o.UId != rowPar.UId))
            {
                child.Path = path;
                UpdatePathChild(allData, path + " " + child.FamilyIndex.ToString() + " " + child.Name, child);
            }
        }

        /// <summary>
        /// Inserts a warning in the main log
        /// </summary>
        /// <param name="sMessage">The message</param>
        /// <param name="tags">The tags</param>
        public static void InsertMainLogWarning(string sMessage, string[] tags)
        {
            // Static entry for code without the instance. It silently does nothing when the logger
            // is not set.
            if (Logger != null)
            {
                Logger.AddWarn(sMessage, tags);
            }
        }

        #endregion
    
        #region Dialect
        /// <summary>
        /// Gets the tool version helper
        /// </summary>
       
        public static ToolVersionHelper ToolVersion
        {
            // Resolved from the helper's singleton on each access.
            get { return ToolVersionHelper.Instance; }
        }

        /// <summary>
        /// Gets the unique id helper
        /// </summary>
        static IdHelper UniqueHelper
        {
            // Id helper singleton, read by SaveSteps to store the highest id in use.
            get { return IdHelper.GetInstance(); }
        }

        /// <summary>
        /// Obtient le dialog Helper
        /// </summary>
        public static IDialog DialogHelper { get; set; }

        /// <summary>
        /// Instance view of the static DialogHelper. That helper has to be assigned from outside
        /// before the dialog-based load and save methods run; only SaveBeforeLoad checks it for
        /// null.
        /// </summary>
        public IDialog Dialog
        {
            get { return DialogHelper; }
        }

        #endregion
           
        #region Properties

        /// <summary>
        /// Accède à l'instance de Project
        /// </summary>
        static FENTATIA.Model.Project.Project Project
        {
            // The project singleton is fetched on each access, so every method here works on the
            // same shared project.
            get { return FENTATIA.Model.Project.Project.GetInstance(); }
        }

        /// <summary>
        /// Accède à l'instance de  CtrlManager
        /// </summary>
        public ICtrlManager CtrlManager
        {
            // Controller manager singleton used to disconnect before a sub-project change and to
            // refresh the profile after a load.
            get { return Model.CtrlManager.CtrlManager.Instance; }
        }

        /// <summary>
        /// Accède au service d'événements
        /// </summary>
        private static IEventService EventSrv
        {
            // Event service that carries FileMonitorEvent, DiscoveryCntrlEvent and
            // RibbonTitleEvent messages to subscribers.
            get { return FactoryEventService.GetEventService(); }
        }

        /// <summary>
        /// Accède aux drivers via son repository
        /// </summary>
        static IModbusDrivers Drivers
        {
            // Shared driver repository, used for importing, exporting and checking driver
            // versions.
            get { return ModbusDrivers.ModbusDrivers.Instance; }
        }

        /// <summary>
        /// Gets the GatewayModbus
        /// </summary>
        static IGatewayModbus GatewayModbus
        {
            // Modbus gateway singleton, reset on every project change and saved with each
            // SaveSteps.
            get { return FENTATIA.Model.GatewayModbus.GatewayModbus.Instance; }
        }

        /// <summary>
        /// Gets the GatewayBacnet
        /// </summary>
        static IGatewayBacnet GatewayBacnet
        {
            // BACnet gateway singleton, handled the same way as the Modbus gateway.
            get { return FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance; }
        }

        #endregion
          
        #region Discovered Cntrl

        /// <summary>
        /// Cleras the dicovered cntrl
        /// </summary>
        public void CleraDicoveredCntrl()
        {
            // Empties the shared list in place, so callers holding a reference to it also see it
            // empty.
            GetDicoveredCntrlList().Clear();
        }

        /// <summary>
        /// Gets the dicovered cntrl
        /// </summary>
        /// <returns>The ret</returns>
        public IList<InfoDevice> GetDicoveredCntrlList()
        {
            // The same list instance is returned on every call, so callers see the entries that
            // later discoveries add.
            if (_DicoveredCntrl == null) _DicoveredCntrl = new List<InfoDevice>();
            return _DicoveredCntrl;
        }

        /// <summary>
        /// Discoveries the cntrl
        /// </summary>
        /// <param name="nw">The nw</param>
        /// <param name="ip">The ip</param>
        /// <returns>The int</returns>
        public int DiscoveryCntrl(System.Net.NetworkInformation.NetworkInterface nw, System.Net.IPAddress ip)
        {
            // Returns -1 when the interface or address is null, or when the address is not one of
            // the interface's unicast addresses. It returns -2 after any failure inside the
            // discovery, and otherwise the number of devices newly added to the list.
            int ret = -1;
            if (nw == null || ip == null) return ret;

            var address = nw.GetIPProperties().UnicastAddresses.SingleOrDefault(p => Equals(p.Address, ip));
            if (address == null) return ret;

            // The stack is created once and set up on the chosen address and mask before each
            // discovery.
            if (_bacStack == null) _bacStack = new BACnetStack();
            try
            {
                ret = 0;
                _bacStack.Setup(address.Address, address.IPv4Mask);
                _bacStack.GetDevices(1000);

                // The first event reports the devices found so far and the current list size,
                // before any device is read.
                EventSrv.Publish(new DiscoveryCntrlEvent(BACnetData.Devices.Count, GetDicoveredCntrlList().Count));
                for (int index = 0; index < BACnetData.Devices.Count; index++)
                {
                    FENTATIA.Model.Common.Bacnet.Device d = BACnetData.Devices[index];
                    // Each device gets three separate ReadProperty requests on its device object.
                    // A failed read gives an empty string.
                    var objName = GetObjectName(index, d.Instance);
                    var modelName = GetModelName(index, d.Instance);
                    var firmName = GetFirmware(index, d.Instance);

                    // setup temporary info device
                    bool isLegacy = true;
                    bool isValid = false;
                    ModelNames modelEnum = ModelNames.NONE;
                    if (modelName.Contains(ModelNames.VMUCEM.ToString()))
                    {
                        modelEnum = ModelNames.VMUCEM;
                        isLegacy = false;
                        isValid = true;
                    }
                    if (modelName.Contains(ModelNames.SH2WEB24.ToString()))
                    {
                        modelEnum = ModelNames.SH2WEB24;
                        isLegacy = false;
                        isValid = true;
                    }
                    if (modelName.Contains(ModelNames.SB2WEB24.ToString()))
                    {
                        modelEnum = ModelNames.SB2WEB24;
                        isLegacy = false;
                        isValid = true;
                    }
                    if (modelName.Contains(ModelNames.SBP2CPY24.ToString()))
                    {
                        modelEnum = ModelNames.SBP2CPY24;
                        isLegacy = false;
                        isValid = true;
                    }
                    if (modelName.Contains(ModelNames.SBP2CPY24.ToString()))
                    {
                        modelEnum = ModelNames.SBP2CPY24;
                        isLegacy = false;
                        isValid = true;
                    }
                    if (modelName.Contains(ModelNames.SBP2WEB24.ToString()))
                    {
                        modelEnum = ModelNames.SBP2WEB24;
                        isLegacy = false;
                        isValid = true;
                    }
                    if (modelName.Contains(ModelNames.SA2WEB24.ToString()))
                    {
                        modelEnum = ModelNames.SA2WEB24;
                        isLegacy = false;
                        isValid = true;
                    }
                    if (modelName.Contains(ModelNames.UWP30RSEXXX.ToString()))
                    {
                        // For this model family the firmware decides the variant: firmware
                        // starting with "UWP30_9" gives the RSP model, and anything else gives
                        // RSE.
                        modelEnum = firmName.StartsWith("UWP30_9") ?
                            ModelNames.UWP30RSPXXX : ModelNames.UWP30RSEXXX;
                        isLegacy = false;
                        isValid = true;
                    }
                    if (modelName.Contains(ModelNames.UWP40.ToString()))
                    {
                        // Firmware starting with the UWP40SE enum name gives the SE variant; any
                        // other UWP40 model name gives the plain UWP40 entry.
                        modelEnum = firmName.StartsWith(ModelNames.UWP40SE.ToString()) ?
                            ModelNames.UWP40SEXXX : ModelNames.UWP40XXX;
                        isLegacy = false;
                        isValid = true;
                    }
                    if (modelName.Contains(ModelNames.SA2WEB24.ToString()))
                    {
                        modelEnum = ModelNames.SA2WEB24;
                        isLegacy = false;
                        isValid = true;
                    }


                    InfoDevice newInfo = new InfoDevice {IpAddress = d.ServerEP.Address  , ModelName = modelEnum , Firmware = firmName, IsLegacy = isLegacy,IsValid=isValid };
                    // The object name holds ';'-separated fields: name, MAC address, and DHCP
                    // flag. Missing trailing fields leave those properties at their defaults.
                    string[] separators = objName.Split(';');              

                    if (separators.Length >= 1)
                    {
                        newInfo.Name = separators[0];
                        // Names of recognized models are decoded from Base64 before storing; names
                        // of unrecognized devices are kept as read.
                        switch (newInfo.ModelName)
                        {
                            case ModelNames.SA2WEB24:
                            case ModelNames.UWP40XXX:
                            case ModelNames.UWP30RSPXXX:
                            case ModelNames.UWP30RSEXXX:
                            case ModelNames.UWP40SEXXX:
                            case ModelNames.SH2WEB24:
                            case ModelNames.SB2WEB24:
                            case ModelNames.SBP2WEB24:
                            case ModelNames.SBP2CPY24:
                            case ModelNames.VMUCEM:
                                newInfo.Name = separators[0].ConvertFromBase64String();
                                break;
                            case ModelNames.NONE:
                            default:
                                newInfo.Name = separators[0];
                                break;
                        }
                    }
                    if (separators.Length >= 2)
                    {
                        newInfo.MacAddress = separators[1];
                    }
                    if (separators.Length >= 3)
                    {
                        // Any value other than "0" counts as DHCP. For example, "x;mac;0" gives
                        // false and "x;mac;1" gives true.
                        newInfo.IsDhcp = separators[2] != "0";
                    }

                    string logmsg = $"Cntrl Discovered  {objName}              {modelName}            {firmName} ";
                    Logger.AddInfo(logmsg, new[] { "WorkSpace" });

                    // Devices are deduplicated by IP address, and only newly added ones raise the
                    // return count. A progress event is still published for every device.
                    if (!GetDicoveredCntrlList().Any(c => Equals(c.IpAddress, newInfo.IpAddress)))
                    {
                        GetDicoveredCntrlList().Add(newInfo);
                        ret++;
                    }
                    EventSrv.Publish(new DiscoveryCntrlEvent(BACnetData.Devices.Count, GetDicoveredCntrlList().Count));
                }
            }
            catch
            {
                // Any exception during setup, reading or parsing turns the result into -2. Devices
                // added before the exception stay in the list.
                ret = -2;
            }
            finally
            {
                // Ports are closed whether the discovery succeeded or failed.
                _bacStack.ClosePorts();
            }
            return ret;
        }

        /// <summary>
        /// Gets the objinst
        /// </summary>
        /// <param name="deviceIndex">Index of the device</param>
        /// <param name="objinst">The objinst</param>
        /// <returns>The string</returns>
        string GetObjectName(int deviceIndex, UInt32 objinst)
        {
            // Reads the object name property of the device's own device object.
            return GetPropFromObject(deviceIndex, objinst, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE, BACnetEnums.BACNET_PROPERTY_ID.PROP_OBJECT_NAME);
        }

        /// <summary>
        /// Gets the model name
        /// </summary>
        /// <param name="deviceIndex">Index of the device</param>
        /// <param name="objinst">The objinst</param>
        /// <returns>The string</returns>
        string GetModelName(int deviceIndex, UInt32 objinst)
        {
            // Reads the model name property, which DiscoveryCntrl uses to classify the device.
            return GetPropFromObject(deviceIndex, objinst, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE, BACnetEnums.BACNET_PROPERTY_ID.PROP_MODEL_NAME);
        }

        /// <summary>
        /// Gets the firmware
        /// </summary>
        /// <param name="deviceIndex">Index of the device</param>
        /// <param name="objinst">The objinst</param>
        /// <returns>The string</returns>
        string GetFirmware(int deviceIndex, UInt32 objinst)
        {
            // Reads the firmware revision property, which selects the UWP30 and UWP40 variants.
            return GetPropFromObject(deviceIndex, objinst, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_DEVICE, BACnetEnums.BACNET_PROPERTY_ID.PROP_FIRMWARE_REVISION);
        }

        /// <summary>
        /// Gets the propFromObject
        /// </summary>
        /// <param name="deviceIndex">Index of the device</param>
        /// <param name="objinst">The objinst</param>
        /// <param name="objtype">The objtype</param>
        /// <param name="propid">The propid</param>
        /// <returns>The ret</returns>
        string GetPropFromObject(int deviceIndex, UInt32 objinst, BACnetEnums.BACNET_OBJECT_TYPE objtype, BACnetEnums.BACNET_PROPERTY_ID propid)
        {

            // Returns the property value only when the read succeeds and the value is tagged as a
            // character string. Any other type, or a failed read, gives an empty string.
            Property prop = new Property();
            if (!_bacStack.SendReadProperty(deviceIndex, objinst, -1, objtype, propid, prop)) return "";
            if (prop.Tag == BACnetEnums.BACNET_APPLICATION_TAG.BACNET_APPLICATION_TAG_CHARACTER_STRING)
            {
                return prop.ValueString;
            }
            return "";
        }

        #endregion

        #region Work Json file
        // file names encoded to base64
        public string GetWorkSpaceMapJson()
        {
            // Builds a JSON summary of the loaded archive. File name and full path are stored as
            // Base64 of their ASCII bytes, so non-ASCII characters are replaced by '?' before
            // encoding.
            ProjectsJson pj = new ProjectsJson();
            DataInfo info = GetSettingsData(1, DataEnum.DataType.Info) as DataInfo;
            DataCntrl cntrl = GetSettingsData(1, DataEnum.DataType.Cntrl) as DataCntrl;

            var fileNameByeByte = System.Text.Encoding.ASCII.GetBytes(GetGlobalSettings().GlobalName);
            var fileNameBase64 = Convert.ToBase64String(fileNameByeByte);
            pj.FileName = fileNameBase64;
            
            var fileFullNameByeByte = System.Text.Encoding.ASCII.GetBytes(GetGlobalSettings().PathUser);
            var fileFullNameBase64 = Convert.ToBase64String(fileFullNameByeByte);
            pj.FullFileName = fileFullNameBase64;

            pj.Guid = GetGlobalSettings().Guid;
            pj.PrjLoaded = GetProjectLoaded();
            // Sub-project 1 is added only when both its info and controller settings exist. It
            // does not depend on ProjectBits.
            if (cntrl != null && info != null)
                pj.Projects.Add(1, new ProjectJson(cntrl.Profile.Mac, cntrl.Profile.Address,
                    info.CompileTime, info.CompileVersion, info.CreationVersion));
            Int32 enBit = (int)GetGlobalSettings().ProjectBits;
            if (enBit > 0)
            {
                // Bit i of ProjectBits maps to sub-project i+2. For example, ProjectBits 5 (binary
                // 101) adds sub-projects 2 and 4, each only when both of its settings entries
                // exist.
                for (int i = 0; i < 10; i++)
                {
                    int filter = 1 << (i);
                    if ((enBit & filter) != 0)
                    {
                        info = GetSettingsData(i + 2, DataEnum.DataType.Info) as DataInfo;
                        cntrl = GetSettingsData(i + 2, DataEnum.DataType.Cntrl) as DataCntrl;
                        if (cntrl != null && info != null)
                            pj.Projects.Add(i + 2, new ProjectJson(cntrl.Profile.Mac, cntrl.Profile.Address, info.CompileTime, info.CompileVersion, info.CreationVersion));
                    }
                }
            }
        
           StringBuilder sb = new StringBuilder();
            // Serialized with indentation through Newtonsoft.Json; the StringBuilder only wraps
            // that single string.
            Newtonsoft.Json.JsonSerializerSettings jsonSetings = new Newtonsoft.Json.JsonSerializerSettings()
            { Formatting = Newtonsoft.Json.Formatting.Indented };
            sb.Append(Newtonsoft.Json.JsonConvert.SerializeObject(pj, jsonSetings));
            return sb.ToString();
        }

        #endregion

        #region ToolSettings

        /// <summary>
        /// Loads the tool settings from db
        /// </summary>
        public void LoadToolSettingsFromDb()
        {
            // A new settings model replaces the old one on each call, and the Tool entry is taken
            // from it.
            _ToolSettingsAll = new ToolSettingsModel();
            _ToolDataAccess.LoadElementObjects(_ToolSettingsAll);
            // get application settings
            _ToolSettings = _ToolSettingsAll.Tool.Elements.FirstOrDefault(o => o.DataType == DataEnum.DataType.Tool) as DataTool;
            if (_ToolSettings == null)
            {
                // Falls back to an empty DataTool so the profile and recent methods always have an
                // object to work on.
                _ToolSettings = new DataTool();
            }         
        }

        /// <summary>
        /// Saves the tool settings to db
        /// </summary>
        public void SaveToolSettingsToDb()
        {
            // Writes the whole tool settings model, then closes the shared data-access connection.
            _ToolDataAccess.SaveElementObjects(_ToolSettingsAll);
            DataAccessLayer.Instance.CloseConnection();
        }

        /// <summary>
        /// Gets the tool settings
        /// </summary>
        /// <returns>The dataTool</returns>
        public DataTool GetToolSettings()
        {
            return _ToolSettings;
        }

        /// <summary>
        /// Sets the profile active index
        /// </summary>
        /// <param name="index">The index</param>
        /// <returns>The profileElement</returns>
        public ProfileElement SetProfileActive(int index)
        {
            // All profiles are deactivated first. When no profile has the requested number, the
            // method ensures the default profiles exist and returns the first profile, which may
            // or may not be active.
            _ToolSettings.Profiles.Profiles.ForEach(x => { x.IsActive = false; });
            var ret = _ToolSettings.Profiles.Profiles.FirstOrDefault(o => o.Number == index);
            if (ret != null)
            {
                ret.IsActive = true;
                return ret;
            }
            CheckDefaultProfile();
            return _ToolSettings.Profiles.Profiles.FirstOrDefault();
        }

        /// <summary>
        /// Gets the profile active
        /// </summary>
        /// <returns>The profileElement</returns>
        public ProfileElement GetProfileActive()
        {
            ProfileElement ret = null;
            // With no active profile, the default profiles are ensured (they are created active)
            // and the first profile in the list is returned.
            ret = _ToolSettings.Profiles.Profiles.FirstOrDefault(o => o.IsActive);
            if (ret != null)
            {
                return ret;
            }
            CheckDefaultProfile();
            return _ToolSettings.Profiles.Profiles.FirstOrDefault();
        }

        /// <summary>
        /// Creates the defaultline
        /// </summary>
        /// <param name="isActive">The isActive</param>
        /// <param name="name">The name</param>
        /// <param name="adress">The adress</param>
        /// <param name="isDefalt">The isDefalt</param>
        /// <param name="note">The note</param>
        /// <param name="sshPort">The sshPort</param>
        /// <param name="controlerPort">The controlerPort</param>
        /// <param name="controllerSecurePort">The controlerSecurePort</param>

        public void CreateDefaultline(bool isActive, string name, string adress, bool isDefalt, string note ,int sshPort=52326, int controlerPort=10002, int controllerSecurePort = 10000)
        {
            // Numbers continue from the highest existing one. For example, profiles numbered 0, 2
            // and 5 give 6. An empty list starts at 0. The scan starts from 0, so a list of only
            // negative numbers gives 1.
            ProfileElement line = new ProfileElement();
            line.IsActive = isActive;
            if (_ToolSettings.Profiles.Profiles.Count() == 0) { line.Number = 0; }
            else
            {
            int tmpNumber = 0;
                foreach ( var prof in _ToolSettings.Profiles.Profiles)
                {
                    if (prof.Number > tmpNumber)
                    {
                        tmpNumber = prof.Number;
                    }
                }
                line.Number = tmpNumber + 1;
            }      
            line.Name = name;
            line.Address = adress;
            line.SshPort = sshPort;
            line.ControllerPort = controlerPort;
            line.ControllerSecurePort = controllerSecurePort;
            line.IsDefault = isDefalt;
            line.Note = note;
            _ToolSettings.Profiles.Profiles.Add(line);
        }

        /// <summary>
        /// Checks the default profile
        /// </summary>
        public void CheckDefaultProfile()
        {
            // Default profiles are found by IsDefault and their localized name, so a name in
            // another language does not match and another default line is added. Each line is
            // created active, so several profiles can end up active.
            if (_ToolSettings.Profiles.Profiles.FirstOrDefault(o => o.IsDefault && o.Name == Keys.ProfileEditor.Default.Localize()) == null)
            {
                CreateDefaultline(true, Keys.ProfileEditor.Default.Localize(), "192.168.254.254", true, Keys.ProfileEditor.DefaultUsbNote.Localize(), 52326, 10002, 10000);
            }
            if (_ToolSettings.Profiles.Profiles.FirstOrDefault(o => o.IsDefault && o.Name == Keys.ProfileEditor.DefaultP2pEth.Localize()) == null)
            {
                CreateDefaultline(true, Keys.ProfileEditor.DefaultP2pEth.Localize(), "192.168.253.254", true, Keys.ProfileEditor.DefaultP2pEthNote.Localize(), 52326, 10002, 10000);
            }
        }

        /// <summary>
        /// Gets a value indicating whether ConnProfileActive
        /// </summary>
        public ProfileElement ConnProfileActive
        {
            get
            {
                // Returns the first active profile, or null when none is active.
                return _ToolSettings.Profiles.Profiles.FirstOrDefault(p => p.IsActive);
            }
        }

        /// <summary>
        /// Sets the default conn profile
        /// </summary>
        /// <param name="connProfile">The connProfile</param>
        public void SetDefaultConnProfile(ProfileElement connProfile)
        {
            // Profiles are matched by Number. SingleOrDefault throws when two profiles share that
            // number, and nothing changes when none has it.
            var reference = _ToolSettings.Profiles.Profiles.SingleOrDefault(p => p.Number == connProfile.Number);
            if (reference == null) return;

            _ToolSettings.Profiles.Profiles.ForEach(x => { x.IsActive = false; });
            reference.IsActive = true;
        }

        /// <summary>
        /// Copies the and activate new conn profile active
        /// </summary>
        /// <param name="ipAddress">The ipAddress</param>
        /// <param name="name">The name</param>
        public void CopyAndActivateNewConnProfileActive(string ipAddress = "", string name = "")
        {
            // Nothing is added when a profile already has the target address. With an empty
            // ipAddress this compares against an empty address.
            if (_ToolSettings.Profiles.Profiles.Any(c => c.Address == ipAddress))
            {
                return;
            }

            ProfileElement connProfile = new ProfileElement();
            // The address, when not given, and the ports are copied from the active profile, so
            // one has to be active.
            connProfile.Address = string.IsNullOrEmpty(ipAddress) ? ConnProfileActive.Address : ipAddress;
            connProfile.SshPort = ConnProfileActive.SshPort;
            connProfile.ControllerPort = ConnProfileActive.ControllerPort;
            connProfile.ControllerSecurePort = ConnProfileActive.ControllerSecurePort;

            // The new number is the highest existing number plus one, which needs at least one
            // profile in the list.
            connProfile.Number = _ToolSettings.Profiles.Profiles.Max(c => c.Number) + 1;
            connProfile.Name = string.IsNullOrEmpty(name) ? "Copy of " + ConnProfileActive.Name : name;
            if (_ToolSettings.Profiles.Profiles.Any(c => c.Number == connProfile.Number))
            {
                return;
            }
            _ToolSettings.Profiles.Profiles.Add(connProfile);
            // The copy is added and then made the only active profile through
            // SetDefaultConnProfile.
            SetDefaultConnProfile(connProfile);
        }
        #endregion

        #region RecentFiles
        /// <summary>
        /// Updates the recents file
        /// </summary>
        private void UpdateRecents()
        {
            // The title event is published on every call, even when the file is already in the
            // recent list.
            EventSrv.Publish(new RibbonTitleEvent(GetGlobalSettings().PathUser));
            // A recent entry counts as present only when both the file name and the full path
            // match.
            if (_ToolSettings.Recents.Recents.FirstOrDefault(
                    o => o.FileName == GetGlobalSettings().GlobalName &&
                    o.PathFileName == GetGlobalSettings().PathUser) != null) return;
            RecentElement re = new RecentElement();
            re.FileName = GetGlobalSettings().GlobalName;
            re.PathFileName = GetGlobalSettings().PathUser;
            re.Number = 0;
            if (_ToolSettings.Recents.Recents.Any())
            {
                // Recent numbers continue from the highest existing one; the first entry gets 0.
                // New entries are not pinned.
                re.Number = _ToolSettings.Recents.Recents.Max(o => o.Number) + 1;
            }
            re.IsPinned = false;
            _ToolSettings.Recents.Recents.Add(re);
        }
        #endregion

        #region Project Settings

        /// <summary>
        /// Loads the settings from db
        /// </summary>
        public bool LoadSettingsFromDb()
        {
            // get all settings
            _ProjectSettingsAll = new ProjectSettingsModel();
            // A new model replaces the old one before loading. When the load fails, the global,
            // IDE and app fields keep their earlier values and no sub-project is selected.
            var ret = _ProjectDataAccess.LoadElementObjects(_ProjectSettingsAll);
            if (ret)
            {
                // get technical settings
                SettingsElements global = _ProjectSettingsAll.Project.FirstOrDefault(o => o.Number == 1);
                if (global != null)
                {
                    _GlobalSettings = global.Elements.FirstOrDefault(o => o.DataType == DataEnum.DataType.Global) as DataGlobal;
                    _IdeSettings = global.Elements.FirstOrDefault(o => o.DataType == DataEnum.DataType.Ide) as DataIde;
                    _AppSettings = global.Elements.FirstOrDefault(o => o.DataType == DataEnum.DataType.App) as DataApp;
                }
                // The sub-project choice follows the same bit rule as LoadProjectFile: a stored
                // number from 2 to 10 is kept only when its bit is set, and 1 is used otherwise.
                if (IsMutiProjects() && GetGlobalSettings().ProjectLoaded >= 2 && GetGlobalSettings().ProjectLoaded <= 10)
                {
                    DataEnum.PrjEnBit bits = GetGlobalSettings().ProjectBits;
                    int filter = 1 << (GetGlobalSettings().ProjectLoaded - 2);
                    if ((bits & (DataEnum.PrjEnBit)filter) != 0)
                    {
                        SetProjectLoaded(GetGlobalSettings().ProjectLoaded);
                    }
                    else
                    {
                        SetProjectLoaded(1);
                    }
                }
                else
                {
                    SetProjectLoaded(1);
                }
            }
            return ret;
        }

        /// <summary>
        /// Saves the settings to db
        /// </summary>
        public void SaveSettingsToDb()
        {
            // Writes every settings entry of all sub-projects, not only the loaded one.
            _ProjectDataAccess.SaveElementObjects(_ProjectSettingsAll);
        }
        /// <summary>
        /// Gets the allsettings
        /// </summary>
        /// <returns>The projectSettingsModel</returns>
        public ProjectSettingsModel GetAllSettings()
        {
            // Returns the model from the last LoadSettingsFromDb call, or null before the first
            // one.
            return _ProjectSettingsAll;
        }
        /// <summary>
        /// Gets the globalsettings
        /// </summary>
        /// <returns>The dataGlobal</returns>
        public DataGlobal GetGlobalSettings()
        {
            return _GlobalSettings;
        }
        /// <summary>
        /// Gets the idesettings
        /// </summary>
        /// <returns>The dataIde</returns>
        public DataIde GetIdeSettings()
        {
            return _IdeSettings;
        }
        /// <summary>
        /// Gets the appsettings
        /// </summary>
        /// <returns>The dataApp</returns>
        public DataApp GetAppSettings()
        {
            return _AppSettings;
        }
        /// <summary>
        /// Gets the modbussettings
        /// </summary>
        /// <returns>The dataModbus</returns>
        public DataModbus GetModbusSettings()
        {
            return _ModbusSettings;
        }
        /// <summary>
        /// Gets the bacnetsettings
        /// </summary>
        /// <returns>The dataBacnet</returns>
        public DataBacnet GetBacnetSettings()
        {
            return _BacnetSettings;
        }
        /// <summary>
        /// Gets the modemsettings
        /// </summary>
        /// <returns>The dataModem</returns>
        public DataModem GetModemSettings()
        {
            return _ModemSettings;
        }
        /// <summary>
        /// Gets the mailsettings
        /// </summary>
        /// <returns>The dataMail</returns>
        public DataMail GetMailSettings()
        {
            return _MailSettings;
        }
        /// <summary>
        /// Gets the infosettings
        /// </summary>
        /// <returns>The dataInfo</returns>
        public DataInfo GetInfoSettings()
        {
            return _InfoSettings;
        }

        /// <summary>
        /// Gets the cntrl settings
        /// </summary>
        /// <returns>The dataCntrl</returns>
        public DataCntrl GetCntrlSettings()
        {
            return _CntrlSettings;
        }

        /// <summary>
        /// Gets the sentilo settings
        /// </summary>
        /// <returns>The dataSentilo</returns>
        public DataSentilo GetSentiloSettings()
        {
            return _SentiloSettings;
        }

        /// <summary>
        /// Gets the recovery settings
        /// </summary>
        /// <returns>The dataRecovery</returns>
        public DataRecovery GetRecoverySettings()
        {
            return _RecoverySettings;
        }

        /// <summary>
        /// Gets the projectprofile
        /// </summary>
        /// <param name="pNum">The pNum</param>
        /// <returns>The profileElement</returns>
        public ProfileElement GetProjectProfile(int pNum)
        {
            // When the controller settings are missing, a new empty profile is returned that is
            // not attached to any settings.
            var ret = GetSettingsData(pNum, DataEnum.DataType.Cntrl);
            if (ret is DataCntrl dataCntrl)
            {
                return dataCntrl.Profile;
            }
            return new ProfileElement();
        }

        /// <summary>
        /// Gets the settingsData
        /// </summary>
        /// <param name="pNum">The pNum</param>
        /// <param name="dt">The dt</param>
        /// <returns>The baseData</returns>
        public BaseData GetSettingsData(int pNum, DataEnum.DataType dt)
        {
            // Number 0 selects the tool-level settings, and any other number selects the project
            // entry with that number. Null is returned when the model is not loaded, the entry is
            // absent, or the type is missing.
            if (pNum == 0)
            {
                if (_ToolSettingsAll != null)
                {
                    var item = _ToolSettingsAll.Tool.Elements.FirstOrDefault(o => o.DataType == dt);
                    return item;
                }
            }
            else
            {
                if (_ProjectSettingsAll != null)
                {
                    SettingsElements setting = _ProjectSettingsAll.Project.FirstOrDefault(o => o.Number == pNum);
                    if (setting != null)
                    {
                        return setting.Elements.FirstOrDefault(o => o.DataType == dt);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the projectLoaded
        /// </summary>
        /// <param name="pNum">The pNum</param>
        public void SetProjectLoaded(int pNum)
        {
            // The number is written into the global settings first, then the per-project fields
            // are rebound from that entry. When no entry exists, the fields keep the previous
            // sub-project's values.
            GetGlobalSettings().ProjectLoaded = pNum;
            SettingsElements setting = _ProjectSettingsAll.Project.FirstOrDefault(o => o.Number == GetGlobalSettings().ProjectLoaded);
            if (setting != null)
            {
                _ModbusSettings = setting.Elements.FirstOrDefault(o => o.DataType == DataEnum.DataType.Modbus) as DataModbus;
                _BacnetSettings = setting.Elements.FirstOrDefault(o => o.DataType == DataEnum.DataType.Bacnet) as DataBacnet;
                _ModemSettings = setting.Elements.FirstOrDefault(o => o.DataType == DataEnum.DataType.Modem) as DataModem;
                _MailSettings = setting.Elements.FirstOrDefault(o => o.DataType == DataEnum.DataType.Mail) as DataMail;
                _InfoSettings = setting.Elements.FirstOrDefault(o => o.DataType == DataEnum.DataType.Info) as DataInfo;
                _SentiloSettings = setting.Elements.FirstOrDefault(o => o.DataType == DataEnum.DataType.Sentilo) as DataSentilo;
                _CntrlSettings = setting.Elements.FirstOrDefault(o => o.DataType == DataEnum.DataType.Cntrl) as DataCntrl;
                _RecoverySettings = setting.Elements.FirstOrDefault(o => o.DataType == DataEnum.DataType.Recovery) as DataRecovery;

            }
            // The installation's document and the older callers read the loaded sub-project's
            // settings as the active one of the settings model: one is kept per sub-project.
            var subProjects = ConfigurationSettingsModel.Instance.SubProjectSettings;
            // A settings model is created for the sub-project the first time it is loaded.
            if (!subProjects.Any(s => s.Identifier.Id == pNum))
            {
                var subProject = new SubProjectSettingsModel(pNum, FENTATIA.Constants.SUBPROJECTSETTINGSMODEL);
                subProject.Index.Value = pNum;
                subProjects.Add(subProject);
            }
            // Exactly the sub-project models whose Id equals pNum are marked active; all others
            // are marked inactive.
            foreach (var subProject in subProjects) subProject.IsActive.Value = subProject.Identifier.Id == pNum;
        }

        /// <summary>
        /// Get the projectLoaded
        /// </summary>
        /// <returns>The int</returns>
        public int GetProjectLoaded()
        {
            // Reads the number stored in the global settings, so it needs loaded project settings.
            return GetGlobalSettings().ProjectLoaded;
        }

        /// <summary>
        /// Determines whether this instance is muti projects
        /// </summary>
        /// <returns>True if the condition is satisfied</returns>
        public bool IsMutiProjects()
        {
            // True as soon as any of the ProjectBits bits is set.
            return GetGlobalSettings().ProjectBits != 0;
        }

        /// <summary>
        /// Copies the template settings to projects
        /// </summary>
        private void CopyTemplateSettingsToProjects()
        {
            // Runs for every sub-project entry 1 to 10, copying each settings type from the
            // tool-level template (number 0) into it.
            for (int i = 1; i <= 10; i++)
            {
                CopyHelper.CopyAppFromTo(GetSettingsData(0, DataEnum.DataType.App) as DataApp, GetSettingsData(i, DataEnum.DataType.App) as DataApp);
                CopyHelper.CopyBacnetFromTo(GetSettingsData(0, DataEnum.DataType.Bacnet) as DataBacnet, GetSettingsData(i, DataEnum.DataType.Bacnet) as DataBacnet);
                CopyHelper.CopyIdeFromTo(GetSettingsData(0, DataEnum.DataType.Ide) as DataIde, GetSettingsData(i, DataEnum.DataType.Ide) as DataIde);
                CopyHelper.CopyInfoFromTo(GetSettingsData(0, DataEnum.DataType.Info) as DataInfo, GetSettingsData(i, DataEnum.DataType.Info) as DataInfo);
                CopyHelper.CopyMailFromTo(GetSettingsData(0, DataEnum.DataType.Mail) as DataMail, GetSettingsData(i, DataEnum.DataType.Mail) as DataMail);
                CopyHelper.CopyModbusFromTo(GetSettingsData(0, DataEnum.DataType.Modbus) as DataModbus, GetSettingsData(i, DataEnum.DataType.Modbus) as DataModbus);
                CopyHelper.CopyModemFromTo(GetSettingsData(0, DataEnum.DataType.Modem) as DataModem, GetSettingsData(i, DataEnum.DataType.Modem) as DataModem);
                CopyHelper.CopyRecoveryFromTo(GetSettingsData(0, DataEnum.DataType.Recovery) as DataRecovery, GetSettingsData(i, DataEnum.DataType.Recovery) as DataRecovery);
                CopyHelper.CopySentiloFromTo(GetSettingsData(0, DataEnum.DataType.Sentilo) as DataSentilo, GetSettingsData(i, DataEnum.DataType.Sentilo) as DataSentilo);
            }
        }
        #endregion
    }


}
