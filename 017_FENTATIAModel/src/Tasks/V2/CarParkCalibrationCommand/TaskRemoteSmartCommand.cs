/*
 * Turns each start command into a numbered Smart-Dupline block, sends it through RemoteDispatcher
 * and keeps it in Request under its block number until feedback with that number arrives. The
 * feedback handler adds up failed commands and resends the same block while the request's retry
 * budget and error mode allow. Otherwise it drops the entry and publishes the answer for the
 * command's kind. SendMessage and EnqueueFeedback share _commandsInEnqueue, so the
 * controller-working event turns true when the first block goes out and false once nothing is
 * outstanding. OnInit must run before OnStart for replies to be heard, and OnStop unsubscribes.
 */
using System.Collections.Generic;
using System.Linq;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand
{
    /// <summary>
    /// Sends the car-park sensors' Smart-Dupline commands to the controller, one block per request,
    /// and keeps each block until its feedback arrives; a block whose feedback reports failed
    /// commands is sent again, at most MaxErrorCounter times. When a request is answered it
    /// publishes what its kind asks for (RemoteCommandKind); a request with no frame is answered at
    /// once. Like the DALI type 8 task it publishes the working state and the request and reply
    /// frames for the managers' Smart-Dupline log. Partly a stand-in (README): requests whose commands
    /// the model does not hold carry no frame and get an answer with no data, and the echo chart
    /// points are not decoded from the raw replies.
    /// </summary>
    public class TaskRemoteSmartCommand : BaseTask
    {
        /// <summary>
        /// Last block number handed out. It is pre-incremented, so the first block is 1, and
        /// ClearAllRequests does not reuse earlier numbers.
        /// </summary>
        private int _blockNumberIndex;

        /// <summary>
        /// Blocks sent, resends included, whose feedback has not arrived yet.
        /// </summary>
        private int _commandsInEnqueue;

        /// <summary>
        /// Running total of failed commands over every feedback, published with each one. Only
        /// ResetSmartDuplineErrorsCounter sets it back to zero.
        /// </summary>
        private int _smartDuplineErrorsCount;

        /// <summary>
        /// A failing block is resent while its request's ResponseInErrorCounter is below this
        /// value, and each resend raises that counter by one.
        /// </summary>
        public int MaxErrorCounter = 2;

        public TaskRemoteSmartCommand() : base("TASK_REMOTE_SMART_COMMAND", 180, true)
        {
            IsReleaseResourcesOnStop = false;
            // Keyed by block number, each entry lives from the first send until the feedback that
            // ends the request.
            Request = new Dictionary<int, RemoteCommandResponsePackage>();
        }

        private Dictionary<int, RemoteCommandResponsePackage> Request { get; }

        protected override void OnInit(BaseTaskParameters parameters)
        {
            // Receives every dispatcher message; the handler keeps only feedback tokens for blocks
            // held in Request.
            RemoteDispatcher.DataReceived += RemoteDispatcher_DataReceived;
        }

        protected override void OnStop(BaseTaskParameters parameters)
        {
            RemoteDispatcher.DataReceived -= RemoteDispatcher_DataReceived;
        }

        protected override void OnStart(BaseTaskParameters parameters)
        {
            // Any other parameter type sends nothing.
            if (!(parameters is StartParameters param))
                return;

            foreach (var cmd in param.GetCommands())
            {
                // The two housekeeping kinds act on the task's own state and never send or answer.
                switch (cmd.Kind)
                {
                    case RemoteCommandKind.ClearAllRequests:
                        // Feedback arriving later for the dropped blocks finds no entry and is
                        // ignored.
                        Request.Clear();
                        _commandsInEnqueue = 0;
                        continue;
                    case RemoteCommandKind.ResetSmartDuplineErrorsCounter:
                        _smartDuplineErrorsCount = 0;
                        continue;
                }

                // A command without frames is answered at once with no replies, so every branch of
                // Answer must cope with an empty list.
                if (!cmd.Frames.Any())
                {
                    Answer(cmd, new List<CommandItem>());
                    continue;
                }

                // Each command becomes one block sent once; retries resend the same block list
                // rather than raising Repeats.
                var blk = new CommandsBlock { BlockNumber = ++_blockNumberIndex, Repeats = 1 };
                blk.AddCommandItems(cmd.ModuleNetwork, cmd.Frames);
                var tosend = new List<CommandsBlock> { blk };
                // The entry is registered before the send, so the feedback lookup can always find
                // it.
                Request[blk.BlockNumber] = new RemoteCommandResponsePackage(tosend, cmd.ModuleNetwork, cmd, SmartDuplineErrors.SendAllCommandsBlock);
                SendMessage(TaskMessageFactory.GetSendSmartDuplineCommands(tosend), tosend);
            }
        }

        private void RemoteDispatcher_DataReceived(object sender, DispatcherDataReceiveArgs e)
        {
            if (!(e.Message.body is TaskMessageBody body) || !(body.Token is SendSmartDuplineCommandsFeedbackToken feedback))
                return;
            // Feedback for an unknown or finished block leaves every counter untouched.
            if (!Request.TryGetValue(feedback.BlockNumber, out var request))
                return;

            var inError = SmartDuplineCommandHelper.GetCommandsInError(feedback);
            // Failures add up across feedbacks, retried ones included, so the published total can
            // exceed the commands of one block.
            _smartDuplineErrorsCount += inError.Count;
            EventSrv.Publish(new Events.SmartDuplineCommandResponseEventModel(feedback.CommandItems, _smartDuplineErrorsCount));

            // Every feedback closes one outstanding send before a resend can open another. With
            // one block outstanding, a retry publishes working=false (count 1 to 0) and then
            // working=true again (count 0 to 1).
            EnqueueFeedback();
            // Without failures, with the budget spent or with IgnoreError, the request ends here,
            // even when some commands failed.
            if (inError.Any()
                && request.ResponseInErrorCounter < MaxErrorCounter
                && request.SdErrorRecoveryMode != SmartDuplineErrors.IgnoreError)
            {
                ++request.ResponseInErrorCounter;
                SendMessage(TaskMessageFactory.GetSendSmartDuplineCommands(request.SendedCmdBlock), request.SendedCmdBlock);
                return;
            }

            // The request is removed before it is answered, using the replies of this last
            // feedback.
            Request.Remove(feedback.BlockNumber);
            Answer(request.RemCommand, feedback.CommandItems);
        }

        private void SendMessage(IMessage message, List<CommandsBlock> blocks)
        {
            // Working=true is published only on the move from zero outstanding blocks.
            if (_commandsInEnqueue == 0)
            {
                EventSrv.Publish(new Events.ControllerIsWorkingEventModel(true));
            }
            _commandsInEnqueue += blocks.Count;
            // Request frames are published only in debug mode, while reply frames are published by
            // the feedback handler every time.
            if (Installation.IsDebugMode)
            {
                foreach (var block in blocks)
                    EventSrv.Publish(new Events.SmartDuplineCommandRequestEventModel(block.CommandItems));
            }
            RemoteDispatcher.Send(message);
        }

        private void EnqueueFeedback()
        {
            // The guard keeps a stray feedback from driving the count below zero. Working=false is
            // published on every feedback that leaves the count at zero, even if it was zero
            // already.
            if (_commandsInEnqueue > 0)
                --_commandsInEnqueue;
            if (_commandsInEnqueue <= 0)
            {
                EventSrv.Publish(new Events.ControllerIsWorkingEventModel(false));
            }
        }

        /// <summary>
        /// Publishes the answer of a request from the replies of its frames (in the order they were
        /// sent; the four data bytes of each reply come before its check byte).
        /// </summary>
        private void Answer(RemoteCommand cmd, List<CommandItem> replies)
        {
            // Without a module the list is empty rather than null, so the V8 events always get a
            // list.
            var modules = cmd.Module != null ? new List<IModule> { cmd.Module } : new List<IModule>();
            switch (cmd.Kind)
            {
                case RemoteCommandKind.SmartDupline:
                    // With no reply, five zero bytes are published. This is what a command
                    // answered without frames produces.
                    byte[] reply = replies.FirstOrDefault()?.Reply ?? new byte[5];
                    EventSrv.Publish(new SendSmartDuplineEventModel(reply[0], reply[1], reply[2], reply[3], reply[4]));
                    break;
                case RemoteCommandKind.V8SmartDupline:
                    EventSrv.Publish(new SmartDuplineReplayEventModel(replies));
                    break;
                case RemoteCommandKind.EchoArray:
                    EventSrv.Publish(new EchoArrayUpdateEventModel(new Dictionary<int, ChartsPoint>(), RawValues(replies)));
                    break;
                case RemoteCommandKind.EchoImage:
                    EventSrv.Publish(new EchoImageUpdateEventModel(new Dictionary<int, ChartsPoint>(), RawValues(replies)));
                    break;
                case RemoteCommandKind.EchoMask:
                    EventSrv.Publish(new EchoMaskUpdateEventModel(new Dictionary<int, ChartsPoint>(), RawValues(replies)));
                    break;
                case RemoteCommandKind.AllGraphs:
                    // Image (32 frames), array (5) and mask (4), in the order the factory queued them.
                    var image = RawValues(replies.Take(32).ToList());
                    var array = RawValues(replies.Skip(32).Take(5).ToList());
                    var mask = RawValues(replies.Skip(37).ToList());
                    // IsForFile chooses a single file-generation event instead of the three chart
                    // updates.
                    if (cmd.IsForFile)
                    {
                        EventSrv.Publish(new EchoAllFileGenerationEventModel(cmd.Module, image, array, mask));
                    }
                    else
                    {
                        EventSrv.Publish(new EchoImageUpdateEventModel(new Dictionary<int, ChartsPoint>(), image));
                        EventSrv.Publish(new EchoArrayUpdateEventModel(new Dictionary<int, ChartsPoint>(), array));
                        EventSrv.Publish(new EchoMaskUpdateEventModel(new Dictionary<int, ChartsPoint>(), mask));
                    }
                    break;
                case RemoteCommandKind.LaneSensorAboveMode:
                    // The two reads give the new, calibrated and difference words, low byte first: no file gives
                    // their layout, so they are read as the echo mask reads its raw bytes.
                    var above = RawValues(replies);
                    // Six data bytes mean at least two replies. Each word is low byte + high byte
                    // * 256, so 0x10 then 0x02 gives 16 + 2*256 = 528.
                    if (above.Count >= 6)
                        EventSrv.Publish(new LaneSensorAboveModeEventModel(above[0] + above[1] * 256, above[2] + above[3] * 256, above[4] + above[5] * 256));
                    break;
                case RemoteCommandKind.ModuleDiagnostic:
                    var first = replies.FirstOrDefault();
                    // Without a valid first answer, nothing is published for the diagnostic.
                    if (first != null && SmartDuplineCommandHelper.IsSmartDuplineAnswerValid(first.Request, first.Reply))
                    {
                        // Each flag set in the first data byte becomes one boolean of the event.
                        var diag = (DiagnosticByteEnum)first.Reply[0];
                        EventSrv.Publish(new ModuleCpInErrorEventModel(cmd.Module,
                            diag.HasFlag(DiagnosticByteEnum.BIT1_DIAG_POW_VOLTAGE_DROP),
                            diag.HasFlag(DiagnosticByteEnum.BIT2_DIAG_DUP_VOLTAGE_DROP),
                            diag.HasFlag(DiagnosticByteEnum.BIT3_DIAG_BASE_HOLDER_FAULT),
                            diag.HasFlag(DiagnosticByteEnum.BIT4_DIAG_LOCAL_BUTTON_FAULT),
                            diag.HasFlag(DiagnosticByteEnum.BIT5_DIAG_CAL),
                            diag.HasFlag(DiagnosticByteEnum.BIT6_DIAG_SENSOR),
                            diag.HasFlag(DiagnosticByteEnum.BIT7_DIAG_CROSS_TALK)));
                    }
                    break;
                case RemoteCommandKind.RefreshData:
                    var status = replies.FirstOrDefault();
                    // The status is published only from a valid answer, but the property update
                    // below is published every time, even when the module is null.
                    if (status != null && SmartDuplineCommandHelper.IsSmartDuplineAnswerValid(status.Request, status.Reply))
                    {
                        EventSrv.Publish(new ModuleCarparkStatusEventModel(cmd.Module, status.Reply[0]));
                    }
                    EventSrv.Publish(new ModulePropertyUpdateEventModel(cmd.Module));
                    break;
                case RemoteCommandKind.SetEchoMask:
                case RemoteCommandKind.WriteData:
                    // Without a module, nothing is published.
                    if (cmd.Module != null)
                        EventSrv.Publish(new ModulePropertyUpdateEventModel(cmd.Module));
                    break;
                // The read, write, diagnostic and calibrate events take the module list, and the
                // peak and chart events take the module itself, which may be null.
                case RemoteCommandKind.V8ReadSensorData:
                    EventSrv.Publish(new DataReadCompletedEventModel(modules));
                    break;
                case RemoteCommandKind.V8WriteSensorData:
                    EventSrv.Publish(new DataWriteEventModel(modules));
                    break;
                case RemoteCommandKind.V8ReadSensorDiagnostic:
                    EventSrv.Publish(new ReadDiagnosticEventModel(modules));
                    break;
                case RemoteCommandKind.V8CalibrateSensor:
                    EventSrv.Publish(new CalibrateSensorEventModel(modules));
                    break;
                case RemoteCommandKind.V8ReadPeakData:
                    EventSrv.Publish(new ReadPeakDataEventModel(cmd.Module));
                    break;
                case RemoteCommandKind.V8ReadChartData:
                    EventSrv.Publish(new ReadChartDataEventModel(cmd.Module));
                    break;
            }
        }

        /// <summary>
        /// The data bytes of the replies, numbered from 0 in the order they came.
        /// </summary>
        private static Dictionary<int, int> RawValues(List<CommandItem> replies)
        {
            // Two 5-byte replies give keys 0 to 7 with both check bytes left out. Using
            // values.Count as the next key keeps the numbering gap-free when a reply is shorter
            // than four bytes.
            var values = new Dictionary<int, int>();
            foreach (var item in replies)
            {
                foreach (byte value in item.Reply.Take(4))
                {
                    values[values.Count] = value;
                }
            }
            return values;
        }

        protected override void OnError(BaseTaskParameters parameters) { }

        protected override void OnResume(BaseTaskParameters parameters) { }

        protected override void OnSuspend(BaseTaskParameters parameters) { }

        protected override void OnSchedulerElapsed() { }
    }
}
