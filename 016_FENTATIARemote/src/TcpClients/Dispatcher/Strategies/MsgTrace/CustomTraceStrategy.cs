/*
 * Formats sent, received, decoded and notified messages into one-line trace strings and hands each
 * to a per-channel Action<string>. Setting TraceAction points all five channels at the same sink
 * at once. Subclasses may then null out single channels, which silences them because each Log
 * method invokes with a null-conditional call. The generic ToLogMessage picks a formatter by
 * runtime type (IMessage, byte array, string or receive-event args) and otherwise logs the type
 * name.
 */
using Dispatcher.Library.Json.Messages;
using NLog;
using System;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Strategies.MsgTrace
{
    // Data handler class, purpose to trace the sent/received messages.
    internal class CustomTraceStrategy<MsgType> : IMsgTraceStrategy<MsgType> where MsgType : class
    {
        /// <summary>
        /// A no-op sink, so a strategy that never sets TraceAction formats messages but writes
        /// nothing.
        /// </summary>
        protected readonly Action<string> DefaultAction = logOutput => { };

        public CustomTraceStrategy(string? customTraceName = null, bool showRelativeTime = false)
        {
            if (string.IsNullOrEmpty(customTraceName))
            {
                // Without a name, a random one is built from the first six characters of a new
                // GUID, giving CustomTrace_ followed by six hex characters.
                customTraceName = $"CustomTrace_{Guid.NewGuid().ToString().Substring(0, 6)}";
            }

            CustomTraceName = customTraceName;
            ShowRelativeTime = showRelativeTime;
            TraceAction = DefaultAction;
        }

        public string CustomTraceName { get; protected set; }
        public bool ShowRelativeTime { get; protected set; }

        /// <summary>
        /// Left null unless a subclass sets them, in which case InitTracing and FinalizeTracing do
        /// nothing.
        /// </summary>
        protected Action InitAction { get; set; }
        protected Action FinalizeAction { get; set; }

        private Action<string> _traceAction;
        public Action<string> TraceAction
        {
            get => _traceAction;
            // The setter overwrites all five channel actions, so per-channel overrides must be
            // assigned after TraceAction, not before.
            set
            {
                _traceAction = value;
                TraceLogSent = value;
                TraceLogSentLowLevel = value;
                TraceLogReceivedLowLevel = value;
                TraceLogDecoded = value;
                TraceLogNotified = value;
            }
        }

        // Message filter
        public Action<string> TraceLogSent { get; set; }
        public Action<string> TraceLogSentLowLevel { get; set; }
        public Action<string> TraceLogReceivedLowLevel { get; set; }
        public Action<string> TraceLogDecoded { get; set; }
        public Action<string> TraceLogNotified { get; set; }

        // Determine how to convert a message to string
        public Func<IMessage, string>? MessageConvertAction { get; set; }

        public string ToLogMessage(string title, string header, string message)
        {
            // The relative time from TraceExtensions is prefixed only when enabled; for example,
            // name CustomTrace_ab12cd, header Sent and message hello give "CustomTrace_ab12cd -
            // Sent: hello".
            string timeString = ShowRelativeTime ? TraceExtensions.RelativeTime : string.Empty;
            return $"{timeString}{title} - {header}: {message}";
        }
        public string ToLogMessage(string title, string header, byte[] array)
        {
            // The bytes are rendered by ToHexString and prefixed with "bytes ".
            string message = "bytes " + array.ToHexString();
            return ToLogMessage(title, header, message);
        }

        public string ToLogMessage(string title, string header, IMessage msg)
        {
            string msgString = MessageConvertAction?.Invoke(msg) ?? msg.ToJsonString();
            string message = "IMessage " + msgString;

            return ToLogMessage(title, header, message);
        }

        public string ToLogMessage<T>(string title, string header, T msg)
        {
            // Type tests run in this order; a DispatcherDataReceiveArgs is traced by its Message
            // through the IMessage overload.
            if (msg is IMessage jsonMsg)
            {
                return ToLogMessage(title, header, jsonMsg);
            }

            if(msg is byte[] bytes)
            {
                return ToLogMessage(title, header, bytes);
            }

            if (msg is string str)
            {
                return ToLogMessage(title, header, str);
            }

            if (msg is DispatcherDataReceiveArgs receiveArgs)
            {
                return ToLogMessage(title, header, receiveArgs.Message);
            }

            // Any other type logs only typeof(T), not the value; a DateTime, for example, logs
            // "System.DateTime" as the message.
            return ToLogMessage(title, header, typeof(T).ToString());
        }

        // Interface implementation
        public void InitTracing() => InitAction?.Invoke();
        public void FinalizeTracing() => FinalizeAction?.Invoke();
        public void LogSent(string message)
        {
            TraceLogSent?.Invoke(ToLogMessage(CustomTraceName, "Sent", message));
        }

        public void LogSent(MsgType message)
        {
            // With MsgType only constrained to class, this call binds to the generic overload,
            // which then dispatches on the value's runtime type.
            TraceLogSent?.Invoke(this.ToLogMessage(CustomTraceName, "Sent", message));
        }
        public void LogSentLowLevel(MsgType message)
        {
            TraceLogSentLowLevel?.Invoke(this.ToLogMessage(CustomTraceName, "SentLowLevel", message));
        }
        public void LogSentLowLevel(byte[] bytes)
        {
            TraceLogSentLowLevel?.Invoke(ToLogMessage(CustomTraceName, "SentLowLevel", bytes));
        }

        public void LogReceivedLowLevel(string message)
        {
            TraceLogReceivedLowLevel?.Invoke(ToLogMessage(CustomTraceName, "ReceivedLowLevel", message));
        }
        public void LogReceivedLowLevel(byte[] bytes)
        {
            TraceLogReceivedLowLevel?.Invoke(ToLogMessage(CustomTraceName, "ReceivedLowLevel", bytes));
        }

        public void LogDecoded(MsgType message) => TraceLogDecoded?.Invoke(this.ToLogMessage(CustomTraceName, "Decoded", message));
        /// <summary>
        /// Notified payloads take the same runtime-type dispatch, so receive-event args log their
        /// contained message.
        /// </summary>
        public void LogNotified<DataReceiveType>(DataReceiveType message) => TraceLogNotified?.Invoke(this.ToLogMessage(CustomTraceName, "Notified", message));
    }
}
