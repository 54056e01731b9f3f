using System.Threading.Tasks;
using FENTATIA.Model.CtrlManager.Download;

namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    /// <summary>
    /// Writes the current configuration to the connected controller through the controller
    /// manager's download sequence (transfer, then activation), programming the module families the
    /// start parameters choose. CurrentStep tells where the run is: gathering, downloading, then
    /// running once the controller took the configuration.
    /// </summary>
    public class TaskConfigurationDownload : BaseTask
    {
        public TaskConfigurationDownload() : base("TASK_CONFIGURATION_DOWNLOAD", 180, true)
        {
        }

        public DownloadSteps CurrentStep { get; private set; }

        /// <summary>
        /// Wired modules are the Smart-Dupline ones; wireless are Widup and radio (the EEPROM
        /// flags of DownloadFlagEnum).
        /// </summary>
        public static DownloadFlagEnum GetDownloadFlags(StartParameters parameters)
        {
            var flags = DownloadFlagEnum.D00None;
            if (parameters.DownloadConfigProgramWiredModules || parameters.ForceProgramWiredModules)
                flags |= DownloadFlagEnum.D02WriteEepromSmart;
            if (parameters.DownloadConfigProgramWirelessModules || parameters.ForceProgramWirelessModules)
                flags |= DownloadFlagEnum.D03WriteEepromWidup | DownloadFlagEnum.D04WriteEepromRadio;
            return flags;
        }

        protected override void OnStart(BaseTaskParameters parameters)
        {
            var startParameters = parameters as StartParameters;
            if (startParameters == null)
            {
                return;
            }

            CurrentStep = DownloadSteps.GatheringMissingInfo;
            var flags = GetDownloadFlags(startParameters);
            Task.Factory.StartNew(() =>
            {
                CurrentStep = DownloadSteps.Downloading;
                if (!Model.CtrlManager.CtrlManager.Instance.TaskDownload((int)flags))
                {
                    Error(new BaseTaskParameters { Message = "Configuration download failed" });
                    return;
                }

                CurrentStep = DownloadSteps.Running;
                Stop(null);
            });
        }

        protected override void OnError(BaseTaskParameters parameters) { }

        protected override void OnInit(BaseTaskParameters parameters) { }

        protected override void OnStop(BaseTaskParameters parameters) { }

        protected override void OnSuspend(BaseTaskParameters parameters) { }

        protected override void OnResume(BaseTaskParameters parameters) { }

        protected override void OnSchedulerElapsed() { }
    }
}
