/*
 * Tracks a remote CP3ResetAddress task. It reads the lane, line and position of the first
 * requested module from the start token. When the output token arrives, it marks the task
 * completed, publishes a reset event and passes the same three values to the car park LLP manager.
 */
using System.Linq;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.Tasks.CP3ResetAddress;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Model.Helpers.CarPark
{
    public class CarParkRemoteTaskInfoResetLlp : CarParkRemoteTaskInfo
    {
        public int Lane { get; private set; }
        public int Line { get; private set; }
        public int Position { get; private set; }


        /// <summary>
        /// Lane, Line and Position stay 0 when the start token is not a reset input token or its
        /// RequestLLP list is empty. Only the first entry of that list is read.
        /// </summary>
        public CarParkRemoteTaskInfoResetLlp(TaskMessageBody startMessage) : base(startMessage)
        {
            if (startMessage.Token is CP3ResetAddressInputToken)
            {
                var input = startMessage.Token as CP3ResetAddressInputToken;

                if (input.RequestLLP.Any())
                {
                    Lane = input.RequestLLP[0].Lane;
                    Line = input.RequestLLP[0].Line;
                    Position = input.RequestLLP[0].Position;
                }
            }
        }

        /// <summary>
        /// Only the output token changes state; any other token is ignored.
        /// </summary>
        public override void UpdateStateByToken(TaskToken token)
        {
            if (token is CP3ResetAddressOutputToken)
            {
                this.UpdateByOutputToken(token as CP3ResetAddressOutputToken);
            }
        }

        private void UpdateByOutputToken(CP3ResetAddressOutputToken cP3ResetAddressOutputToken)
        {
            this.TaskState = RemoteTaskState.Completed;

            if (Line == 0 || Lane == 0 || Position == 0)
            {
                var ev = new ModuleDiscoveryResetBroadcastLlpEventModel()
                {
                    ResettedLane = this.Lane,
                    ResettedLine = this.Line,
                    ResettedPosition = this.Position,
                };

                EventSrv.Publish(ev);
            }
            else
            {
                var ev = new ModuleDiscoveryResetLlpEventModel()
                {
                    ResettedLane = this.Lane,
                    ResettedLine = this.Line,
                    ResettedPosition = this.Position,
                };

                EventSrv.Publish(ev);
            }

            // The manager is told about the reset in both branches, after the event has been
            // published.
            CarParkLlpManager.Instance.ProcessResetLlpModuleToken(Lane, Line, Position);
        }
    }
}
