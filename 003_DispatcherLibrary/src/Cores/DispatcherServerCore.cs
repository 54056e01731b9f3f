/*
 * Server core of the dispatcher. It creates one subscriber per item creator. Each accepted
 * subscription becomes a subscribed process. A process waits in WaitingConnection until its
 * endpoint connects, then joins AllSubscriptions. It moves to WaitingDestruction when it
 * unsubscribes or is replaced, and it is disposed on disconnect, fault, or once its queue is
 * empty. A valid message from a process is routed by its header destination. The server's own name
 * is handled locally (log or quit), "*" broadcasts, a ';'-separated list multicasts, and anything
 * else is unicast. Changes to the three lists are made under _subscribersLock. Run must be called
 * before Stop, because Stop uses the task helper that Run creates.
 */
using Dispatcher.Library.Common;
using Dispatcher.Library.Cores.Creators;
using Dispatcher.Library.Disposing;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Dispatcher.Library.Loggers;
using Dispatcher.Library.MessageHelpers;
using Dispatcher.Library.Subscribers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Dispatcher.Library.Consts;
using static Dispatcher.Library.Json.Messages.v1.Header;

namespace Dispatcher.Library.Cores
{
    public interface IDispatcherServerCore : IExternallyRunnable
    {
        string ServerName { get; }
        Action<IDispatcherServerCore>? OnStopServerRequest { get; set; }
    }

    internal class DispatcherServerCore : DisposableObject, IDispatcherServerCore, ISubscriberHost, ISubscribedProcessHost, IMessageSource
    {
        /// <summary>
        /// Materialized with ToList. Without it, every enumeration would call SubscribeFactory
        /// again and create new subscriber instances.
        /// </summary>
        protected readonly IEnumerable<ISubscriberInstance> _subscribers;
        /// <summary>
        /// WaitingConnection is keyed by process name. OnNewSubscription checks only this list for
        /// duplicates, so a name already in AllSubscriptions can subscribe again. When it connects,
        /// it replaces the older entry.
        /// </summary>
        protected ISubscribedProcessList WaitingConnection { get; private set; } = new SubscribedProcessList();
        protected ISubscribedProcessList AllSubscriptions { get; private set; } = new SubscribedProcessList();
        protected ISubscribedProcessList WaitingDestruction { get; private set; } = new SubscribedProcessList();
        private object _subscribersLock = new object();
        /// <summary>
        /// GetNextId post-increments this field, so the first id handed out is 0.
        /// </summary>
        private long _nextId;
        protected IDispatcherLogger Logger { get; private set; }
        /// <summary>
        /// Null until Run is called.
        /// </summary>
        private RunnableTaskHelper? _taskHelper;

        public DispatcherServerCore(string serverName, IEnumerable<ICoreItemCreator> subscriberItemCreators, IDispatcherLogger? logger = null)
        {
            ServerName = serverName;
            Logger = logger ?? DispatcherLoggerFactory.GetEmptyLogger();
            _subscribers = subscriberItemCreators.Select(creator =>
                        SubscribeFactory.GetSubscriber(creator.SubscribeSocketName, subscriberHost: this, creator.EndpointCreator)).ToList();
        }

        #region ISubscriberHost implementations 

        public void OnNewSubscription(ISubscriberInstance subscriber,
                                      string subscribeProcessName,
                                      string subscribeSocketName,
                                      IMessage subscribeMsg)
        {
            Console.WriteLine("New subscription: " + subscribeProcessName + " on " + subscribeSocketName);

            ISubscribedProcessInstance? subscribedProcess = null;

            // The lock covers only the duplicate check and the insert. The acknowledgement and the
            // start of the process happen after the lock is released.
            lock (_subscribersLock)
                if (WaitingConnection.ProcessByName(subscribeProcessName) == null)
                {
                    subscribedProcess = SubscribeFactory.GetSubscribedProcess(processHost: this,
                                                                              subscribeProcessName,
                                                                              subscriber.ItemCreator,
                                                                              subscribeSocketName);
                    WaitingConnection.AddOrReplace(subscribeProcessName, subscribedProcess);
                }
                else
                {
                    Console.WriteLine("Duplicated subscription on " + subscribeSocketName + ": skipped");
                    return;
                }

            // subscribedProcess is set here because the duplicate branch returned. The reply tells
            // the client which endpoint name to connect to.
            var ackMsg = CommonMsgTypesFactory.GetSubscribeMessage(subscribeProcessName,
                                                                      subscribedProcess.EndpointName,
                                                                      KindTypes.REQ).SetAsReplyTo(subscribeMsg);
            // The acknowledgement is queued before the process runs. OnProcessEndpointConnected
            // later calls TryWriteNextMessage to send it.
            subscribedProcess.AppendMessageToSend(ackMsg);
            Console.WriteLine(DateTime.Now.ToLongTimeString() + ": Subscription process " + subscribeProcessName + " correctly created");
            // The process runs under the server's token, so Stop cancels it together with the
            // subscribers.
            _ = Task.Run(() => subscribedProcess.Run(CancelToken), CancelToken);
        }

        /// <summary>
        /// An unknown name is ignored. For a known process, the acknowledgement is sent before the
        /// process is moved to WaitingDestruction. The process is disposed later, by
        /// DisposeProcessIfUnsubscribed, once a send result arrives and its queue is empty.
        /// </summary>
        public void OnUnsubscription(ISubscriberInstance subscriber, string unsubscribeProcessName, IMessage unsubscribeMsg)
        {
            var process = AllSubscriptions.ProcessByName(unsubscribeProcessName);

            if (process != null)
            {
                string systemMsg = "Deleted process " + unsubscribeProcessName + " from dispatcher";
                IMessage ackMsg = CommonMsgTypesFactory.GetLogMessage(
                    destination: unsubscribeProcessName,
                    userMessage: string.Empty,
                    systemMessage: systemMsg,
                    MsgBodyLog.LogLevel.INFO,
                    KindTypes.REQ)
                .SetAsAckTo(unsubscribeMsg);
                process.SendMessage(ackMsg);
                lock (_subscribersLock)
                {
                    AllSubscriptions.Remove(process);
                    WaitingDestruction.Add(process);
                }
                Console.WriteLine("Correctly deleted process " + unsubscribeProcessName);
            }
        }

        public void OnHostStopRequest(ISubscriberInstance subscriber, IMessage? quitMsg, string rawMsg)
        {
            Stop();
        }

        public void OnInvalidSubscriptionMsg(ISubscriberInstance subscriber, string errorDescription, string rawMsg)
        {
            Console.WriteLine(errorDescription + ": " + rawMsg);
            Logger.LogMessage(errorDescription, rawMsg, MsgBodyLog.LogLevel.INFO);
        }

        #endregion

        #region ISubscribedProcessHost implementations

        /// <summary>
        /// A process that connects under an existing name takes that name's place in
        /// AllSubscriptions. The older process goes to WaitingDestruction instead of being disposed
        /// at once.
        /// </summary>
        public void OnProcessEndpointConnected(ISubscribedProcessInstance process)
        {
            Console.WriteLine(DateTime.Now.ToLongTimeString() + ": Subscription endpoint " + process.SubscribedName + " connected");

            lock (_subscribersLock)
            {
                WaitingConnection.Remove(process);
                var oldSubscription = AllSubscriptions.AddOrReplace(process.SubscribedName, process);

                if (oldSubscription != null)
                {
                    Console.WriteLine("Duplicated process name " + process.SubscribedName + ": earlier subscription was replaced");
                    WaitingDestruction.Add(oldSubscription);
                }
            }

            // Called outside the lock. It starts sending whatever was queued before the
            // connection, such as the subscription acknowledgement.
            process.TryWriteNextMessage();
        }

        public void OnProcessEndpointDisconnected(ISubscribedProcessInstance process)
        {
            Console.WriteLine(DateTime.Now.ToLongTimeString() + ": Subscription endpoint " + process.SubscribedName + " disconnected");

            // Disconnect and fault both remove the process from every list and dispose it,
            // whichever list it was in.
            DisposeSubscribedProcess(process);
        }
        public void OnProcessEndpointFault(ISubscribedProcessInstance process)
        {
             Console.WriteLine(DateTime.Now.ToLongTimeString() + ": Subscription endpoint " + process.SubscribedName + " faulted");

            DisposeSubscribedProcess(process);
      }

        /// <summary>
        /// Each destination is handled on its own. A failure on one destination does not stop
        /// delivery to the others.
        /// </summary>
        public void OnValidIncomingMsg(ISubscribedProcessInstance receiverProcess, IMessage incomingMsg, string rawMsg)
        {
            var destinations = ExtractMsgDestinations(receiverProcess, incomingMsg);

            foreach (var destination in destinations)
            {
                if (destination == ServerName)
                {
                    // A log message whose body is not MsgBodyLog is dropped without being logged.
                    if (incomingMsg.type == "log")
                    {
                        if (incomingMsg.body is MsgBodyLog logMsgBody)
                        {
                            var rep = string.Format("{0} ({1})", logMsgBody.UserMessage, logMsgBody.SystemMessage);
                            Logger.LogMessage(incomingMsg, rep, rawMsg, logMsgBody.Level);
                        }
                    }
                    else if (incomingMsg.IsValidQuitMsg())
                        Stop();
                    else
                        Logger.LogMessage(incomingMsg, "Message type not supported", rawMsg, MsgBodyLog.LogLevel.INFO);
                    // Messages addressed to the server are never looked up among the subscribed
                    // processes.
                    continue;
                }

                var processToWrite = AllSubscriptions.ProcessByName(destination);

                // An unknown destination is reported back to the sender and logged. The remaining
                // destinations are still processed.
                if (processToWrite == null)
                {
                    Console.WriteLine("Destination unknown: " + destination);
                    Console.WriteLine("Enqueue error message to process " + receiverProcess.SubscribedName);
                    receiverProcess.SendErrorMessageToSelf("Unknown destination process", "Dispatcher.ListenAll, processToWrite = null", incomingMsg);
                    Logger.LogMessage(incomingMsg, "Destination unknown: " + destination, rawMsg, MsgBodyLog.LogLevel.INFO);
                }
                else
                {
                    processToWrite.ForwardMessage(rawMsg, incomingMsg);
                }
            }
        }

        /// <summary>
        /// Examples: "*" gives every subscribed name except the sender's; "a;b;" gives "a" and "b";
        /// "a" gives just "a". The broadcast result is a lazy query, so AllSubscriptions is read
        /// while the caller iterates it.
        /// </summary>
        private IEnumerable<string> ExtractMsgDestinations(ISubscribedProcessInstance receiverProcess, IMessage msg)
        {
            var destination = msg.HeaderV1().destination;

            Console.WriteLine("Destination: " + destination);
            
            if (destination == Consts.Destinations.AllClients)
            {
                Console.WriteLine("BROADCAST");
                return AllSubscriptions.Where(x => x.SubscribedName != receiverProcess.SubscribedName).Select(x => x.SubscribedName);
            }

            if (destination.Contains(Consts.Destinations.MulticastSeparator))
            {
                Console.WriteLine("MULTICAST");
                return destination.Split(Consts.Destinations.MulticastSeparator, StringSplitOptions.RemoveEmptyEntries);
            }

            Console.WriteLine("UNICAST");
            return [destination];
        }

        public void OnMalformedIncomingMsg(ISubscribedProcessInstance receiverProcess, string rawMsg)
        {
            Logger.LogMessage(receiverProcess.SubscribedName + ": Message malformed", rawMsg, MsgBodyLog.LogLevel.INFO);
        }

        /// <summary>
        /// Every send result, whether it succeeded or failed, is a chance to dispose a process that
        /// has unsubscribed and finished sending.
        /// </summary>
        public void OnSendMsgSucceeded(ISubscribedProcessInstance senderProcess, IMessage succeededMsg, string rawMsg)
        {
            DisposeProcessIfUnsubscribed(senderProcess);
        }

        /// <summary>
        /// The error is reported back to whoever sent the failed message. If the server sent it,
        /// the error is only logged. If the sender is a subscribed process, an error message is
        /// queued to that process. Otherwise the error is only printed.
        /// </summary>
        public void OnSendMsgFailed(ISubscribedProcessInstance senderProcess, IMessage failedMsg, string rawMsg)
        {
            DisposeProcessIfUnsubscribed(senderProcess);

            var src = senderProcess.SubscribedName;
            var origSource = failedMsg.HeaderV1().source;

            if (origSource == ServerName)
            {
                var logMsg = origSource + ": Error message has not been received by " + src;
                Logger.LogMessage(failedMsg, logMsg, rawMsg, MsgBodyLog.LogLevel.INFO);
                Console.WriteLine(logMsg);
                return;
            }

            var origSourceProcess = AllSubscriptions.ProcessByName(origSource);

            if (origSourceProcess != null)
            {
                var logMsg = "Error fowarding message to " + src;
                origSourceProcess.SendErrorMessageToSelf(logMsg, "Dispatcher.ListenAll", failedMsg);
                Logger.LogMessage(failedMsg, logMsg, rawMsg, MsgBodyLog.LogLevel.INFO);
                Console.WriteLine(logMsg);
                return;
            }

            Console.WriteLine("Source not found to responde error message");
        }

        public long GetNextId() => _nextId++;
        public string GetProcessName() => ServerName;

        #endregion

        /// <summary>
        /// The three lists are copied under the lock and the processes are disposed from the copy.
        /// This is needed because DisposeSubscribedProcess removes each process from those same
        /// lists.
        /// </summary>
        protected override void DisposeManagedComponents()
        {
            _subscribers.ToList().ForEach(subscriber => DisposeSubscriber(subscriber));

            List<ISubscribedProcessInstance> allProcesses;

            lock (_subscribersLock)
                allProcesses = WaitingConnection.Concat(AllSubscriptions).Concat(WaitingDestruction).ToList();

            allProcesses.ForEach(process => DisposeSubscribedProcess(process));
        }

        private void DisposeSubscriber(ISubscriberInstance subscriber)
        {
            if (subscriber is IDisposable disposableSubscriber)
                disposableSubscriber.Dispose();
        }

        /// <summary>
        /// A process is removed from all three lists, because the caller may not know which one
        /// holds it.
        /// </summary>
        private void DisposeSubscribedProcess(ISubscribedProcessInstance process)
        {
            lock (_subscribersLock)
            {
                WaitingConnection.Remove(process);
                AllSubscriptions.Remove(process);
                WaitingDestruction.Remove(process);
            }

            if (process is IDisposable disposableProcess)
                disposableProcess.Dispose();
        }

        /// <summary>
        /// The process is disposed only once it is in WaitingDestruction and has no queued
        /// messages. This lets the unsubscribe acknowledgement go out first.
        /// </summary>
        private void DisposeProcessIfUnsubscribed(ISubscribedProcessInstance senderProcess)
        {
            if (WaitingDestruction.Contains(senderProcess) && !senderProcess.HasMessagesToSend)
            {
                Console.WriteLine("Disposing unsubscribed process: " + senderProcess.SubscribedName);
                DisposeSubscribedProcess(senderProcess);
            }
        }

        public string ServerName { get; private set; }

        public Action<IDispatcherServerCore>? OnStopServerRequest { get; set; }

        /// <summary>
        /// CancellationToken.None before Run. Processes started earlier would then not be cancelled
        /// by Stop.
        /// </summary>
        private CancellationToken CancelToken => _taskHelper?.CancelToken ?? CancellationToken.None;

        /// <summary>
        /// Each call replaces the task helper. The returned task completes when every subscriber's
        /// Run has finished.
        /// </summary>
        public async Task Run(CancellationToken? cancelToken = null)
        {
            _taskHelper = new RunnableTaskHelper(cancelToken);

            await Task.WhenAll(_subscribers.Select(subscriber => Task.Run(() => subscriber.Run(CancelToken), CancelToken)));
        }

        /// <summary>
        /// The stop callback runs first, and then every task started with CancelToken is cancelled.
        /// If Run has not been called, _taskHelper is null here.
        /// </summary>
        public void Stop()
        {
            OnStopServerRequest?.Invoke(this);
            _taskHelper!.StopAllTasks();
        }
    }
}
