/*
 * Tracks a remote CP3SetAddress task and turns its tokens into model events. Feedback tokens
 * report one module at a time. The task overwrites the current rule number and module info, sets
 * the state to Feedback and publishes a feedback event. The output token ends the task. It
 * rebuilds the full module list from the reported modules and publishes them together in one
 * output event.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.Events;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.Tasks.CP3SetAddress;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Model.Helpers.CarPark
{
    public class CarParkRemoteTaskInfoAutoAddressing : CarParkRemoteTaskInfo
    {
        public int CurrentRuleNumber { get; private set; }

        /// <summary>
        /// One instance is created in the constructor and reused. Each feedback overwrites its
        /// fields, and the same object is put into every feedback event.
        /// </summary>
        public AddressedModuleInfo CurrentModuleInfo { get; private set; }

        public class AddressedModuleInfo
        {
            public SinAddress Sin { get; set; }
            public int Lane { get; set; }
            public int Line { get; set; }
            public int Position { get; set; }
        }

        public IList<AddressedModuleInfo> FullModuleList { get; private set; }

        private static Installation.Installation CurrInstallation => Installation.Installation.GetInstance();


        public CarParkRemoteTaskInfoAutoAddressing(TaskMessageBody startMessage) : base(startMessage)
        {
            this.FullModuleList = new List<AddressedModuleInfo>();
            this.CurrentModuleInfo = new AddressedModuleInfo();
        }

        /// <summary>
        /// Tokens of any other type are ignored and leave the state unchanged.
        /// </summary>
        public override void UpdateStateByToken(TaskToken token)
        {
            if (token is CP3SetAddressFeedbackToken)
            {
                this.UpdateByFeedbackToken(token as CP3SetAddressFeedbackToken);
            }
            else if (token is CP3SetAddressOutputToken)
            {
                this.UpdateByOutputToken(token as CP3SetAddressOutputToken);
            }
        }

        private void UpdateByOutputToken(CP3SetAddressOutputToken output)
        {
            this.TaskState = RemoteTaskState.Completed;

            // Clearing first makes the list hold only the last output's modules, even if several
            // output tokens arrive.
            this.FullModuleList.Clear();

            var ev = new ModuleSetAddressOutputEventModel();

            foreach (var module in output.Modules)
            {
                var addrMod = new AddressedModuleInfo()
                {
                    Lane = module.Lane,
                    Line = module.Line,
                    Position = module.Position,
                    Sin = module.Sin,
                };

                ev.AddressedModule.Add(addrMod);
                // The event and FullModuleList share the same AddressedModuleInfo objects.
                this.FullModuleList.Add(addrMod);
            }

            // With no modules reported, the task still completes but no output event is published.
            if (ev.AddressedModule.Any())
            {
                EventSrv.Publish(ev);
            }
        }

        private void UpdateByFeedbackToken(CP3SetAddressFeedbackToken feedback)
        {
            // A feedback whose SIN is zero in all three parts is ignored entirely. The state, the
            // rule number and the current module stay as they were.
            if (feedback.Sin.High != 0 || feedback.Sin.Medium != 0 || feedback.Sin.Low != 0)
            {
                this.TaskState = RemoteTaskState.Feedback;

                this.CurrentRuleNumber = feedback.RuleNumber;
                this.CurrentModuleInfo.Sin = feedback.Sin;
                this.CurrentModuleInfo.Lane = feedback.Lane;
                this.CurrentModuleInfo.Line = feedback.Line;
                this.CurrentModuleInfo.Position = feedback.Position;

                var ev = new ModuleSetAddressFeedbackEventModel();

                ev.AddressedModule.Add(this.CurrentModuleInfo);

                EventSrv.Publish(ev);
            }
        }
    }
}
