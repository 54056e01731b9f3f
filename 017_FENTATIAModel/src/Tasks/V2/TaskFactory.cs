/*
 * Creates task instances on demand, and every call returns a new object, so a caller that needs
 * one shared instance keeps it itself, as TasksHolder does. Several methods return only BaseTask,
 * which hides the concrete class from callers.
 */
namespace FENTATIA.Model.Tasks.V2
{
    public static class TaskFactory
    {
        public static ConfigurationDownload.TaskConfigurationDownload GetTaskConfigurationDownload()
        {
            return new ConfigurationDownload.TaskConfigurationDownload();
        }

        public static ModuleDiscovery.TaskModuleDiscovery GetTaskModuleDiscovery()
        {
            return new ModuleDiscovery.TaskModuleDiscovery();
        }

        public static BaseTask GetCarParkCalibrationSmartCommand()
        {
            return new CarParkCalibrationCommand.TaskRemoteSmartCommand();
        }

        public static BaseTask GetDimmerDaliType8ManagerCommand()
        {
            return new DimmerDaliType8ManagerCommands.TaskRemoteSmartCommand();
        }

        public static BaseTask GetDatabaseDeleteCommand()
        {
            // The delete task is always built with ReportTables.All; this factory offers no way to
            // choose other tables.
            return new DatabaseDelete.Task(FENTATIA.IO.RemoteCommands.Report.ReportTables.All);
        }

        public static BaseTask GetImportSxWebTask()
        {
            return new ImportSxWeb.TaskImportSxWeb();
        }
    }
}
