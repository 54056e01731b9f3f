using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FENTATIA.Model.CtrlManager.Download;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    /// <summary>
    /// Writes the current configuration to the connected controller through the controller
    /// manager's download sequence (transfer, then activation), programming the module families the
    /// start parameters choose. CurrentStep tells where the run is: gathering, downloading, then
    /// running once the controller took the configuration; each step is raised as a
    /// DownloadStateChangedEventArgs with the state of the modules to program and their networks.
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

            var items = GetDownloadItems(startParameters);
            SetStep(DownloadSteps.GatheringMissingInfo, items);
            var flags = GetDownloadFlags(startParameters);
            Task.Factory.StartNew(() =>
            {
                SetStep(DownloadSteps.Downloading, items);
                if (!Model.CtrlManager.CtrlManager.Instance.TaskDownload((int)flags))
                {
                    items.ForEach(i => i.State = DownloadItemState.Error);
                    SetStep(DownloadSteps.Running, items);
                    Error(new BaseTaskParameters { Message = "Configuration download failed" });
                    return;
                }

                items.ForEach(i => i.State = DownloadItemState.Completed);
                SetStep(DownloadSteps.Running, items);
                Stop(null);
            });
        }

        /// <summary>
        /// The modules the start parameters name, each with its network (the owner), and those
        /// networks; all waiting.
        /// </summary>
        private static List<DownloadItem> GetDownloadItems(StartParameters parameters)
        {
            var installation = FENTATIA.Model.Installation.Installation.GetInstance();
            var items = new List<DownloadItem>();
            foreach (int moduleId in parameters.ModulesToProgram.Distinct())
            {
                var network = (installation[moduleId] as IModule)?.GetNetwork();
                items.Add(new DownloadItem { UId = moduleId, OwnerUId = network?.UId ?? 0, State = DownloadItemState.Waiting });
                if (network != null && items.All(i => i.UId != network.UId))
                {
                    items.Add(new DownloadItem { UId = network.UId, OwnerUId = network.UId, State = DownloadItemState.Waiting });
                }
            }
            return items;
        }

        /// <summary>
        /// Moves to the step and tells the listeners (the download view) with the items' states.
        /// </summary>
        private void SetStep(DownloadSteps step, List<DownloadItem> items)
        {
            CurrentStep = step;
            OnNotifyStateChanged(new DownloadStateChangedEventArgs(CurrentState, step, items.ToList()));
        }

        protected override void OnError(BaseTaskParameters parameters) { }

        protected override void OnInit(BaseTaskParameters parameters) { }

        protected override void OnStop(BaseTaskParameters parameters) { }

        protected override void OnSuspend(BaseTaskParameters parameters) { }

        protected override void OnResume(BaseTaskParameters parameters) { }

        protected override void OnSchedulerElapsed() { }
    }
}
