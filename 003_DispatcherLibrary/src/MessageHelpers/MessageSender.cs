/*
 * Queues outgoing JSON messages and writes them one at a time to a raw endpoint, reporting each
 * outcome to the host. SendMessage stamps an id and source from the host, serializes the message
 * and enqueues it, then starts the writer; ForwardMessage does the same for text that is already
 * serialized. TryWriteNextMessage uses _sending as a one-writer flag, peeks the head, and dequeues
 * it only once the outcome is settled. CloneWithUpdatedEndpoint builds a sender for another
 * endpoint around the same queue object, so entries not yet dequeued carry over.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using static Dispatcher.Library.Json.Messages.v1.Header;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;

namespace Dispatcher.Library.MessageHelpers {

    public class MessageSender : IMessageSender
    {
        /// <summary>
        /// Supplies message ids and the process name, and receives the success, failure and
        /// endpoint-fault callbacks.
        /// </summary>
        private readonly IMessageSenderHost SenderHost;
        
        /// <summary>
        /// If null, the EndPoint will be set afterwards, but the sender will already start appending messages.
        /// </summary>
        private readonly IDispatcherRawEndpoint? Endpoint = null;
        private readonly ConcurrentQueue<AutoRetryMessage> _messagesToSend;
        /// <summary>
        /// 0 when idle and 1 while a write is in flight; it changes only through Interlocked, so
        /// just one caller wins.
        /// </summary>
        private int _sending = 0;

        private MessageSender(IMessageSenderHost senderHost, IDispatcherRawEndpoint? endpoint, ConcurrentQueue<AutoRetryMessage>? msgQueue)
        {
            SenderHost = senderHost;
            Endpoint = endpoint;
            _messagesToSend = msgQueue ?? new ConcurrentQueue<AutoRetryMessage>();
        }
        
        public MessageSender(IMessageSenderHost senderHost, IDispatcherRawEndpoint? endpoint) : this(senderHost, endpoint, null)
    {
      
    }

        /// <summary>
        /// Clone Message sender but with a new endpoint (keeping messages that were not sent in queue)
        /// </summary>
        public static MessageSender CloneWithUpdatedEndpoint(MessageSender oldCopy, IDispatcherRawEndpoint newEndpoint)
        {
            // The old queue object itself is passed, so both senders see the same pending
            // messages.
            return new MessageSender(oldCopy.SenderHost, newEndpoint, oldCopy._messagesToSend);
        }

    #region Main Methods

    /// <summary>
    /// Sets the id and source
    /// </summary>
    public IMessage PrepareMessageToSend(IMessage msg) {
            var msgHeader = msg.HeaderV1();
            msgHeader.id = SenderHost.GetNextId();
            msgHeader.source = SenderHost.GetProcessName();
            
            return msg;
        }

        public void ForwardMessage(string rawJsonMsg, IMessage msgInfoNoBody) {
            AppendMessageToSend(rawJsonMsg, msgInfoNoBody);
            TryWriteNextMessage();
        }
        
        /// <summary>
        /// Builds a rawJsonString from (completes) the msg
        /// </summary>
        public void SendMessage(IMessage msg) {
            msg = PrepareMessageToSend(msg);
            string rawJsonMsg = msg.ToRawJsonString();
            ForwardMessage(rawJsonMsg, msg);
        }
        
        public void SendErrorMessage(string destination, string errorTitle, string errorDetails, IMessage? asReplyTo = null) {
            IMessage m = CommonMsgTypesFactory.GetLogMessage(destination, errorTitle, errorDetails, MsgBodyLog.LogLevel.ERROR, KindTypes.REP);
            if (asReplyTo != null) { m.SetAsReplyTo(asReplyTo); }
            SendMessage(m);
        }
        #endregion

        #region Sending messages methods

        /// <summary>
        /// This only enqueues; nothing is written until TryWriteNextMessage runs.
        /// </summary>
        public void AppendMessageToSend(IMessage msg) {
            AppendMessageToSend(msg.ToRawJsonString(), msg);
        }

        private void AppendMessageToSend(string rawJsonMsg, IMessage msgInfoNoBody) {
            _messagesToSend.Enqueue(new AutoRetryMessage(rawJsonMsg, msgInfoNoBody));
        }

        public void TryWriteNextMessage() {
            // Returns at once when there is no endpoint or another call holds the flag, and the
            // message stays queued.
            if (Endpoint == null || Interlocked.CompareExchange(ref _sending, 1, 0) != 0) { return; }
            if (!_messagesToSend.TryPeek(out var msgToSend)) {
                Interlocked.Exchange(ref _sending, 0);
                // The queue is checked again after the release. An enqueue between the failed peek
                // and the release found the flag held and returned, so its message would otherwise
                // sit unsent.
                if (!_messagesToSend.IsEmpty) { TryWriteNextMessage(); }
                return;
            }

            Endpoint.SendAsync(msgToSend.RawJsonMsg).ContinueWith((task) => {
                if (task.Status != TaskStatus.RanToCompletion) {
                    // Any outcome other than success, whether cancelled or faulted, costs one
                    // retry.
                    msgToSend.DecreaseRetries();
                    if (task.Status == TaskStatus.Faulted) {
                        // A faulted send drops the head whatever retries remain, without
                        // OnSendMsgFailed. It does not go on to the next message.
                        _messagesToSend.TryDequeue(out msgToSend);
                        Interlocked.Exchange(ref _sending, 0);
                        SenderHost.OnEndpointFault(this);
                        return;
                    } else if (msgToSend.HasMoreRetries) {
                        // AutoRetryMessage stays in queue, so it will be re-sent
                        // Retry after the delay
                        Task.Delay(msgToSend.DelayBetweenRetries).ContinueWith(_ => {
                            // The flag stays held through the delay, so other calls return early
                            // and the same head is sent again next.
                            Interlocked.Exchange(ref _sending, 0);
                            TryWriteNextMessage();
                        });
                        return;
                    } else if (_messagesToSend.TryDequeue(out msgToSend)) {
                        Interlocked.Exchange(ref _sending, 0);
                        SenderHost.OnSendMsgFailed(this, msgToSend.MsgInfo, msgToSend.RawJsonMsg);
                        TryWriteNextMessage();
                        return;
                    }
                    Interlocked.Exchange(ref _sending, 0);
                } else {
                    // The head leaves the queue only after its send completed; it is then reported
                    // and the next message is tried.
                    if (_messagesToSend.TryDequeue(out msgToSend)) {
                      SenderHost.OnSendMsgSucceeded(this, msgToSend.MsgInfo, msgToSend.RawJsonMsg);
                    }
                    Interlocked.Exchange(ref _sending, 0);
                    TryWriteNextMessage();
                }
            });
        }

        /// <summary>
        /// This count includes the message being written, since it is dequeued only after its
        /// outcome.
        /// </summary>
        public bool HasMessagesToSend => _messagesToSend.Count > 0;
        #endregion


    }

}
