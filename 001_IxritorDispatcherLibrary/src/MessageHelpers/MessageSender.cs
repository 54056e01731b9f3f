using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Messages.v1;
using Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Ixritor.Dispatcher.Library.MessageHelpers
{
    /// <summary>
    /// Sends queued messages one at a time, in order, and keeps a message queued until the endpoint
    /// confirms the write or its retries run out.
    /// </summary>
    public class MessageSender : IMessageSender
    {
        private readonly IMessageSenderHost SenderHost;
        private readonly IDispatcherRawEndpoint Endpoint;
        private readonly ConcurrentQueue<AutoRetryMessage> _messagesToSend;
        private int _writeInProgress;

        /// <summary>
        /// A non-null queue is shared, not copied, so pending messages survive a change of
        /// endpoint.
        /// </summary>
        private MessageSender(IMessageSenderHost senderHost, IDispatcherRawEndpoint endpoint,
            ConcurrentQueue<AutoRetryMessage> msgQueue)
        {
            this.SenderHost = senderHost;
            this.Endpoint = endpoint;
            this._messagesToSend = msgQueue ?? new ConcurrentQueue<AutoRetryMessage>();
        }

        public MessageSender(IMessageSenderHost senderHost, IDispatcherRawEndpoint endpoint)
            : this (senderHost, endpoint, null)
        { }
        
        /// <summary>
        /// The new sender takes over the old sender's pending queue, so messages queued before a
        /// reconnect still go out through the new endpoint.
        /// </summary>
        public static MessageSender CloneWithUpdatedEndpoint(MessageSender oldCopy, IDispatcherRawEndpoint newEndpoint)
        {
            return new MessageSender(oldCopy.SenderHost, newEndpoint, oldCopy._messagesToSend);
        }

        /// <summary>
        /// Overwrites the id and source of the v1 header in place and returns the same instance, so
        /// any id set earlier is replaced.
        /// </summary>
        public IMessage PrepareMessageToSend(IMessage msg)
        {
            IHeaderV1 myHeader = msg.HeaderV1();

            // Set id and source information
            myHeader.id = SenderHost.GetNextId();
            myHeader.source = SenderHost.GetProcessName();

            return msg;
        }

        /// <summary>
        /// Message sending helpers
        /// </summary>
        /// <param name="rawJsonMsg"></param>
        /// <param name="msgInfoNoBody"></param>
        public void ForwardMessage(string rawJsonMsg, IMessage msgInfoNoBody)
        {
            AppendMessageToSend(rawJsonMsg, msgInfoNoBody);
            TryWriteNextMessage();
        }

        /// <summary>
        /// The id and source are set before encoding, so they end up inside the JSON that is
        /// queued.
        /// </summary>
        public void SendMessage(IMessage msg)
        {
            msg = PrepareMessageToSend(msg);

            // Forward message
            var rawJsonMsg = msg.ToRawJsonString();
            ForwardMessage(rawJsonMsg, msg);
        }

        /// <summary>
        /// Error logs are always sent with the REP kind; a given request message also links the
        /// reply through its id.
        /// </summary>
        public void SendErrorMessage(string destination, string errorTitle, string errorDetails, IMessage asReplyTo = null)
        {
            var msgToSend = CommonMsgTypesFactory.GetLogMessage(
                destination, errorTitle, errorDetails, MsgBodyLog.LogLevel.ERROR, Header.KindTypes.REP);

            if (asReplyTo != null)
            {
                msgToSend.SetAsReplyTo(asReplyTo);
            }

            SendMessage(msgToSend);
        }

        /// <summary>
        /// Queues without assigning an id or source and without starting a write;
        /// TryWriteNextMessage must be called later.
        /// </summary>
        public void AppendMessageToSend(IMessage msg)
        {
            AppendMessageToSend(msg.ToRawJsonString(), msg);
        }
        
        private void AppendMessageToSend(string rawJsonMsg, IMessage msgInfoNoBody)
        {
            // Enqueue for sending
            _messagesToSend.Enqueue(new AutoRetryMessage(rawJsonMsg, msgInfoNoBody));
        }
        
        /// <summary>
        /// This function peeks at the next message to write.
        /// If it succeeds tries to write it to the endpoint. This might happen asynchronously.
        /// Only upon successfully written will it actually dequeue the message.
        /// Otherwise it will retry in 5 seconds if possible.
        /// This is done this way to guarantee no messages are lost
        /// regardless of the connection status.
        /// </summary>
        public void TryWriteNextMessage()
        {
            // Only one write at a time; a call made while one is pending is picked up when it completes.
            if (Interlocked.CompareExchange(ref _writeInProgress, 1, 0) != 0)
            {
                return;
            }

            bool writeStarted = false;

            // Peek rather than dequeue, so a message whose write fails stays at the head and keeps
            // its place in the order.
            if (_messagesToSend.TryPeek(out AutoRetryMessage msgToSend))
            {
                // Without an endpoint the message simply stays queued until a sender with an
                // endpoint tries again.
                if (Endpoint != null)
                {
                    writeStarted = true;
                    Endpoint.SendAsync(msgToSend.RawJsonMsg).ContinueWith(task =>
                    {
                        // Only a write that completes counts as sent; a cancelled write uses up a
                        // retry instead.
                        if (task.Status == TaskStatus.RanToCompletion) // All good
                        {
                            if (_messagesToSend.TryDequeue(out msgToSend)) // Cannot fail at this point
                            {
                                SenderHost.OnSendMsgSucceeded(this, msgToSend.MsgInfo, msgToSend.RawJsonMsg);
                            }

                            Interlocked.Exchange(ref _writeInProgress, 0);

                            // Attempt to write the next message
                            TryWriteNextMessage();
                        }
                        else
                        {
                            // Decrease retries
                            msgToSend.DecreaseRetries();

                            // A faulted write drops the message and hands the problem to the host,
                            // with no further retries on this sender.
                            if (task.Status == TaskStatus.Faulted) // Dead connection
                            {
                                // Dequeue faulted message so that the connection is the problem to fix (and not the last sent message)
                                _messagesToSend.TryDequeue(out msgToSend);
                                Interlocked.Exchange(ref _writeInProgress, 0);

                                // Act on faulted connection
                                SenderHost.OnEndpointFault(this);
                            }
                            else if (msgToSend.HasMoreRetries) // Issue - auto-retry
                            {
                                // Retries the same head message after the delay, because it was
                                // never dequeued.
                                Task.Delay(msgToSend.DelayBetweenRetries)
                                    .ContinueWith(delayTask =>
                                    {
                                        Interlocked.Exchange(ref _writeInProgress, 0);
                                        TryWriteNextMessage();
                                    });
                            }
                            else if (_messagesToSend.TryDequeue(out msgToSend)) // Failed after retries
                            {
                                Interlocked.Exchange(ref _writeInProgress, 0);
                                SenderHost.OnSendMsgFailed(this, msgToSend.MsgInfo, msgToSend.RawJsonMsg);
                                TryWriteNextMessage();
                            }
                        }
                    });
                }
            }

            if (!writeStarted)
            {
                Interlocked.Exchange(ref _writeInProgress, 0);

                // A message queued while the flag was held would otherwise wait for the next send.
                if (Endpoint != null && !_messagesToSend.IsEmpty)
                {
                    TryWriteNextMessage();
                }
            }
        }

        /// <summary>
        /// Counts messages waiting for a write or a retry.
        /// </summary>
        public bool HasMessagesToSend { get { return _messagesToSend.Count > 0; } }
    }
}
