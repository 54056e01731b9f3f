/*
 * Builds ready-to-run task controllers for the application's task types, each pairing a model task
 * with a controller and a view. Most methods follow one pattern: create the model, the matching
 * controller and a view given OwnerWindow as its owner, join them with Setup and return the
 * controller. Two discovery methods also register a second view. The database reset and delete
 * methods return only an initialized model. Each view receives whatever OwnerWindow holds at the
 * moment it is built.
 */
using System;
using System.Windows;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.ConfigurationLoad;
using FENTATIA.Model.Tasks.ConfigurationSwitch;
using FENTATIA.Model.Tasks.DatabaseDelete;
using FENTATIA.Model.Tasks.DatabaseReset;
using FENTATIA.Model.Tasks.DatabaseUpload;
using FENTATIA.Model.Tasks.FirmwareUpdate;
using FENTATIA.Model.Tasks.ImportSccFile;
using FENTATIA.Model.Tasks.ModulesDiscovery;
using FENTATIA.Model.Tasks.PasteSpecial;
using FENTATIA.Model.Tasks.WirelessOrphansDiscovery;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Tasks.ConfigurationLoad;
using FENTATIA.UI.Tasks.ConfigurationSwitch;
using FENTATIA.UI.Tasks.DatabaseUpload;
using FENTATIA.UI.Tasks.EdeFiles;
using FENTATIA.UI.Tasks.FirmwareUpdate;
using FENTATIA.UI.Tasks.ImportSccConfiguration;
using FENTATIA.UI.Tasks.ModulesDiscovery;
using FENTATIA.UI.Tasks.PasteSpecial;
using FENTATIA.UI.Tasks.WirelessOrphansDiscovery;
using FENTATIA.UI.Windows.HtmlDialog;

namespace FENTATIA.UI.Tasks
{
    public static partial class TasksFactory
    {
        /// <summary>
        /// Passed as owner to views built here and read at each call, so changing it affects only
        /// views built afterwards.
        /// </summary>
        public static Window OwnerWindow { get; set; }

	    /// <summary>
	    /// Evaluates Installation.GetInstance() on each access; the firmware update check reads it
	    /// more than once.
	    /// </summary>
	    public static Installation CurrInstallation => Installation.GetInstance();

        /// <summary>
        /// Pairs the ConfigurationUpload model with the ConfigurationUpload controller and view.
        /// </summary>
        public static BaseTaskController GetTaskConfigurationUpload()
        {
            var taskModel = new Model.Tasks.ConfigurationUpload.Task();
            var taskController = new ConfigurationUpload.TaskController();
            var taskView = new ConfigurationUpload.TaskView(OwnerWindow);
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        /// <summary>
        /// Pairs the ImportSccFile model with the ImportSccConfiguration controller and view.
        /// </summary>
        public static BaseTaskController GetTaskImportSccConfiguration()
        {
            var taskModel = new Model.Tasks.ImportSccFile.Task();
            var taskController = new Tasks.ImportSccConfiguration.TaskController();
            var taskView = new Tasks.ImportSccConfiguration.TaskView(OwnerWindow);
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        /// <summary>
        /// Same as GetTaskConfigurationLoadWithFile, except that the model is built without a file
        /// path.
        /// </summary>
        public static BaseTaskController GetTaskConfigurationLoad()
        {
            var taskModel = new Model.Tasks.ConfigurationLoad.Task();
            var taskController = new ConfigurationLoad.TaskController();
            var taskView = new ConfigurationLoad.TaskView(OwnerWindow);
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        public static BaseTaskController GetTaskConfigurationLoadWithFile(string filePath)
        {
            var taskModel = new Model.Tasks.ConfigurationLoad.Task(filePath);
            var taskController = new ConfigurationLoad.TaskController();
            var taskView = new ConfigurationLoad.TaskView(OwnerWindow);
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        /// <summary>
        /// The sub-project number goes only to the model; the controller and view are the same for
        /// any value.
        /// </summary>
        public static BaseTaskController GetTaskConfigurationSwitch(Int32 subProjToSwitch)
        {
            var taskModel = new Model.Tasks.ConfigurationSwitch.Task(subProjToSwitch);
            var taskController = new ConfigurationSwitch.TaskController();
            var taskView = new ConfigurationSwitch.TaskView(OwnerWindow);
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        /// <summary>
        /// Reloads by building a ConfigurationLoad task from
        /// ConfigurationModel.Instance.LastFileInfo converted with ToString.
        /// </summary>
        public static BaseTaskController GetTaskConfigurationReload()
        {
            var taskModel = new Model.Tasks.ConfigurationLoad.Task(ConfigurationModel.Instance.LastFileInfo.ToString());
            var taskController = new ConfigurationLoad.TaskController();
            var taskView = new ConfigurationLoad.TaskView(OwnerWindow);
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        /// <summary>
        /// Returns a bare model task with no controller or view. Init(null) runs before it is
        /// handed out, so the caller gets it already initialized and provides any display itself.
        /// </summary>
        public static Model.Tasks.DatabaseReset.Task ResetHistoryDatabase()
        {
            var task = new Model.Tasks.DatabaseReset.Task(FENTATIA.IO.RemoteCommands.Report.ReportTables.VarHistory);
            task.Init(null);
            return task;
        }

        /// <summary>
        /// Same as ResetHistoryDatabase, but for the Events table.
        /// </summary>
        public static Model.Tasks.DatabaseReset.Task ResetEventDatabase()
        {
            var task = new Model.Tasks.DatabaseReset.Task(FENTATIA.IO.RemoteCommands.Report.ReportTables.Events);
            task.Init(null);
            return task;
        }

        /// <summary>
        /// Targets ReportTables.All and, like the reset methods, returns an initialized model with
        /// no controller or view.
        /// </summary>
        public static Model.Tasks.DatabaseDelete.Task DatabaseDelete()
        {
            var task = new Model.Tasks.DatabaseDelete.Task(FENTATIA.IO.RemoteCommands.Report.ReportTables.All);
            task.Init(null);
            return task;
        }

        #region Database Upload
        /// <summary>
        /// The upload methods differ only in the file format and table given to the model. All use
        /// the default list view with Topmost set to false, which holds until the view's
        /// owner-activation handler or a ChangeVisibility command sets it again.
        /// </summary>
        public static BaseTaskController GetDatabaseEventFileCSVTaskUpload()
        {
            var taskModel = new Model.Tasks.DatabaseUpload.Task(FENTATIA.IO.RemoteCommands.Report.ReportFileFormats.CSV, FENTATIA.IO.RemoteCommands.Report.ReportTables.Events);
            var taskController = new DatabaseUpload.TaskController();
            var taskView = new Tasks.Default.TaskView(OwnerWindow);
            taskView.Topmost = false;
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        /// <summary>
        /// Builds the same XLSX upload of the Events table as GetDatabaseEventFileXLSXTaskUpload.
        /// </summary>
        public static BaseTaskController GetDatabaseLogFileXLSXTaskUpload()
        {
            var taskModel = new Model.Tasks.DatabaseUpload.Task(FENTATIA.IO.RemoteCommands.Report.ReportFileFormats.XLSX, FENTATIA.IO.RemoteCommands.Report.ReportTables.Events);
            var taskController = new DatabaseUpload.TaskController();
            var taskView = new Tasks.Default.TaskView(OwnerWindow);
            taskView.Topmost = false;
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        /// <summary>
        /// CSV export of the VarHistory table.
        /// </summary>
        public static BaseTaskController GetDatabaseHistoryFileCSVTaskUpload()
        {
            var taskModel = new Model.Tasks.DatabaseUpload.Task(FENTATIA.IO.RemoteCommands.Report.ReportFileFormats.CSV, FENTATIA.IO.RemoteCommands.Report.ReportTables.VarHistory);
            var taskController = new DatabaseUpload.TaskController();
            var taskView = new Tasks.Default.TaskView(OwnerWindow);
            taskView.Topmost = false;
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        public static BaseTaskController GetDatabaseEventFileXLSXTaskUpload()
        {
            var taskModel = new Model.Tasks.DatabaseUpload.Task(FENTATIA.IO.RemoteCommands.Report.ReportFileFormats.XLSX, FENTATIA.IO.RemoteCommands.Report.ReportTables.Events);
            var taskController = new DatabaseUpload.TaskController();
            var taskView = new Tasks.Default.TaskView(OwnerWindow);
            taskView.Topmost = false;
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        public static BaseTaskController GetDatabaseHistoryFileXLSXTaskUpload()
        {
            var taskModel = new Model.Tasks.DatabaseUpload.Task(FENTATIA.IO.RemoteCommands.Report.ReportFileFormats.XLSX, FENTATIA.IO.RemoteCommands.Report.ReportTables.VarHistory);
            var taskController = new DatabaseUpload.TaskController();
            var taskView = new Tasks.Default.TaskView(OwnerWindow);
            taskView.Topmost = false;
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        /// <summary>
        /// XML export of the VarHistory table.
        /// </summary>
        public static BaseTaskController GetDatabaseHistoryFileXMLTaskUpload()
        {
            var taskModel = new Model.Tasks.DatabaseUpload.Task(FENTATIA.IO.RemoteCommands.Report.ReportFileFormats.XML, FENTATIA.IO.RemoteCommands.Report.ReportTables.VarHistory);
            var taskController = new DatabaseUpload.TaskController();
            var taskView = new Tasks.Default.TaskView(OwnerWindow);
            taskView.Topmost = false;
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        /// <summary>
        /// XML export of the Events table.
        /// </summary>
        public static BaseTaskController GetDatabaseEventFileXMLTaskUpload()
        {
            var taskModel = new Model.Tasks.DatabaseUpload.Task(FENTATIA.IO.RemoteCommands.Report.ReportFileFormats.XML, FENTATIA.IO.RemoteCommands.Report.ReportTables.Events);
            var taskController = new DatabaseUpload.TaskController();
            var taskView = new Tasks.Default.TaskView(OwnerWindow);
            taskView.Topmost = false;
            taskController.Setup(taskModel, taskView);
            return taskController;
        }


        #endregion

        /// <summary>
        /// Returns null when a mandatory release version is set, after showing that version in a
        /// modal dialog. Callers must check for null before using the result.
        /// </summary>
        public static BaseTaskController GetTaskFirmwareUpdate()
        {
            BaseTask taskModel;
            IUWP3Version mandatoryVersion = CurrInstallation.MandatoryReleaseVersion;

            // Both conditions are needed: a version that is not a null version but is not a
            // UWP3Version does not block the update.
            if (!mandatoryVersion.IsNullVersion && (mandatoryVersion is UWP3Version))
            {
                var messageBox = new HtmlDialog();
                messageBox.SetDialogText((UWP3Version) mandatoryVersion);
                // ShowDialog blocks until the dialog is closed, so null is returned only after the
                // user has dismissed it.
                messageBox.ShowDialog();
                return null;
            }

            // A secure controller, or the setting to use secure update on old firmware, selects
            // the newer Task; otherwise TaskOld is used. Both go through the same controller and
            // view.
            if (CurrInstallation.IsControllerSecure || CurrInstallation.UseSecureUpdateForOldFirmware)
            {
                taskModel = new Model.Tasks.FirmwareUpdate.Task();
            }
            else
            {
                taskModel = new TaskOld();
            }
                
            var taskController = new FirmwareUpdate.TaskController();
            var taskView = new FirmwareUpdate.TaskView(OwnerWindow);
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        /// <summary>
        /// EDE file creation uses the EdeFiles controller with the default list view.
        /// </summary>
        public static BaseTaskController CreateEdeFile()
        {
            var taskModel = new Model.Tasks.EdeFiles.Task();
            var taskController = new EdeFiles.TaskController();
            var taskView = new Tasks.Default.TaskView(OwnerWindow);
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        public static BaseTaskController GetTaskModulesDiscovery(bool skipUserMatchingActivity = false)
        {
            var taskModel = new Model.Tasks.ModulesDiscovery.Task();
            // The flag is copied to the model before Setup, so it is in place when the controller
            // receives the model.
            taskModel.SkipUserMatchingActivity = skipUserMatchingActivity;

            var taskController = new ModulesDiscovery.TaskController();
            var taskView = new ModulesDiscovery.TaskView(OwnerWindow);
            // The second view is built without an owner. It is registered with AddView only after
            // Setup has joined the owned view.
            var taskViewSimple = new ModulesDiscovery.TaskFullView();

            taskController.Setup(taskModel, taskView);
            taskController.AddView(taskViewSimple);
            return taskController;
        }

        /// <summary>
        /// Same construction as GetTaskModulesDiscovery, using the wireless orphan discovery types.
        /// </summary>
        public static BaseTaskController GetTaskWirelessOrphansDiscovery(bool skipUserMatchingActivity = false)
        {
            var taskModel = new Model.Tasks.WirelessOrphansDiscovery.Task();
            // As in module discovery, the flag is set on the model before Setup.
            taskModel.SkipUserMatchingActivity = skipUserMatchingActivity;

            var taskController = new WirelessOrphansDiscovery.TaskController();
            var taskView = new WirelessOrphansDiscovery.TaskView(OwnerWindow);
            var taskViewSimple = new WirelessOrphansDiscovery.TaskFullView();

            taskController.Setup(taskModel, taskView);
            taskController.AddView(taskViewSimple);
            return taskController;
        }

        /// <summary>
        /// Copy-paste uses the PasteSpecial model and controller with the default list view,
        /// keeping the view's default topmost behaviour.
        /// </summary>
        public static BaseTaskController GetTaskCopyPaste()
        {
            var taskModel = new Model.Tasks.PasteSpecial.Task();
            var taskController = new PasteSpecial.TaskController();
            var taskView = new Tasks.Default.TaskView(OwnerWindow);
            taskController.Setup(taskModel, taskView);
            return taskController;
        }

        
    }
}
