using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Helpers;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand
{
    /// <summary>
    /// Sends the car-park sensors' Smart-Dupline commands to the controller, one block per command,
    /// and keeps each block until its feedback arrives; a block whose feedback reports failed
    /// commands is sent again, at most MaxErrorCounter times.
    /// </summary>
    public class TaskRemoteSmartCommand : BaseTask
    {
        private int _blockNumberIndex;

        public int MaxErrorCounter = 2;

        public TaskRemoteSmartCommand() : base("TASK_REMOTE_SMART_COMMAND", 180, true)
        {
            IsReleaseResourcesOnStop = false;
            Request = new Dictionary<int, RemoteCommandResponsePackage>();
        }

        private Dictionary<int, RemoteCommandResponsePackage> Request { get; }

        protected override void OnInit(BaseTaskParameters parameters)
        {
            RemoteDispatcher.DataReceived += RemoteDispatcher_DataReceived;
        }

        protected override void OnStop(BaseTaskParameters parameters)
        {
            RemoteDispatcher.DataReceived -= RemoteDispatcher_DataReceived;
        }

        protected override void OnStart(BaseTaskParameters parameters)
        {
            if (!(parameters is StartParameters param))
                return;

            foreach (var cmd in param.GetCommands())
            {
                var blk = new CommandsBlock { BlockNumber = ++_blockNumberIndex, Repeats = 1 };
                blk.AddCommandItems(cmd.ModuleNetwork, new List<int[]> { cmd.RawData });
                var tosend = new List<CommandsBlock> { blk };
                Request[blk.BlockNumber] = new RemoteCommandResponsePackage(tosend, cmd.ModuleNetwork, cmd, SmartDuplineErrors.SendAllCommandsBlock);
                RemoteDispatcher.Send(TaskMessageFactory.GetSendSmartDuplineCommands(tosend));
            }
        }

        private void RemoteDispatcher_DataReceived(object sender, DispatcherDataReceiveArgs e)
        {
            if (!(e.Message.body is TaskMessageBody body) || !(body.Token is SendSmartDuplineCommandsFeedbackToken feedback))
                return;
            if (!Request.TryGetValue(feedback.BlockNumber, out var request))
                return;

            if (SmartDuplineCommandHelper.GetCommandsInError(feedback).Any()
                && request.ResponseInErrorCounter < MaxErrorCounter
                && request.SdErrorRecoveryMode != SmartDuplineErrors.IgnoreError)
            {
                ++request.ResponseInErrorCounter;
                RemoteDispatcher.Send(TaskMessageFactory.GetSendSmartDuplineCommands(request.SendedCmdBlock));
                return;
            }

            Request.Remove(feedback.BlockNumber);
        }

        protected override void OnError(BaseTaskParameters parameters) { }

        protected override void OnResume(BaseTaskParameters parameters) { }

        protected override void OnSuspend(BaseTaskParameters parameters) { }

        protected override void OnSchedulerElapsed() { }
    }
}
