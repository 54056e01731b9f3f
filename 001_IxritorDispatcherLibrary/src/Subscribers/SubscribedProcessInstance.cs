/*
 * Represents one subscribed process as a client endpoint on subscribeSocketName and relays what
 * happens on it to the owning ISubscribedProcessHost, passing itself as the sender. Incoming
 * traffic arrives through a MsgSplitterStrategy aimed at this instance, and state changes arrive
 * through an ActionStateStrategy. Outgoing traffic goes through a MessageSender built over the
 * same endpoint. Run awaits the endpoint's own Run with the caller's token, and disposing releases
 * the endpoint.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Ixritor.Dispatcher.Library.Disposing;
using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Endpoints.Creators;
using Ixritor.Dispatcher.Library.Endpoints.Strategies;
using Ixritor.Dispatcher.Library.Json.Decoders;
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Strategies.MsgSplitter;
using Ixritor.Dispatcher.Library.MessageHelpers;

namespace Ixritor.Dispatcher.Library.Subscribers
{
    internal class SubscribedProcessInstance
        : DisposableObject, ISubscribedProcessInstance
    {
        private readonly ISubscribedProcessHost ProcessHost;

        public SubscribedProcessInstance(
            ISubscribedProcessHost processHost,
            string subscribedProcessName,
            IEndpointCreator itemCreator,
            string subscribeSocketName
        )
        {
            ProcessHost = processHost;
            SubscribedName = subscribedProcessName;
            // Endpoint has to be assigned here before the MessageSender below is built, since the
            // sender is handed it. The state lambda drops the endpoint argument and passes on only
            // the new state.
            Endpoint = itemCreator.CreateClientEndpoint(
            subscribeSocketName,
            new MsgSplitterStrategy( this, EmptyBodyDecoder.AsArray(), false ),
            new ActionStateStrategy( ( endpoint, state ) => { OnEndpointStateChange( state ); return; } )
            );
            MsgSender = new MessageSender(this, Endpoint);
        }

        /// <summary>
        /// The name this instance reports is its subscribed name; the host's process name comes
        /// from GetProcessName instead.
        /// </summary>
        public string HostName
        {
            get { return SubscribedName; }
        }

        private IDispatcherRawEndpoint Endpoint { get; set; }

        /// <summary>
        /// The zero value of EndpointState is ignored, and ConnectedAndRunning reports a
        /// connection. Every other state reports a disconnection, so the host may hear of a
        /// disconnection once for each non-running state change.
        /// </summary>
        private void OnEndpointStateChange( EndpointState state )
        {
            switch ( state )
            {
                case default( EndpointState ):
                    break;
                case EndpointState.ConnectedAndRunning:
                    ProcessHost.OnProcessEndpointConnected(this);
                    break;
                default:
                    ProcessHost.OnProcessEndpointDisconnected(this);
                    break;
            }//switch
        }

        public void OnValidIncomingMsg( IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, IMessage validMsg, string rawMsg )
        {
            ProcessHost.OnValidIncomingMsg(this, validMsg, rawMsg);
            return;//--------------------  --------------------  ----------------
        }

        /// <summary>
        /// Logs the raw text, sends an error message addressed to this process's own subscribed
        /// name, and only then tells the host.
        /// </summary>
        public void OnMalformedIncomingMsg( IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, string rawMsg )
        {
            Console.WriteLine( SubscribedName + ": Message malformed: " + rawMsg );
            Console.WriteLine( SubscribedName + ": Enqueued error reply" );
            SendErrorMessageToSelf( "Malformed json message", "Dispatcher.ListenAll, msg = null");
            ProcessHost.OnMalformedIncomingMsg( this, rawMsg );
        }

        protected IMessageSender MsgSender { get; private set; }

        /// <summary>
        /// The raw JSON text and the message without its body are both handed to MessageSender
        /// unchanged.
        /// </summary>
        public void ForwardMessage(string rawJsonMsg, IMessage msgInfoNoBody)
        {
            MsgSender.ForwardMessage(rawJsonMsg, msgInfoNoBody);
            return;//--------------------  --------------------  ----------------
        }

        public void SendMessage( IMessage msg )
        {
            MsgSender.SendMessage( msg );
        }

        /// <summary>
        /// Uses SubscribedName as the destination, so the error goes back to the process this
        /// instance represents.
        /// </summary>
        public void SendErrorMessageToSelf(string errorTitle, string errorDetails, IMessage asReplyTo = null)
        {
            SendErrorMessageTo(SubscribedName, errorTitle, errorDetails, asReplyTo );
        }

        public void SendErrorMessageTo(string destination, string errorTitle, string errorDetails, IMessage asReplyTo = null)
        {
            MsgSender.SendErrorMessage( destination, errorTitle, errorDetails, asReplyTo );
        }

        public void AppendMessageToSend( IMessage msg )
        {
            MsgSender.AppendMessageToSend( msg );
        }

        public void TryWriteNextMessage()
        {
            MsgSender.TryWriteNextMessage();
        }

        public bool HasMessagesToSend
        {
            get { return MsgSender.HasMessagesToSend; }
        }

        /// <summary>
        /// Send results, endpoint faults, id requests and the process name are all delegated to
        /// ProcessHost, so ids and the process name come from the host rather than this instance.
        /// </summary>
        public void OnSendMsgSucceeded( IMessageSender sender, IMessage succeededMsg, String rawMsg )
        {
            ProcessHost.OnSendMsgSucceeded( this, succeededMsg, rawMsg );
        }

        public void OnSendMsgFailed( IMessageSender sender, IMessage failedMsg, string rawMsg )
        {
            ProcessHost.OnSendMsgFailed( this, failedMsg, rawMsg  );
        }

        public void OnEndpointFault( IMessageSender sender )
        {
            ProcessHost.OnProcessEndpointFault(this);
        }

        public long GetNextId()
        {
            return ProcessHost.GetNextId();
        }

        public string GetProcessName()
        {
            return ProcessHost.GetProcessName();
        }

        public string SubscribedName { get; private set; }

        public string EndpointName { get { return Endpoint.EndpointName; } }

        protected override void DisposeManagedComponents()
        {
            // The endpoint is disposed only when it implements IDisposable; otherwise nothing
            // happens.
            var disablePush = Endpoint as IDisposable;
            disablePush?.Dispose();
            return;//--------------------  --------------------  ----------------
        }

        public async Task Run( CancellationToken cancelToken )
        {
            // Completes when the endpoint's own Run completes; the token is passed through
            // unchanged.
            await Endpoint.Run( cancelToken );
            return;//--------------------  --------------------  ----------------
        }
    }
}
