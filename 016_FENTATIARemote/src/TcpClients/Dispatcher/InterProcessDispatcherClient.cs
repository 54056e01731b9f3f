/*
 * Connects to a dispatcher host over named pipes and turns the dispatcher core's callbacks into
 * .NET events. Connect can first start the host through the host manager, then tears down any
 * earlier session. It builds a client core whose endpoints are a named-pipe server pool and a
 * named-pipe client on the socket named dispatcher, and runs the core's loop on a thread-pool
 * task. Disconnect cancels that task, waits for it and raises Disconnected. The core, its run task
 * and the cancellation source are shared state, and the event-args getters dereference the core,
 * so they need Connect to have created it.
 */
using Dispatcher.Library.Cores;
using Dispatcher.Library.Cores.ClientSubscribers;
using Dispatcher.Library.Cores.Creators;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Endpoints.Strategies;
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Dispatcher.Library.Managers;
using Dispatcher.Library.NamedPipes;
using Dispatcher.Library.NamedPipes.Interfaces;
using Dispatcher.Library.NamedPipes.Params;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;
using FENTATIA.Extensions;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Remote.TcpClients.Dispatcher
{
    /* Implementation of the IDispatcherClient interface via IPC communication (NamedPipe). */
    internal class InterProcessDispatcherClient : IInterProcessDispatcherClient, IDispatcherJsonClient
    {
        // Singleton
        public static IInterProcessDispatcherClient Instance => _instance.Value;
        /// <summary>
        /// Lazy builds one instance on the first read of Instance, with autostart on, and its
        /// default mode makes that first creation thread-safe.
        /// </summary>
        readonly static Lazy<IInterProcessDispatcherClient> _instance = new Lazy<IInterProcessDispatcherClient>(() => new InterProcessDispatcherClient());

        private IDispatcherClientCore? dispatcherClient;
        private Task? dispatcherClientTask;
        private CancellationTokenSource cancelTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Keyed by each decoder's SystemName; the values are handed to the core when Connect
        /// builds it.
        /// </summary>
        protected IDictionary<string, IJsonBodyDecoder> BodyDecoders = new Dictionary<string, IJsonBodyDecoder>();

        public InterProcessDispatcherClient(bool autostartHost = true)
        {
            AutostartHost = autostartHost;

            // 預設註冊通用訊息
            AddBodyDecoder(new CommonMsgTypesBodyDecoder());
        }

        protected void AddBodyDecoder(IJsonBodyDecoder bodyDecoder)
        {
            // Indexer assignment replaces an earlier decoder with the same SystemName instead of
            // throwing, so the last one added for a name wins.
            BodyDecoders[bodyDecoder.SystemName] = bodyDecoder;
        }

        public bool EnableMsgTrace { get; set; }

        public bool AutostartHost
        {
            get;
            private set;
        }

        [SupportedOSPlatform("windows")]
        public void Connect(string clientName = "UwpTool_V9")
        {
            // When the host manager reports that starting failed, Connect returns without building
            // a core and raises no event.
            if (AutostartHost)
            {
                if (!ManagersFactory.GetDispatcherHostManager().Start())
                {
                    return;
                }
            }

            // A live connection, or a run task still held after the pipe dropped, is torn down
            // first so the old core loop is cancelled and awaited before a new one starts.
            if (IsConnected || dispatcherClientTask != null)
            {
                Disconnect();
            }

            // The dispatcher link side is a named-pipe server pool, and the subscription side is a
            // named-pipe client on the socket named dispatcher.
            ICoreItemCreator clientCreator = new CoreItemCreator
            {
                SubscribeSocketName = "dispatcher",
                EndpointCreator = EndpointFactory.GetEndpointCreator(
                    (dispatcherLinkSocketName, dispatcherLinkDataStrategy, dispatcherLinkStateStrategy)
                        => NamedPipeFactory.CreateServerPool(dispatcherLinkSocketName, dispatcherLinkDataStrategy, dispatcherLinkStateStrategy),
                    (subscribeSocketName, subscribeDataStrategy, subscribeStateStrategy)
                        => NamedPipeFactory.CreateClientInstance(subscribeSocketName, subscribeDataStrategy, subscribeStateStrategy, null, null)
                ),
            };

            // The core receives the client name and every decoder registered so far.
            dispatcherClient = CoreFactory.GetClientCore(clientName, clientCreator, BodyDecoders.Values, null, null);
            dispatcherClient.OnIncomingValidMsgAction = (endpoint, validMsg, rawMsg) =>
            {
                NotifyDataReceived(validMsg);
            };

            // Each core callback maps to one public event: a clean endpoint disconnect reports
            // NoError and a fault reports ConnectionReset.
            dispatcherClient.OnEndpointConnectedAction = connectedClient => NotifyConnected();
            dispatcherClient.OnEndpointDisconnectedAction = disconnectedClient => NotifyDisconnected(DispatcherClientError.NoError);
            dispatcherClient.OnEndpointFaultAction = faultClient => NotifyDisconnected(DispatcherClientError.ConnectionReset);
            // A stop request from the core goes through the same Disconnect a caller uses, which
            // cancels and waits for the run task.
            dispatcherClient.OnStopClientRequest = stopClient => Disconnect();

            // A fresh source is needed for each session because Disconnect disposes the previous
            // one.
            cancelTokenSource = new CancellationTokenSource();
            // The same token is passed to Task.Run, so a cancel before the task starts leaves it
            // Canceled without Run ever being called.
            dispatcherClientTask = Task.Run(() => dispatcherClient.Run(cancelTokenSource.Token), cancelTokenSource.Token);
        }

        public void Disconnect()
        {
            // Without a run task there is nothing to stop, and no Disconnected event is raised.
            if (dispatcherClientTask == null)
                return;

            cancelTokenSource?.Cancel();
            // Blocks until the run task ends; a canceled run is expected here, and a faulted run
            // is reported through ConnectionError before the cleanup below runs.
            try
            {
                Task.WaitAll(dispatcherClientTask);
            }
            catch (AggregateException ex)
            {
                // A canceled task's exception is swallowed, and any other, such as one thrown by
                // Run, is flattened and its first inner exception reported.
                if (!dispatcherClientTask.IsCanceled)
                    NotifyError(ex.Flatten().InnerException ?? ex);
            }

            cancelTokenSource?.Dispose();
            // Clearing the task marks the session as ended, so a repeated Disconnect returns
            // early.
            dispatcherClientTask = null;

            // Raised with NoError for every Disconnect that had a run task, whatever the core
            // reported before.
            NotifyDisconnected(DispatcherClientError.NoError);
        }

        /// <summary>
        /// False before the first Connect, because there is no core yet.
        /// </summary>
        public bool IsConnected => dispatcherClient?.IsConnected == true;

        #region Events
        public event EventHandler<DispatcherConnectArgs>? Connected;
        public event EventHandler<DispatcherDisconnectArgs>? Disconnected;
        public event EventHandler<DispatcherErrorArgs>? ConnectionError;
        public event EventHandler<DispatcherDataReceiveArgs>? DataReceived;

        private void NotifyConnected() => Connected?.Invoke(this, GetConnectedEventArgs());
        private void NotifyDisconnected(DispatcherClientError disconnectReason) => Disconnected?.Invoke(this, GetDisconnectedEventArgs(disconnectReason));
        private void NotifyError(Exception e) => ConnectionError?.Invoke(this, GetConnectionErrorEventArgs(e));
        private void NotifyDataReceived(IMessage msg) => DataReceived?.Invoke(this, GetDataReceivedEventArgs(msg));

        public DispatcherConnectArgs GetConnectedEventArgs()
        {
            // Because of the null-forgiving operator, calling any of these getters before Connect
            // has created the core throws NullReferenceException.
            return new NamedPipeConnectArgs(dispatcherClient!.ClientName, DispatcherClientState.Connected);
        }

        public DispatcherDisconnectArgs GetDisconnectedEventArgs(DispatcherClientError disconnectReason)
        {
            return new NamedPipeDisconnectArgs(dispatcherClient!.ClientName, disconnectReason);
        }

        public DispatcherErrorArgs GetConnectionErrorEventArgs(Exception e)
        {
            return new NamedPipeErrorArgs(dispatcherClient!.ClientName, e);
        }

        public DispatcherDataReceiveArgs GetDataReceivedEventArgs(IMessage incomingMsg)
        {
            return new NamedPipeDataReceiveArgs(dispatcherClient!.ClientName, incomingMsg);
        }
        #endregion

        #region IDispatcherClient
        public void Send(IMessage msgToSend)
        {
            // Before Connect this does nothing; after Connect, delivery is left to the core.
            dispatcherClient?.SendMessage(msgToSend);
        }
        #endregion
    }
}
