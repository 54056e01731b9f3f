using System.Collections.Generic;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Models;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.Tasks.DiscoveryModules;
using FENTATIA.Remote.Tasks.MessageBodies;

namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery
{
    /// <summary>
    /// Asks the controller to discover the modules on its buses: StartParameters start a run with
    /// the configured sub-masters, StopParameters cancel it. Progress is published as
    /// ModuleDiscoveryFeedbackEventModel, the end as NetworkDiscoveryOutputEventModel with the
    /// sub-masters joined by the slot table.
    /// </summary>
    public class TaskModuleDiscovery : BaseTask
    {
        private SetSlotTableInfoManager _slotTable = new SetSlotTableInfoManager();

        public TaskModuleDiscovery() : base("TASK_MODULE_DISCOVERY", 180, true)
        {
        }

        /// <summary>The sub-masters the last run found (empty before any run).</summary>
        public IList<DiscoveredSubMasterModel> FoundSubmasters => _slotTable.FoundSubmasters;

        protected override void OnInit(BaseTaskParameters parameters)
        {
            RemoteDispatcher.DataReceived += RemoteDispatcher_DataReceived;
        }

        protected override void OnStart(BaseTaskParameters parameters)
        {
            if (parameters is StopParameters)
            {
                RemoteDispatcher.Send(TaskMessageFactory.GetCancel());
                Stop(null);
                return;
            }

            if (parameters is StartParameters startParameters)
            {
                _slotTable = new SetSlotTableInfoManager();
                _slotTable.SetupInstalledSubMasters(startParameters.InstalledSubmasters);
                RemoteDispatcher.Send(TaskMessageFactory.GetDiscoveryModules());
            }
        }

        private void RemoteDispatcher_DataReceived(object sender, DispatcherDataReceiveArgs e)
        {
            var body = e.Message.body as TaskMessageBody;
            if (body == null) return;

            if (body.Token is DiscoveryModulesFeedbackToken)
            {
                EventSrv.Publish(new ModuleDiscoveryFeedbackEventModel());
            }
            else if (body.Token is DiscoveryModulesOutputToken output)
            {
                if (output.IsDiscoveryWithError)
                {
                    Error(new BaseTaskParameters { Message = "Module discovery failed" });
                    return;
                }

                _slotTable.GetSetSlotTableParameter();
                EventSrv.Publish(new NetworkDiscoveryOutputEventModel(_slotTable.FoundSubmasters));
                Stop(null);
            }
        }

        protected override void OnStop(BaseTaskParameters parameters) { }

        protected override void OnError(BaseTaskParameters parameters) { }

        protected override void OnSuspend(BaseTaskParameters parameters) { }

        protected override void OnResume(BaseTaskParameters parameters) { }

        protected override void OnSchedulerElapsed() { }
    }
}
