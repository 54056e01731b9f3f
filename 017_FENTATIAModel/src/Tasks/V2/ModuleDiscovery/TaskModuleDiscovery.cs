/*
 * Drives the controller's module discovery with one long-lived task. OnInit attaches the reply
 * handler, and OnStart either cancels the controller's discovery or begins a run with a new slot
 * table seeded with the installed sub-masters. Replies come back through
 * RemoteDispatcher_DataReceived: feedback tokens only publish progress, while the output token
 * fills the slot table, builds the module models, checks each module's lane, line and position
 * against the installation, publishes the result and stops. _isRunning is shared by OnStart,
 * OnStop and OnCommunicationChanged, so a disconnect is reported only during a run.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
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
    /// sub-masters joined by the slot table and the modules found on each; an installed module found
    /// at another lane, line and position is announced with ModuleLlpChangedEventModel, a connection
    /// lost during a run with ModuleDiscoveryDisconnectedEventModel.
    /// </summary>
    public class TaskModuleDiscovery : BaseTask
    {
        /// <summary>
        /// Created here so FoundSubmasters can be read before any run; each start replaces it.
        /// </summary>
        private SetSlotTableInfoManager _slotTable = new SetSlotTableInfoManager();

        private bool _isRunning;

        public TaskModuleDiscovery() : base("TASK_MODULE_DISCOVERY", 180, true)
        {
            // The one instance the tasks holder made serves every run.
            IsReleaseResourcesOnStop = false;
        }

        /// <summary>The sub-masters the last run found (empty before any run).</summary>
        public IList<DiscoveredSubMasterModel> FoundSubmasters => _slotTable.FoundSubmasters;

        protected override void OnInit(BaseTaskParameters parameters)
        {
            // This class never detaches the handler, so it keeps handling replies in later runs.
            RemoteDispatcher.DataReceived += RemoteDispatcher_DataReceived;
        }

        protected override void OnStart(BaseTaskParameters parameters)
        {
            // The cancel is sent to the controller before the task stops itself, so the
            // controller's discovery ends as well.
            if (parameters is StopParameters)
            {
                RemoteDispatcher.Send(TaskMessageFactory.GetCancel());
                Stop(null);
                return;
            }

            if (parameters is StartParameters startParameters)
            {
                // A new table per run keeps sub-masters and modules from an earlier run out of
                // FoundSubmasters.
                _slotTable = new SetSlotTableInfoManager();
                _slotTable.SetupInstalledSubMasters(startParameters.InstalledSubmasters);
                _isRunning = true;
                // The flag is set before the request goes out, so a disconnect right after sending
                // is still reported.
                RemoteDispatcher.Send(TaskMessageFactory.GetDiscoveryModules());
            }
        }

        private void RemoteDispatcher_DataReceived(object sender, DispatcherDataReceiveArgs e)
        {
            var body = e.Message.body as TaskMessageBody;
            // Dispatcher traffic whose body is not a TaskMessageBody is ignored.
            if (body == null) return;

            if (body.Token is DiscoveryModulesFeedbackToken)
            {
                EventSrv.Publish(new ModuleDiscoveryFeedbackEventModel());
            }
            else if (body.Token is DiscoveryModulesOutputToken output)
            {
                if (output.IsDiscoveryWithError)
                {
                    // On a failed discovery nothing is merged and no output event is published.
                    Error(new BaseTaskParameters { Message = "Module discovery failed" });
                    return;
                }

                // Every discovered module carries its sub-master, so grouping by the SIN text
                // keeps one entry per sub-master; three modules under one SIN and one under
                // another give two entries.
                _slotTable.SetupDiscoveredSubMasters(output.DiscoveredModules.Select(m => m.SubMaster).GroupBy(s => s.Sin.ToString()).Select(g => g.First()).ToList());
                // Its return value is not used; FoundSubmasters is read only after this call.
                _slotTable.GetSetSlotTableParameter();
                var found = _slotTable.FoundSubmasters;
                foreach (var module in output.DiscoveredModules)
                {
                    var subMaster = found.FirstOrDefault(s => s.Sin == module.SubMaster.Sin);
                    // A module whose sub-master has no entry in the joined list is dropped.
                    if (subMaster == null) continue;
                    var model = new DiscoveredModuleModel(subMaster)
                    {
                        Family = module.Family, SubFamily = module.SubFamily, FwRevision = module.FwRevision, ShortAddress = module.ShortAddress,
                        Lane = module.Lane, Line = module.Line, Position = module.Position
                    };
                    // The SIN bytes are copied into the model's own SinAddress rather than sharing
                    // the reply's object.
                    model.Sin.High = module.Sin.High;
                    model.Sin.Medium = module.Sin.Medium;
                    model.Sin.Low = module.Sin.Low;
                    subMaster.FoundModules.Add(model);
                    PublishIfLlpChanged(model);
                }
                EventSrv.Publish(new NetworkDiscoveryOutputEventModel(found));
                // Stopping comes after publishing, so listeners get the result first.
                Stop(null);
            }
        }

        /// <summary>
        /// An installed car-park module (found by its SIN) that the controller places at another
        /// lane, line and position than the installation holds.
        /// </summary>
        private void PublishIfLlpChanged(DiscoveredModuleModel module)
        {
            // Sub-masters are skipped; the first module with all three SIN bytes equal is used.
            var installed = Installation.AllModules.FirstOrDefault(m => !(m is Interfaces.IModuleSubMasterBase)
                && m.SinHigh == module.Sin.High && m.SinMed == module.Sin.Medium && m.SinLow == module.Sin.Low);
            // Modules that are not installed, or are not LLP modules, raise no event.
            if (installed == null || !installed.PartNumber.IsLlpModule()) return;
            var llp = (CarParkLlpManager.Instance.ProcessToken(TokenFactory.GetLlpElementTokenRequest(installed.UId)) as GetLlpElementTokenResponse)?.CarParkLlpObj;
            if (llp != null && llp.Lane == module.Lane && llp.Line == module.Line && llp.Position == module.Position) return;
            EventSrv.Publish(new ModuleLlpChangedEventModel { Id = installed.UId, Lane = module.Lane, Line = module.Line, Position = module.Position, SinAddress = module.Sin });
        }

        protected override void OnCommunicationChanged(object sender, IO.CommunicationManagerEventArgs e)
        {
            // A disconnect outside a run raises no event.
            if (_isRunning && e.State == IO.CommunicationManagerEventArgs.States.Disconnected)
            {
                EventSrv.Publish(new ModuleDiscoveryDisconnectedEventModel());
                Stop(null);
            }
        }

        protected override void OnStop(BaseTaskParameters parameters) => _isRunning = false;

        protected override void OnError(BaseTaskParameters parameters) { }

        protected override void OnSuspend(BaseTaskParameters parameters) { }

        protected override void OnResume(BaseTaskParameters parameters) { }

        protected override void OnSchedulerElapsed() { }
    }
}
