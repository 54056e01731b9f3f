/*
 * A shared do-nothing trace strategy: every log, init and finalize call is empty, so it can fill
 * any slot that needs a strategy when no tracing is wanted. The protected constructor leaves
 * Instance as the way to obtain one.
 */
using Dispatcher.Library.Json.Messages;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Strategies.MsgTrace
{
    // A do-nothing trace strategy
    internal class NoMsgTraceStrategy<MsgType> : IMsgTraceStrategy<MsgType> where MsgType : class
    {
        // Singleton
        public static IMsgTraceStrategy<MsgType> Instance => _instance.Value;
        /// <summary>
        /// Each closed generic type has its own static field, so there is one instance per MsgType.
        /// </summary>
        private static Lazy<IMsgTraceStrategy<MsgType>> _instance = new Lazy<IMsgTraceStrategy<MsgType>>(() => new NoMsgTraceStrategy<MsgType>());

        protected NoMsgTraceStrategy()
        {
        }

        // Interface implementation
        public void InitTracing()
        { }
        public void FinalizeTracing()
        { }

        /// <summary>
        /// Stored, but never read by this class.
        /// </summary>
        public Func<MsgType, string>? MessageConvertAction { get; set; }
        public void LogSent(string message)
        { }
        public void LogSent(MsgType message)
        { }
        public void LogSentLowLevel(MsgType message)
        { }
        public void LogSentLowLevel(byte[] bytes)
        { }
        public void LogReceivedLowLevel(string message)
        { }
        public void LogReceivedLowLevel(byte[] bytes)
        { }
        public void LogDecoded(MsgType message)
        { }
        public void LogNotified<DataReceiveType>(DataReceiveType msg)
        { }
    }
}
