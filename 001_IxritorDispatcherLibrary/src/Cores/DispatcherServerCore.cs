/*
 * Runs the dispatcher server. One subscriber per item creator receives subscription messages, and
 * each accepted subscription gets its own process instance, which carries messages to and from
 * that process. A process moves through three lists guarded by _subscribersLock. It enters
 * WaitingConnection when it subscribes and moves to AllSubscriptions once its endpoint connects.
 * It goes to WaitingDestruction after it unsubscribes or is replaced by a process of the same
 * name. Incoming messages are split into destinations, which the server either handles itself (log
 * and quit) or forwards to the named process. A process is taken off every list and disposed when
 * it disconnects or faults, or when it is unsubscribed and its queue is empty.
 */
using Ixritor.Dispatcher.Library.Common;
using Ixritor.Dispatcher.Library.Cores.Creators;
using Ixritor.Dispatcher.Library.Disposing;
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Messages.v1;
using Ixritor.Dispatcher.Library.Json.Messages.v1.Header;
using Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Ixritor.Dispatcher.Library.Loggers;
using Ixritor.Dispatcher.Library.Subscribers;
using Ixritor.Dispatcher.Library.Endpoints.Strategies;
using Ixritor.Dispatcher.Library.MessageHelpers;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System;

namespace Ixritor.Dispatcher.Library.Cores
{
    internal class DispatcherServerCore : DisposableObject, IDispatcherServerCore
    {
        /// <summary>
        /// Built once in the constructor and materialised with ToList, so Run and disposal work on
        /// the same subscriber objects.
        /// </summary>
        protected readonly IEnumerable<ISubscriberInstance> _subscribers;
        protected ISubscribedProcessList WaitingConnection { get; private set; }
            = new SubscribedProcessList();
        protected ISubscribedProcessList AllSubscriptions { get; private set; }
            = new SubscribedProcessList();
        protected ISubscribedProcessList WaitingDestruction { get; private set; }
            = new SubscribedProcessList();
        private object _subscribersLock = new object();
        /// <summary>
        /// Post-increment, so the first id GetNextId returns is 0.
        /// </summary>
        private long _nextId;
        protected IDispatcherLogger Logger { get; private set; }

        public string ServerName { get; private set; }
        public Action<IDispatcherServerCore> OnStopServerRequest { get; set; }

        private RunnableTaskHelper _taskHelper;
        private CancellationToken CancelToken => _taskHelper?.CancelToken ?? CancellationToken.None;

        public DispatcherServerCore(
            string serverName,
            IEnumerable<ICoreItemCreator> subscriberItemCreators,
            IDispatcherLogger logger = null)
        {
            ServerName = serverName;
            Logger = logger ?? DispatcherLoggerFactory.GetEmptyLogger();

            _subscribers = subscriberItemCreators
                .Select(creator =>
                    SubscribeFactory.GetSubscriber(
                        creator.SubscribeSocketName,
                        this,
                        creator.EndpointCreator)
                )
                .ToList();
        }

        #region ISUBSCRIBE_HOST

        public void OnNewSubscription(
            ISubscriberInstance subscriber,
            string subscribeProcessName,
            string subscribeSocketName,
            IMessage subscribeMsg)
        {
            Console.WriteLine($"New subscription: {subscribeProcessName} on {subscribeSocketName}");
            // Insert in waiting list if not exists
            ISubscribedProcessInstance newProcess = null;
            // The lock makes the duplicate check and the insert one step, so two subscriptions
            // with the same process name arriving together cannot both be added.
            lock (_subscribersLock)
            {
                // Only WaitingConnection is checked. A name already in AllSubscriptions is
                // accepted again, and OnProcessEndpointConnected later replaces the older process.
                if (WaitingConnection.ProcessByName(subscribeProcessName) == null)
                {
                    // Create new process connector, including its comm pool
                    newProcess = SubscribeFactory.GetSubscribedProcess(
                        this,
                        subscribeProcessName,
                        subscriber.ItemCreator,
                        subscribeSocketName);
                    WaitingConnection.AddOrReplace(subscribeProcessName, newProcess);
                }
                else
                {
                    Console.WriteLine($"Duplicated subscription on {subscribeSocketName}: skipped");
                    return;
                }
            }

            // Send successful subscription message to the new created endpoint
            var subscriptionAckMsg = CommonMsgTypesFactory.GetSubscribeMessage(
                    subscribeProcessName,
                    newProcess.EndpointName,
                    KindTypes.REQ)
                .SetAsReplyTo(subscribeMsg);
            // The acknowledgment is only appended to the queue of the new process. It can go out
            // once the endpoint connects and OnProcessEndpointConnected calls TryWriteNextMessage.
            newProcess.AppendMessageToSend(subscriptionAckMsg);

            // The process's Run is started without awaiting, so this callback returns while the
            // new process waits for its connection.
            Console.WriteLine($"{DateTime.Now.ToLongTimeString()}: Subscription process {subscribeProcessName} correctly created");
            // Start listening
            Task.Run(() => newProcess.Run(CancelToken), CancelToken);
        }

        public void OnUnsubscription(ISubscriberInstance subscriber, string unsubscribeProcessName, IMessage unsubscribeMsg)
        {
            // A name not in AllSubscriptions is ignored without any reply, so only connected
            // processes can unsubscribe.
            var process = AllSubscriptions.ProcessByName(unsubscribeProcessName);
            if (process != null)
            {
                var msg = $"Deleted process {unsubscribeProcessName} from dispatcher";
                var replyMsg = CommonMsgTypesFactory.GetLogMessage(
                        unsubscribeProcessName,
                        msg,
                        string.Empty,
                        MsgBodyLog.LogLevel.INFO,
                        KindTypes.REQ)
                    .SetAsAckTo(unsubscribeMsg);
                // The process is moved to WaitingDestruction instead of being disposed, so this
                // reply can still be sent. DisposeProcessIfUnsubscribed disposes it after a send
                // once its queue is empty.
                process.SendMessage(replyMsg);
                lock (_subscribersLock)
                {
                    AllSubscriptions.Remove(process);
                    WaitingDestruction.Add(process);
                }

                Console.WriteLine($"Correctly deleted process {unsubscribeProcessName}");
            }
        }

        public void OnHostStopRequest(
            ISubscriberInstance subscriber,
            IMessage quitMsg,
            string rawMsg)
        {
            Stop();
        }

        public void OnInvalidSubscriptionMsg(
            ISubscriberInstance subscriber,
            string errorDescription,
            string rawMsg)
        {
            Console.WriteLine($"{errorDescription}: {rawMsg}");
            Logger.LogMessage(errorDescription, rawMsg, MsgBodyLog.LogLevel.INFO);
        }

        public void OnProcessEndpointConnected(ISubscribedProcessInstance process)
        {
            Console.WriteLine($"{DateTime.Now.ToLongTimeString()}: Subscription endpoint {process.SubscribedName} connected");
            lock (_subscribersLock)
            {
                WaitingConnection.Remove(process);
                // Example: if a reconnecting process named X connects while an older X is listed,
                // the older X is returned here and queued in WaitingDestruction.
                var existingProcess = AllSubscriptions.AddOrReplace(process.SubscribedName, process);
                // If a process with same name already exists, previous endpoint is destroyed
                if (existingProcess != null)
                {
                    Console.WriteLine($"Duplicated process name {process.SubscribedName}: earlier subscription was replaced");
                    WaitingDestruction.Add(existingProcess);
                }
            }

            // Send startup commands to new endpoint, if any
            process.TryWriteNextMessage();
        }

        public void OnProcessEndpointDisconnected(ISubscribedProcessInstance process)
        {
            Console.WriteLine($"{DateTime.Now.ToLongTimeString()}: Subscription endpoint {process.SubscribedName} disconnected");
            // A process that disconnects or faults is dropped from every list and disposed at
            // once, without waiting for its queued messages.
            DisposeSubscribedProcess(process);
        }

        public void OnProcessEndpointFault(ISubscribedProcessInstance process)
        {
            Console.WriteLine($"{DateTime.Now.ToLongTimeString()}: Subscription endpoint {process.SubscribedName} faulted");
            DisposeSubscribedProcess(process);
        }

        #endregion ISUBSCRIBE_HOST

        #region IENDPOINT_HOST

        public void OnValidIncomingMsg(
            ISubscribedProcessInstance receiverProcess,
            IMessage incomingMsg,
            string rawMsg)
        {
            // Each destination is handled on its own. In a multicast some destinations may be
            // handled by the server, some forwarded and some answered with an error.
            var destinations = ExtractMsgDestinations(receiverProcess, incomingMsg);
            foreach (var destination in destinations)
            {
                // REACT TO MESSAGE AIMED TO DISPATCHER, MANAGE EXTERNAL SUBSCRIBERS IF NONE OF ABOVE
                if (destination == ServerName)
                {
                    // React to incoming message
                    switch (incomingMsg.type)
                    {
                        // A log body sent to the server is logged as "user (system)". A log
                        // message whose body is not MsgBodyLog is dropped without being logged.
                        case "log":
                            if (incomingMsg.body is MsgBodyLog body)
                            {
                                var message = $"{body.UserMessage} ({body.SystemMessage})";
                                Logger.LogMessage(incomingMsg, message, rawMsg, body.Level);
                            }
                            // continue skips the forwarding below, so destination ServerName is
                            // never looked up among the subscriptions.
                            continue;

                        default:
                            // Any other type is checked for a valid quit message, which stops the
                            // server. Otherwise the message is logged as unsupported.
                            if (incomingMsg.IsValidQuitMsg())
                            {
                                Stop();
                            }
                            else
                            {
                                Logger.LogMessage(incomingMsg, "Message type not supported", rawMsg, MsgBodyLog.LogLevel.INFO);
                            }
                            continue;
                    }
                }

                // REACT TO MESSAGE FORWARDING TO EXTERNAL SUBSCRIBERS
                var processToWrite = AllSubscriptions.ProcessByName(destination);
                // An unknown destination is answered with an error message queued to the sender
                // and is logged. Other destinations of the same message are still processed.
                if (processToWrite == null)
                {
                    #region ACT AS IF DESTINATION UNKNOWN

                    Console.WriteLine($"Destination unknown: {destination}");
                    Console.WriteLine($"Enqueue error message to process {receiverProcess.SubscribedName}");
                    receiverProcess.SendErrorMessageToSelf(
                        "Unknown destination process",
                        "Dispatcher.ListenAll, processToWrite = null",
                        incomingMsg);
                    Logger.LogMessage(incomingMsg, $"Destination unknown: {destination}", rawMsg, MsgBodyLog.LogLevel.INFO);

                    #endregion ACT AS IF DESTINATION UNKNOWN
                }
                else
                {
                    // The raw text is forwarded together with the parsed message.
                    processToWrite.ForwardMessage(rawMsg, incomingMsg);
                }
            }
        }

        /// <summary>
        /// Examples: "*" from A, with A, B and C subscribed, gives B and C; "B;;C" gives B and C
        /// because empty entries are removed; "B" gives only B. A broadcast result is a deferred
        /// query over AllSubscriptions, which is evaluated when the caller enumerates it.
        /// </summary>
        private IEnumerable<string> ExtractMsgDestinations(ISubscribedProcessInstance receiverProcess, IMessage msg)
        {
            var destination = msg.HeaderV1().destination;
            Console.WriteLine($"Destination: {destination}");

            IEnumerable<string> destinations;

            if (destination == "*")
            {
                Console.WriteLine("BROADCAST");
                destinations = AllSubscriptions
                    .Where(x => x.SubscribedName != receiverProcess.SubscribedName)
                    .Select(x => x.SubscribedName);
            }
            else
            {
                var multicastSplitDestinations = destination.Contains(';');
                if (multicastSplitDestinations)
                {
                    Console.WriteLine("MULTICAST");
                    destinations = destination.Split(new char[] { ';' },
                        StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    Console.WriteLine("UNICAST");
                    destinations = new string[] { destination };
                }
            }

            return destinations;
        }

        public void OnMalformedIncomingMsg(
            ISubscribedProcessInstance receiverProcess,
            string rawMsg)
        {
            Logger.LogMessage(
                $"{receiverProcess.SubscribedName}: Message malformed",
                rawMsg,
                MsgBodyLog.LogLevel.INFO);
        }

        /// <summary>
        /// After each successful send, a process in WaitingDestruction is disposed once its queue
        /// is empty.
        /// </summary>
        public void OnSendMsgSucceeded(
            ISubscribedProcessInstance senderProcess,
            IMessage succeededMsg,
            string rawMsg)
        {
            DisposeProcessIfUnsubscribed(senderProcess);
        }

        public void OnSendMsgFailed(
            ISubscribedProcessInstance senderProcess,
            IMessage failedMsg,
            string rawMsg)
        {
            // The disposal check runs first, before any error reply is attempted below.
            DisposeProcessIfUnsubscribed(senderProcess);

            var receiver = senderProcess.SubscribedName;
            var responderName = failedMsg.HeaderV1().source;
            // Failed messages whose source is the server are only logged and written to the
            // console; no further error message is sent for them.
            if (responderName == ServerName)
            {
                var errorMsg = $"{responderName}: Error message has not been received by {receiver}";
                Logger.LogMessage(failedMsg, errorMsg, rawMsg, MsgBodyLog.LogLevel.INFO);
                Console.WriteLine(errorMsg);
                return;
            }

            // Otherwise the source process, if it is still subscribed, gets an error naming the
            // receiver that failed. If the source is not found, only a console line is written.
            var responder = AllSubscriptions.ProcessByName(responderName);
            if (responder != null)
            {
                var errorMsg = $"Error fowarding message to {receiver}";
                responder.SendErrorMessageToSelf(errorMsg, "Dispatcher.ListenAll", failedMsg);
                Logger.LogMessage(failedMsg, errorMsg, rawMsg, MsgBodyLog.LogLevel.INFO);
                Console.WriteLine(errorMsg);
                return;
            }

            Console.WriteLine("Source not found to responde error message");
        }

        #endregion IENDPOINT_HOST

        #region IMESSAGE_SOURCE

        public long GetNextId() => _nextId++;

        public string GetProcessName() => ServerName;

        #endregion IMESSAGE_SOURCE

        protected override void DisposeManagedComponents()
        {
            // Subscribers are disposed first. The processes from all three lists are then copied
            // under the lock and disposed from the copy, so DisposeSubscribedProcess can remove
            // each one without changing a list that is being enumerated.
            _subscribers.ToList().ForEach(subscriber => DisposeSubscriber(subscriber));

            List<ISubscribedProcessInstance> allProcesses = null;
            lock (_subscribersLock)
            {
                allProcesses = WaitingConnection
                    .Concat(AllSubscriptions)
                    .Concat(WaitingDestruction)
                    .ToList();

            }
            allProcesses.ForEach(process => DisposeSubscribedProcess(process));
        }

        private void DisposeSubscriber(ISubscriberInstance subscriber)
        {
            (subscriber as IDisposable)?.Dispose();
        }

        /// <summary>
        /// The process is removed from all three lists under the lock, so callers need not know
        /// which stage it is in. Dispose runs after the lock is released.
        /// </summary>
        private void DisposeSubscribedProcess(ISubscribedProcessInstance process)
        {
            lock (_subscribersLock)
            {
                WaitingConnection.Remove(process);
                AllSubscriptions.Remove(process);
                WaitingDestruction.Remove(process);
            }
            (process as IDisposable)?.Dispose();
        }

        private void DisposeProcessIfUnsubscribed(ISubscribedProcessInstance senderProcess)
        {
            // Both conditions are needed. Only unsubscribed or replaced processes are in
            // WaitingDestruction, and waiting for HasMessagesToSend to become false lets queued
            // messages, such as the unsubscription reply, go out first.
            if (WaitingDestruction.Contains(senderProcess) && !senderProcess.HasMessagesToSend)
            {
                Console.WriteLine($"Disposing unsubscribed process: {senderProcess.SubscribedName}");
                DisposeSubscribedProcess(senderProcess);
            }
        }

        public async Task Run(CancellationToken? cancelToken = null)
        {
            // Run must come before Stop, which uses _taskHelper.
            _taskHelper = new RunnableTaskHelper(cancelToken);

            // Each subscriber runs on its own task, and Run completes only when all of them have
            // finished.
            await Task.WhenAll(
                _subscribers.Select(subscriber => Task.Run(() => subscriber.Run(CancelToken), CancelToken))
            );
        }

        public void Stop()
        {
            // The consumer is notified before the tasks are stopped.
            OnStopServerRequest?.Invoke(this); // Let ServerCore consumer perform other actions (if defined)
            _taskHelper.StopAllTasks();
        }
    }
}
