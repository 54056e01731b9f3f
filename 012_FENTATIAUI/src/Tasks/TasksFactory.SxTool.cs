namespace FENTATIA.UI.Tasks
{
    /// <summary>
    /// The SxTOOL generation's driver export, whose model task (Model.Tasks.ExportDriver.Task) no
    /// built file holds.
    /// </summary>
    public static partial class TasksFactory
    {
        public static BaseTaskController ExportDriver()
        {
            var taskModel = new Model.Tasks.ExportDriver.Task();
            var taskController = new Tasks.ExportDriver.TaskController();
            var taskView = new Tasks.Default.TaskView(OwnerWindow);
            taskController.Setup(taskModel, taskView);
            return taskController;
        }
    }
}
