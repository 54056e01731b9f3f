/*
 * Turns discovery start/stop and module-address setup commands into numbered Smart Dupline command
 * blocks, sends them through the remote dispatcher and tracks each block until its feedback
 * arrives. OnStart builds one block per command and records it in Request with its error recovery
 * mode before sending. Feedback tokens received from the dispatcher are matched to Request by
 * block number; clean feedback completes the block, failed commands are resent until the retry
 * limit is hit. CommandsInEnqueue counts blocks awaiting feedback and drives the
 * controller-working event on and off. OnInit must run before feedback can be handled, and OnStop
 * detaches the handlers.
 */
using Dispatcher.Library.Json.Messages;
using NLog;
using System;
using System.Linq;
using System.Collections.Generic;
using FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands.RemoteCommands;
using FENTATIA.Remote.SmartCommands;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Helpers;

namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands
{
    public class TaskRemoteSmartCommand : BaseTask
    {
        #region private var(s)
        /// <summary>
        /// Pre-incremented by every GenerateCommand, so the first block is numbered 1 and each
        /// later block gets the next number.
        /// </summary>
        private int _blockNumberIndex = 0;
        #endregion private var(s)

        #region properties

        /// <summary>
        /// Blocks sent and not yet answered: SendMessage adds the number of blocks sent,
        /// ManageEnqueueFeedback takes one away and never goes below zero.
        /// </summary>
        private int CommandsInEnqueue { get; set; }

        /// <summary>
        /// Retry limit per package: with 2, a package with ResponseInErrorCounter 0 or 1 is resent
        /// and its counter raised, while a third error response (counter 2) is given up.
        /// </summary>
        public int MaxErrorCounter = 2;
 
        #endregion properties

        #region Constructor(s)
        public TaskRemoteSmartCommand() : base("TASK_REMOTE_SMART_COMMAND", 180, true)
        {
            IsReleaseResourcesOnStop = false;
            // Created here so OnStart and feedback handling always find a dictionary keyed by
            // block number.
            Request = new Dictionary<int, RemoteCommandResponsePackage>();
        }
        #endregion Constructor(s)

        /// <summary>
        /// Each entry holds the blocks sent, the network, the originating command, the recovery
        /// mode, the error response counter and the commands already answered correctly.
        /// </summary>
        private Dictionary<int, RemoteCommandResponsePackage> Request { get; set; }

        #region public method(s)
        #endregion public method(s)

        #region protected method(s)

        protected override void OnError(BaseTaskParameters parameters) { }

        protected override void OnInit(BaseTaskParameters parameters)
        {
            // The same handlers are removed in OnStop, so feedback is only processed between init
            // and stop.
            RemoteDispatcher.DataReceived += RemoteDispatcher_DataReceived;
            RemoteDispatcher.Disconnected += RemoteDispatcher_Disconnected;
        }

        protected override void OnStop(BaseTaskParameters parameters)
        {
            RemoteDispatcher.DataReceived -= RemoteDispatcher_DataReceived;
            RemoteDispatcher.Disconnected -= RemoteDispatcher_Disconnected;
        }

        #endregion protected method(s)

        #region private method(s)

        /// <summary>
        /// Only feedback tokens inside a TaskMessageBody are handled; every other message is
        /// ignored.
        /// </summary>
        private void RemoteDispatcher_DataReceived(object sender, DispatcherDataReceiveArgs e)
        {
            TaskMessageBody body = e.Message.body as TaskMessageBody;
            if (body == null) return;

            if (body.Token is SendSmartDuplineCommandsFeedbackToken)
            {
                ManageFeedbackToken(body.Token as SendSmartDuplineCommandsFeedbackToken);
            }
        }

        /// <summary>
        /// Cumulative over every feedback handled by this task instance; nothing in this class
        /// resets it.
        /// </summary>
        private int SmartDuplineErrorsCount { get; set;}   

        private void ManageFeedbackToken(SendSmartDuplineCommandsFeedbackToken sendSmartDuplineCommandsFeedbackToken)
        {
            bool removeReq = true;

            List<byte[]> cmdInError = SmartDuplineCommandHelper.GetCommandsInError(sendSmartDuplineCommandsFeedbackToken);
            List<CommandItem> validTransactions = SmartDuplineCommandHelper.GetValidResponse(sendSmartDuplineCommandsFeedbackToken);

            // The error count and the published response are updated even when the block number is
            // not in Request.
            SmartDuplineErrorsCount += cmdInError.Count;

            EventSrv.Publish(new SmartDuplineCommandResponseEventModel(sendSmartDuplineCommandsFeedbackToken.CommandItems, SmartDuplineErrorsCount));

            bool isAnyCmdInError = cmdInError.Any();
            
            // ManageResponseInError returns true only when it gives up on the block (limit reached
            // or IgnoreError mode); after a resend, or for an unknown block, it returns false and
            // the rest is skipped.
            if (isAnyCmdInError)
                removeReq = ManageResponseInError(cmdInError, validTransactions, sendSmartDuplineCommandsFeedbackToken.BlockNumber);

            // Entered for clean feedback, or for erroneous feedback that was given up on, and only
            // if the block is still tracked.
            if ((!isAnyCmdInError || removeReq) && Request.ContainsKey(sendSmartDuplineCommandsFeedbackToken.BlockNumber))
            {
                RemoteCommandResponsePackage reqType = Request[sendSmartDuplineCommandsFeedbackToken.BlockNumber];
                // After a retry in single-command mode the feedback holds only the retried
                // commands, so the commands that succeeded earlier are appended to give the whole
                // block.
                if (reqType.ResponseInErrorCounter > 0 && reqType.SdErrorRecoveryMode == SmartDuplineErrors.SendOnlySingleSmartDuplineCommand)
                {
                    sendSmartDuplineCommandsFeedbackToken.CommandItems.AddRange(reqType.CommandsNotInError);
                }
                // Only address setup answers go on to TranslateAnswere.
                if (reqType.RemCommand is SetupModuleAddress)
                {
                    TranslateAnswere(reqType.RemCommand as SetupModuleAddress, sendSmartDuplineCommandsFeedbackToken, reqType.Network);
                }

                // Only clean feedback completes the block here; a given-up block was already
                // counted down inside ManageResponseInError.
                if (!cmdInError.Any())
                {
                    ManageEnqueueFeedback(sendSmartDuplineCommandsFeedbackToken.BlockNumber);
                }
            }
        }

        private bool ManageResponseInError(List<byte[]> cmdInError, List<CommandItem> validTransactions, int blockNumber)
        {
            bool removeReq = false;
            if (Request.ContainsKey(blockNumber))
            {
                RemoteCommandResponsePackage actualRequest = Request[blockNumber];
                // IgnoreError mode never retries, whatever the counter.
                if (actualRequest.ResponseInErrorCounter < MaxErrorCounter && actualRequest.SdErrorRecoveryMode != SmartDuplineErrors.IgnoreError)
                {
                    // Counts the failed response as answered without dropping the request, and
                    // SendMessage below adds the resent blocks back. Example: with one block
                    // pending, the counter goes 1 to 0 (working false) and then back to 1 (working
                    // true).
                    ManageEnqueueFeedback(blockNumber, true);
                    // Kept so a later clean reply can be completed with these commands.
                    actualRequest.CommandsNotInError.AddRange(validTransactions);
                    ++actualRequest.ResponseInErrorCounter;

                    // Must run before the package is replaced below, because the current mode
                    // decides whether the whole block or only the failed commands are resent.
                    List<CommandsBlock> tosend = GetCommandBlockToSendBack(actualRequest, cmdInError, blockNumber);

                    IMessage msg = TaskMessageFactory.GetSendSmartDuplineCommands(tosend);

                    // The first retry in whole-block mode resends the original block and then
                    // swaps in a fresh package in single-command mode, so any later retry sends
                    // only failed commands; the counter and valid commands gathered on the old
                    // package are dropped with it.
                    if (actualRequest.SdErrorRecoveryMode == SmartDuplineErrors.SendAllCommandsBlock)
                    {
                        Request.Remove(blockNumber);
                        if (!Request.ContainsKey(blockNumber))
                            Request.Add(blockNumber, new RemoteCommandResponsePackage(actualRequest.SendedCmdBlock, actualRequest.Network, actualRequest.RemCommand, SmartDuplineErrors.SendOnlySingleSmartDuplineCommand));
                    }

                    SendMessage(msg, tosend.Count);
                }
                else
                {
                    // Giving up: the block is counted down but its entry stays in Request for the
                    // caller.
                    ManageEnqueueFeedback(blockNumber, true);
                    removeReq = true;
                }
            }
            return removeReq;
        }

        /// <summary>
        /// Whole-block mode returns the original list as it is. Otherwise it builds a single block
        /// with repeats 1 and the same block number, so its feedback maps back to the same Request
        /// entry; each failed byte command is widened to ints, e.g. {0x01, 0xFF} becomes {1, 255}.
        /// </summary>
        private List<CommandsBlock> GetCommandBlockToSendBack
            (RemoteCommandResponsePackage reqType, List<byte[]> cmdInError, int blockNumber)
        {
            if (reqType.SdErrorRecoveryMode == SmartDuplineErrors.SendAllCommandsBlock)
                return reqType.SendedCmdBlock;

            List<int[]> cmdToSend = new List<int[]>();
            foreach (byte[] cmd in cmdInError)
            {
                cmdToSend.Add(cmd.Select(x => (int)x).ToArray());
            }

            List<CommandsBlock> blks = new List<CommandsBlock>();
            CommandsBlock blk = new CommandsBlock();
            blk.Repeats = 1;
            blk.BlockNumber = blockNumber;
            blk.AddCommandItems(reqType.Network, cmdToSend);
            blks.Add(blk);

            return blks;
        }

        private void SendMessage(IMessage messageToSend, int blockNumbers)
        {
            // The working event fires only on the step from nothing pending to something pending,
            // not on every send.
            if (CommandsInEnqueue == 0 && blockNumbers > 0)
            {
                EventSrv.Publish(new ControllerIsWorkingEventModel(true));
            }
            CommandsInEnqueue += blockNumbers;
            // In debug mode the command items of each request block are published before sending,
            // and only when the message carries an input token.
            if (Installation.IsDebugMode)
            {
                TaskMessageBody messageBuffer = messageToSend.body as TaskMessageBody;
                if (messageBuffer != null)
                {
                    // Invio Request Payload
                    SendSmartDuplineCommandsInputToken requestToken = messageBuffer.Token as SendSmartDuplineCommandsInputToken;
                    if (requestToken != null)
                    {
                        foreach (var CommandBlock in requestToken.Blocks)
                            EventSrv.Publish(new SmartDuplineCommandRequestEventModel(CommandBlock.CommandItems));
                    }
                }
            }
            RemoteDispatcher.Send(messageToSend);
        }

        /// <summary>
        /// ignoreRemoveRiquest keeps the Request entry so a retry can still find it. The
        /// working-off event is published whenever the counter ends at zero, even if it was already
        /// zero.
        /// </summary>
        public void ManageEnqueueFeedback(int blockNumber, bool ignoreRemoveRiquest = false)
        {
            if (!ignoreRemoveRiquest)
                Request.Remove(blockNumber);     // rimozione della richiesta effettuata.

            if (CommandsInEnqueue > 0)
                --CommandsInEnqueue;

            if (CommandsInEnqueue <= 0)
            {
                EventSrv.Publish(new ControllerIsWorkingEventModel(false));
            }
        }

        /// <summary>
        /// A disconnect leaves pending requests and CommandsInEnqueue unchanged.
        /// </summary>
        private void RemoteDispatcher_Disconnected(object sender, DispatcherConnectArgs e)
        { }

        protected override void OnResume(BaseTaskParameters parameters) { }

        protected override void OnSchedulerElapsed() { }

        protected override void OnSuspend(BaseTaskParameters parameters) { }

        /// <summary>
        /// Parameters of any other type are ignored. Each command is matched by its runtime type
        /// and sent as its own block and message; types other than these four are skipped.
        /// </summary>
        protected override void OnStart(BaseTaskParameters parameters)
        {
            StartParameters param = parameters as StartParameters;
            if (param == null) 
                return;

            foreach (var cmd in param.GetCommands())
            {
                if (cmd is StartDiscovery)
                    GenerateCommand(cmd as StartDiscovery);
                else if (cmd is StartNewDiscovery)
                    GenerateCommand(cmd as StartNewDiscovery);
                else if (cmd is StopDiscovery)
                    GenerateCommand(cmd as StopDiscovery);
                else if (cmd is SetupModuleAddress)
                    GenerateCommand(cmd as SetupModuleAddress);
            }
        }

        /// <summary>
        /// True when the reply does not validate against its request.
        /// </summary>
        private bool IsResponseInError(CommandItem rep)
        {
            return !SmartDuplineCommandHelper.IsSmartDuplineAnswerValid(rep.Request, rep.Reply);
        }

        private void TranslateAnswere(SetupModuleAddress setupModuleAddress, SendSmartDuplineCommandsFeedbackToken feedback, int network)
        {
            foreach (var rep in feedback.CommandItems)
            {
                bool response = IsResponseInError(rep);
            }
        }
        
        /// <summary>
        /// Registers the block in Request before sending so its feedback finds the entry. If the
        /// block number were already present, the old entry is kept but the message is still sent.
        /// New blocks start in whole-block recovery mode.
        /// </summary>
        private void GenerateCommand(StartDiscovery startDiscovery)
        {
            List<CommandsBlock> tosend = new List<CommandsBlock>();
            CommandsBlock blk = new CommandsBlock() { BlockNumber = ++_blockNumberIndex };
            blk.AddCommandItems(startDiscovery.ModuleNetwork, GetSmartDuplineRequestStartDiscovery(startDiscovery));
            tosend.Add(blk);

            if (!Request.ContainsKey(blk.BlockNumber))
                Request.Add(blk.BlockNumber, new RemoteCommandResponsePackage(tosend, startDiscovery.ModuleNetwork, startDiscovery, SmartDuplineErrors.SendAllCommandsBlock));
            IMessage msg = TaskMessageFactory.GetSendSmartDuplineCommands(tosend);

            SendMessage(msg, tosend.Count);
        }

        /// <summary>
        /// Same pattern as for StartDiscovery, with the new-discovery request.
        /// </summary>
        private void GenerateCommand(StartNewDiscovery startNewDiscovery)
        {
            List<CommandsBlock> tosend = new List<CommandsBlock>();
            CommandsBlock blk = new CommandsBlock() { BlockNumber = ++_blockNumberIndex };
            blk.AddCommandItems(startNewDiscovery.ModuleNetwork, GetSmartDuplineRequestStartNewDiscovery(startNewDiscovery));
            tosend.Add(blk);

            if (!Request.ContainsKey(blk.BlockNumber))
                Request.Add(blk.BlockNumber, new RemoteCommandResponsePackage(tosend, startNewDiscovery.ModuleNetwork, startNewDiscovery, SmartDuplineErrors.SendAllCommandsBlock));
            IMessage msg = TaskMessageFactory.GetSendSmartDuplineCommands(tosend);

            SendMessage(msg, tosend.Count);
        }

        /// <summary>
        /// Same pattern as for StartDiscovery, with the stop-discovery request.
        /// </summary>
        private void GenerateCommand(StopDiscovery stopDiscovery)
        {
            List<CommandsBlock> tosend = new List<CommandsBlock>();
            CommandsBlock blk = new CommandsBlock() { BlockNumber = ++_blockNumberIndex };
            blk.AddCommandItems(stopDiscovery.ModuleNetwork, GetSmartDuplineRequestStopDiscovery(stopDiscovery));
            tosend.Add(blk);

            if (!Request.ContainsKey(blk.BlockNumber))
                Request.Add(blk.BlockNumber, new RemoteCommandResponsePackage(tosend, stopDiscovery.ModuleNetwork, stopDiscovery, SmartDuplineErrors.SendAllCommandsBlock));
            IMessage msg = TaskMessageFactory.GetSendSmartDuplineCommands(tosend);

            SendMessage(msg, tosend.Count);
        }

        /// <summary>
        /// Same pattern as for StartDiscovery; its answers later also pass through
        /// TranslateAnswere.
        /// </summary>
        private void GenerateCommand(SetupModuleAddress setupModuleAddress)
        {
            List<CommandsBlock> tosend = new List<CommandsBlock>();
            CommandsBlock blk = new CommandsBlock() { BlockNumber = ++_blockNumberIndex };
            blk.AddCommandItems(setupModuleAddress.ModuleNetwork, GetSmartDuplineRequestSetupModuleAddress(setupModuleAddress));
            tosend.Add(blk);

            if (!Request.ContainsKey(blk.BlockNumber))
                Request.Add(blk.BlockNumber, new RemoteCommandResponsePackage(tosend, setupModuleAddress.ModuleNetwork, setupModuleAddress, SmartDuplineErrors.SendAllCommandsBlock));
            IMessage msg = TaskMessageFactory.GetSendSmartDuplineCommands(tosend);

            SendMessage(msg, tosend.Count);
        }

        /// <summary>
        /// Same factory call as the new-discovery request except for the second argument, 0 here
        /// and 1 there.
        /// </summary>
        private List<int[]> GetSmartDuplineRequestStartDiscovery(StartDiscovery startDiscovery)
        {
            return new List<int[]>
            {
                SmartDuplineCommandFactory.GetStartDiscoveryCommand(startDiscovery.ModuleAddress, 0).GetRawData()
            };
        }

        private List<int[]> GetSmartDuplineRequestStartNewDiscovery(StartNewDiscovery startNewDiscovery)
        {
            return new List<int[]>
            {
                SmartDuplineCommandFactory.GetStartDiscoveryCommand(startNewDiscovery.ModuleAddress, 1).GetRawData()
            };
        }

        private List<int[]> GetSmartDuplineRequestStopDiscovery(StopDiscovery stopDiscovery)
        {
            return new List<int[]>
            {
                SmartDuplineCommandFactory.GetStopDiscoveryCommand(stopDiscovery.ModuleAddress).GetRawData()
            };
        }

        private List<int[]> GetSmartDuplineRequestSetupModuleAddress(SetupModuleAddress setupModuleAddress)
        {
            List<int[]> rList = new List<int[]>();
            // A module address of 0 is replaced by 250 in the R4 command, while any other address
            // is used as given; e.g. 0 gives GetR4Command(250) and 17 gives GetR4Command(17).
            if (setupModuleAddress.ModuleAddress == 0)
                rList.Add(SmartDuplineCommandFactory.GetR4Command(250).GetRawData());
            else
                rList.Add(SmartDuplineCommandFactory.GetR4Command(setupModuleAddress.ModuleAddress).GetRawData());
            return rList;
        }
        #endregion private method(s)
    }
}
