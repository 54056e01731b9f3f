/*
 * Keeps one process-wide pair of tasks, module discovery and a remote smart command, which the
 * static constructor creates once through TaskFactory. Init passes null to each task's Init, and
 * the properties can only be set from inside this class.
 */
using FENTATIA.Model.Tasks.V2.ModuleDiscovery;

namespace FENTATIA.Model.Tasks.V2
{
    public class TasksHolder
    {
        private static readonly TasksHolder Holder;

        static TasksHolder()
        {
            Holder = new TasksHolder();
        }

        public static TasksHolder Instance => Holder;

        private TasksHolder()
        {
            ModulesDiscovery = TaskFactory.GetTaskModuleDiscovery();
            RemoteSmart = TaskFactory.GetCarParkCalibrationSmartCommand();
        }

        public void Init()
        {
            ModulesDiscovery.Init(null);
            RemoteSmart.Init(null);
        }

        public TaskModuleDiscovery ModulesDiscovery { get; private set; }

        public BaseTask RemoteSmart { get; private set; }
    }
}
