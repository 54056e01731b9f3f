/*
 * Runs a message client over a pluggable connector with three worker threads. The read thread
 * pulls bytes from the connector, lets MessageHelper decode them into messages, wraps each one
 * through the connector and queues it. The dispatcher thread drains that queue and raises
 * DataReceived, and the write thread drains the send queue, splits each message into blocks and
 * sends them. A subclass supplies CreateMsgHelper and sets Connector before calling the protected
 * Connect. Send only enqueues, and ping and trace behavior come from strategy objects that default
 * to no-op instances.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Dispatcher.Library.Json.Helpers;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.TcpClients.Dispatcher.Connectors;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Remote.TcpClients.Dispatcher.Strategies.MsgTrace;
using FENTATIA.Remote.TcpClients.Dispatcher.Strategies.Ping;
using FENTATIA.Remote.TcpClients.Dispatcher.Threads;
using NLog;

namespace FENTATIA.Remote.TcpClients.Dispatcher
{
    internal abstract class DispatcherClient<MsgType, DataReceiveType> : IDispatcherClient<MsgType, DataReceiveType>
        where MsgType : class
        where DataReceiveType : class
    {
        // event handling
        public event EventHandler<DispatcherConnectArgs> Connected;
        public event EventHandler<DispatcherDisconnectArgs> Disconnected;
        public event EventHandler<DispatcherErrorArgs> ConnectionError;
        public event EventHandler<DataReceiveType> DataReceived;

        // logging
        private static readonly Lazy<ILogger> _logger = new Lazy<ILogger>(() => LogManager.GetCurrentClassLogger());
        protected static ILogger Logger
        {
            get
            {
                return _logger.Value;
            }
        }

        // I/O message
        private readonly Lazy<IBasicMessageHelper<MsgType>> _messageHelper;
        protected IBasicMessageHelper<MsgType> MessageHelper
        {
            get
            {
                return _messageHelper.Value;
            }
        }

        protected abstract IBasicMessageHelper<MsgType> CreateMsgHelper();

        /// <summary>
        /// Filled by Send from any thread and drained by the write thread. It is cleared on
        /// disconnect, so messages that were never sent are dropped.
        /// </summary>
        protected readonly ConcurrentQueue<MsgType> _sendQueue;
        /// <summary>
        /// Filled by the read thread and drained by the dispatcher thread, so DataReceived handlers
        /// run off the read thread and a slow handler does not hold up reading.
        /// </summary>
        protected readonly ConcurrentQueue<DataReceiveType> _receivedQueue;

        // abstracting various features of the client
        protected IDispatcherConnector<MsgType, DataReceiveType> Connector { get; set; }
        protected IPingStrategy PingStrategy { get; set; }
        /// <summary>
        /// Read only when Connect runs, so a change while connected takes effect on the next
        /// Connect.
        /// </summary>
        public bool EnableMsgTrace { get; set; }
        protected IMsgTraceStrategy<MsgType> MsgTraceStrategy { get; set; }

        // internal threads
        private readonly IThreadWrapper ClientReadThread = new ThreadWrapper();
        private readonly IThreadWrapper ClientWriteThread = new ThreadWrapper();
        private readonly IThreadWrapper MessageDispatcherThread = new ThreadWrapper() {SleepTimeMs = 50};

        public DispatcherClient()
        {
            // Defaults let the threads and InnerDisconnect call the strategies without null checks
            // before anything replaces them.
            PingStrategy = Strategies.Ping.NoPingStrategy.Instance;
            MsgTraceStrategy = NoMsgTraceStrategy<MsgType>.Instance;

            _sendQueue = new ConcurrentQueue<MsgType>();
            _receivedQueue = new ConcurrentQueue<DataReceiveType>();
            // Lazy because CreateMsgHelper is virtual. Calling it in this constructor would run
            // the override before the subclass constructor, which in DispatcherJsonClient is where
            // the body decoders are registered.
            _messageHelper = new Lazy<IBasicMessageHelper<MsgType>>(() => CreateMsgHelper());
        }

        #region Event Notifier
        private void NotifyConnected()
        {
            if (this.Connected != null)
            {
                this.Connected(this, Connector.GetConnectedEventArgs());
            }
        }

        private void NotifyDisconnected(DispatcherClientError disconnectReason)
        {
            if (this.Disconnected != null)
            {
                this.Disconnected(this, Connector.GetDisconnectedEventArgs(disconnectReason));
            }
        }

        private void NotifyError(Exception e)
        {
            if (this.ConnectionError != null)
            {
                this.ConnectionError(this, Connector.GetConnectionErrorEventArgs(e));
            }
        }
        #endregion Event Notifier

        protected virtual IMsgTraceStrategy<MsgType> CreateMsgTraceStrategy()
        {
            return NoMsgTraceStrategy<MsgType>.Instance;
        }

        protected void Connect()
        {
            MsgTraceStrategy = this.EnableMsgTrace ? CreateMsgTraceStrategy() : NoMsgTraceStrategy<MsgType>.Instance;
            MsgTraceStrategy.InitTracing();
            MsgTraceStrategy.LogSent("ConnectionStart");

            this.Connector.Connect();
            // A failed connect returns here without raising any event or starting threads, so
            // callers check IsConnected.
            if (!this.Connector.Connected)
            {
                return;
            }
            
            try
            {
                MsgTraceStrategy.LogSent("ConnectionOk");

                // The handlers learn of the connection before the threads hand them its first
                // messages (a controller greets as soon as it accepts).
                NotifyConnected();

                StartInnerThreads();
                PingStrategy.StartPinging();
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // If notifying, starting the threads or pinging throws, only the connector is
                // closed here; Disconnected is not raised from this path.
                Connector.Disconnect();
            }
        }

        public void Disconnect()
        {
            InnerDisconnect(DispatcherClientError.NoError);
        }

        protected void InnerDisconnect(DispatcherClientError disconnectReason)
        {
            // Nothing to do before a subclass has set Connector.
            if (Connector == null)
            {
                return;
            }

            try
            {
                MsgTraceStrategy.LogSent("Disconnection");

                // Pinging stops first so nothing new is added while the threads wind down. The
                // threads then stop in the order dispatcher, writer, reader.
                PingStrategy.StopPinging();
                StopInnerThreads();

                Connector.Disconnect();
                // Clearing after the writer has stopped drops any messages still queued. The
                // received queue is left as it is.
                _sendQueue.Clear();

                NotifyDisconnected(disconnectReason);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            // Outside the try so tracing is finalized even when a step above throws.
            MsgTraceStrategy.FinalizeTracing();
        }

        #region IServiceClient

        public bool IsConnected
        {
            // False until a subclass assigns Connector.
            get { return (Connector != null) && (Connector.Connected); }
        }

        #endregion IServiceClient

        #region IDispatcherClient
        // this is the method applications should use to send messages

        public void Send(MsgType msgToSend)
        {
            // Traced when queued and again by the write thread when sent. While disconnected the
            // message waits in the queue until a write thread runs on a live connection, unless a
            // disconnect clears the queue first.
            MsgTraceStrategy.LogSent(msgToSend);
            _sendQueue.Enqueue(msgToSend);
        }
        #endregion IDispatcherClient

        #region Threads
        private void StartInnerThreads()
        {
            ClientReadThread.Start(ClientReadThreadMain, null);
            ClientWriteThread.Start(ClientWriteThreadMain, null);
            MessageDispatcherThread.Start(MessageDispatcherThreadMain, null);
        }

        private void StopInnerThreads()
        {
            MessageDispatcherThread.RequireTermination();
            MessageDispatcherThread.WaitForStop();

            ClientWriteThread.RequireTermination();
            ClientWriteThread.WaitForStop();

            ClientReadThread.RequireTermination();
            ClientReadThread.WaitForStop();
        }

        private bool ClientReadThreadMain(object startingObject)
        {
            // Stays true when no bytes were available on this pass, and is returned to the thread
            // wrapper.
            bool spinning = true;
            try
            {
                // A dead connection runs the full disconnect from this thread with ConnectionReset
                // as the reason, which raises Disconnected.
                if (!Connector.ConnectionStillActive())
                {
                    MsgTraceStrategy.LogReceivedLowLevel("Disconnection");
                    InnerDisconnect(DispatcherClientError.ConnectionReset);
                }

                byte[] receivedData;
                while (Connector.GetAvailableBytes(out receivedData))
                {
                    spinning = false;

                    MsgTraceStrategy.LogReceivedLowLevel(receivedData);
                    // Each received chunk goes to the helper, which then moves any messages it can
                    // decode into ReceivedMessages.
                    MessageHelper.EnqueueBytes(receivedData);

                    MessageHelper.ExtractIncomingMessages();
                    while (!MessageHelper.ReceivedMessages.IsEmpty)
                    {
                        MsgType msgDecoded;
                        // A failed TryDequeue waits 1 ms and tries again while the queue still
                        // reports items.
                        if (!MessageHelper.ReceivedMessages.TryDequeue(out msgDecoded))
                        {
                            Thread.Sleep(1);
                        }
                        else
                        {
                            MsgTraceStrategy.LogDecoded(msgDecoded);

                            var eventArgs = Connector.GetDataReceivedEventArgs(msgDecoded);
                            _receivedQueue.Enqueue(eventArgs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and reported through ConnectionError, and the method still
                // returns normally.
                Logger.Error(e);
                NotifyError(e);
            }

            return spinning;
        }

        private bool ClientWriteThreadMain(object startingObject)
        {
            bool spinning = true;
            
            try
            {
                // Sends only while the connector reports connected; otherwise queued messages stay
                // where they are.
                while (Connector.Connected && (_sendQueue.Count > 0))
                {
                    MsgType msgToSend;
                    spinning = false;

                    while (!_sendQueue.TryDequeue(out msgToSend))
                    {
                        Thread.Sleep(1);
                    }

                    // The whole message is traced once before splitting and once after its blocks
                    // are sent.
                    MsgTraceStrategy.LogSentLowLevel(msgToSend);
                    Queue<byte[]> submissions = MessageHelper.PrepareAndSplitOutgoingMessage(msgToSend);

                    // If the connection drops between blocks, the remaining blocks of this message
                    // are discarded and the message is not requeued.
                    while ((submissions.Count > 0) && Connector.Connected)
                    {
                        var submittedBlock = submissions.Dequeue();
                        MsgTraceStrategy.LogSentLowLevel(submittedBlock);

                        Connector.Send(submittedBlock);
                    }

                    MsgTraceStrategy.LogSentLowLevel(msgToSend);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
                NotifyError(e);
            }

            return spinning;
        }

        private bool MessageDispatcherThreadMain(object startingObject)
        {
            while (_receivedQueue.Count > 0)
            {
                DataReceiveType msg;
                _receivedQueue.TryDequeue(out msg);

                MsgTraceStrategy.LogNotified<DataReceiveType>(msg);

                if (this.DataReceived != null)
                {
                    // Handlers run on the dispatcher thread, one message at a time and in queue
                    // order.
                    this.DataReceived(this, msg);
                }
            }

            // Always true, unlike the read and write passes, which report whether they found work.
            return true;
        }
        #endregion Threads
    }
}
