using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.FirmwareUpdate;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Windows.HtmlDialog;

namespace FENTATIA.UI.Tasks
{
    /// <summary>
    /// The factory methods of the SxTOOL generation whose model tasks no built file holds: the
    /// configuration upload (017's Tasks/ConfigurationUpload/Task.cs, another version), the driver
    /// export (Model.Tasks.ExportDriver.Task) and the older firmware update (FirmwareUpdate.TaskOld).
    /// </summary>
    public static partial class TasksFactory
    {
        /// <summary>
        /// Each factory method creates a fresh model, controller and view, so two calls give two
        /// independent jobs and windows.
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
        /// Returns null when a mandatory release version blocks the update, so callers must check
        /// the result before using it.
        /// </summary>
        public static BaseTaskController GetTaskFirmwareUpdate()
        {
            BaseTask taskModel;
            IUWP3Version mandatoryVersion = CurrInstallation.MandatoryReleaseVersion;

            // Only a real UWP3Version that is not the null version blocks the update; the cast
            // below depends on this type check.
            if (!mandatoryVersion.IsNullVersion && (mandatoryVersion is UWP3Version))
            {
                var messageBox = new HtmlDialog();
                messageBox.SetDialogText((UWP3Version) mandatoryVersion);
                // The dialog is modal, so the call waits until the user dismisses it.
                messageBox.ShowDialog();
                return null;
            }

            // The secure firmware model is used when the installation asks for secure update,
            // including for old firmware; otherwise TaskOld.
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

        public static BaseTaskController ExportDriver()
        {
            var taskModel = new Model.Tasks.ExportDriver.Task();
            var taskController = new Tasks.ExportDriver.TaskController();
            var taskView = new Tasks.ExportDriver.TaskView(OwnerWindow);
            taskController.Setup(taskModel, taskView);
            return taskController;
        }
    }
}
