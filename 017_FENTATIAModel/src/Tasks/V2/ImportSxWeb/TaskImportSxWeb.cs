/*
 * Imports a configuration file as a task, keeping Installation.IsTaskInProgress true while the
 * import runs. The factory wraps the FileInfo in the internal StartParameters. OnStart checks that
 * type, raises the flag and runs ConfigurationModel.Instance.ImportConfiguration on a background
 * task, then calls Stop. OnResume raises the flag again, while OnStop and OnSuspend clear it.
 */
using System.IO;
using System.Threading.Tasks;
using FENTATIA.Model.Configurations;

namespace FENTATIA.Model.Tasks.V2.ImportSxWeb {
    internal class StartParameters : BaseTaskParameters {
        public StartParameters() {
        }

        public FileInfo FileToImport { get; set; }
    }

    public static class TaskParameterFactory {
        public static BaseTaskParameters GetImportSxWebStartParameters(FileInfo fileToImport) {
            return new StartParameters {FileToImport = fileToImport};
        }
    }

    public class TaskImportSxWeb : BaseTask {

        public TaskImportSxWeb() : base("TaskImportSxWeb", 0, false) {
        }

        protected override void OnSchedulerElapsed() {
        }

        protected override void OnError(BaseTaskParameters parameters) {
        }

        protected override void OnInit(BaseTaskParameters parameters) {
        }

        protected override void OnResume(BaseTaskParameters parameters) {
            Installation.IsTaskInProgress = true;
        }

        protected override void OnStart(BaseTaskParameters parameters) {
            var startParameters = parameters as StartParameters;

            // Null or foreign parameter types make the start a no-op, and the progress flag is
            // left untouched.
            if (startParameters == null) {
                return;
            }
            Installation.IsTaskInProgress = true;

            // OnStart returns before the import finishes, because the work runs on a thread-pool
            // task.
            Task.Factory.StartNew(() => {
                try {
                    ConfigurationModel.Instance.ImportConfiguration(startParameters.FileToImport);
                } finally {
                    Stop(null);
                }
            });
                
        }

        protected override void OnStop(BaseTaskParameters parameters) {
            Installation.IsTaskInProgress = false;
        }

        protected override void OnSuspend(BaseTaskParameters parameters) {
            Installation.IsTaskInProgress = false;
        }

    }
}
