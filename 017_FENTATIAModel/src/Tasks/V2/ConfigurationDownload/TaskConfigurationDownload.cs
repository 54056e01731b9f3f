using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FENTATIA.Model.CtrlManager.Download;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    /// <summary>
    /// Writes the current configuration to the connected controller through the controller
    /// manager's download sequence (transfer, then activation), programming the module families the
    /// start parameters choose. CurrentStep tells where the run is: gathering, downloading, then
    /// running once the controller took the configuration. Each step is notified with a
    /// DownloadStateChangedEventArgs carrying the state of every module to program.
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
            NotifyStep(DownloadSteps.GatheringMissingInfo, StatesEnum.Running, items);
            var flags = GetDownloadFlags(startParameters);
            Task.Factory.StartNew(() =>
            {
                NotifyStep(DownloadSteps.Downloading, StatesEnum.Running, items);
                if (!Model.CtrlManager.CtrlManager.Instance.TaskDownload((int)flags))
                {
                    SetItemsState(items, DownloadItemState.Error);
                    NotifyStep(DownloadSteps.Running, StatesEnum.Error, items);
                    Error(new BaseTaskParameters { Message = "Configuration download failed" });
                    return;
                }

                SetItemsState(items, DownloadItemState.Completed);
                NotifyStep(DownloadSteps.Running, StatesEnum.Terminated, items);
                Stop(null);
            });
        }

        /// <summary>
        /// One item per module to program, owned by the sub-master of its network (or by itself
        /// when it is a sub-master or has no network).
        /// </summary>
        public IList<DownloadItem> GetDownloadItems(StartParameters parameters)
        {
            return parameters.ModulesToProgram.Distinct().Select(uid => new DownloadItem
            {
                UId = uid,
                OwnerUId = (Installation[uid] as Interfaces.IModule)?.GetNetwork()?.SubMaster?.UId ?? uid,
                State = DownloadItemState.Waiting
            }).ToList();
        }

        private static void SetItemsState(IList<DownloadItem> items, DownloadItemState state)
        {
            foreach (var item in items)
            {
                item.State = state;
            }
        }

        private void NotifyStep(DownloadSteps step, StatesEnum state, IList<DownloadItem> items)
        {
            CurrentStep = step;
            OnNotifyStateChanged(new DownloadStateChangedEventArgs(step, state, items));
        }

        protected override void OnError(BaseTaskParameters parameters) { }

        protected override void OnInit(BaseTaskParameters parameters) { }

        protected override void OnStop(BaseTaskParameters parameters) { }

        protected override void OnSuspend(BaseTaskParameters parameters) { }

        protected override void OnResume(BaseTaskParameters parameters) { }

        protected override void OnSchedulerElapsed() { }
    }
}
