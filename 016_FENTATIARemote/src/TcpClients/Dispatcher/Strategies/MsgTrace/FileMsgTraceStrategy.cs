/*
 * Traces dispatcher traffic into two append-mode text files under a log folder beside the
 * application: one records the size and timing of each raw read, the other each decoded message.
 * InitTracing must run first; until then, after FinalizeTracing, or after a write error, the
 * matching log calls return silently. Only the byte-array LogReceivedLowLevel and LogDecoded write
 * anything. Each line carries the time and the milliseconds since the previous line in the same
 * file.
 */
using Dispatcher.Library.Json.Messages;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using FENTATIA.Remote.TcpClients.Dispatcher.Extensions;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Strategies.MsgTrace
{
    // Data handler class, purpose to trace the sent/received messages.
    internal class FileMsgTraceStrategy : IMsgTraceStrategy<IMessage>
    {
        /// <summary>
        /// By default only the message's type name is logged, or &lt;Null&gt; for null; assign
        /// another function to log content.
        /// </summary>
        public Func<IMessage, string> MessageToString { get; set; } = msg => msg?.GetType().ToString() ?? "<Null>";

        // Data members
        protected string _hostDescription;
        private TextWriter? _rawSocketWriter;
        private TextWriter? _parsedMessagesWriter;

        /// <summary>
        /// Initialised at construction, so the first delta measures from when the strategy was
        /// created, not from InitTracing.
        /// </summary>
        private DateTime _lastRawTimestamp = DateTime.Now;
        private DateTime _lastMsgTimestamp = DateTime.Now;

        // Constructor
        public FileMsgTraceStrategy(string hostDescription)
        {
            // A null or empty description is replaced with a GUID so the file name always has a
            // description part.
            _hostDescription = !string.IsNullOrEmpty(hostDescription) ? hostDescription : Guid.NewGuid().ToString();
        }

        // Interface implementation
        public void InitTracing()
        {
            string directory = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log")).FullName;
            // The base name is the time as hhmmss, then _dump_socket__, then the description, with
            // invalid file-name characters replaced by underscores.
            string fileBaseName = DateTime.Now.ToString("hhmmss") + "_dump_socket__" + _hostDescription;
            fileBaseName = fileBaseName.ReplaceInvalidFileCharsWith("_");

            // ChangeExtension replaces everything after the last dot, so a base ending in
            // _host.local becomes _host.raw.txt.
            string rawSocketPathName = Path.Combine(directory, Path.ChangeExtension(fileBaseName, ".raw.txt"));
            string parsedMessagesPathName = Path.Combine(directory, Path.ChangeExtension(fileBaseName, ".msg.txt"));

            // Create directory when not exist
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // Append mode keeps earlier content if a file of the same name exists, and AutoFlush
            // pushes each line to disk immediately.
            _rawSocketWriter = new StreamWriter(rawSocketPathName, true) { AutoFlush = true };
            _parsedMessagesWriter = new StreamWriter(parsedMessagesPathName, true) { AutoFlush = true };
        }

        public void FinalizeTracing()
        {
            // Each writer is closed in its own try, so a failure closing the first still lets the
            // second be closed; errors are ignored.
            try
            {
                _rawSocketWriter?.Close();
                _rawSocketWriter = null;
            }
            catch (Exception)
            {
            }

            try
            {
                _parsedMessagesWriter?.Close();
                _parsedMessagesWriter = null;
            }
            catch (Exception)
            {
            }
        }

        public void LogSent(string message) { }

        public void LogSent(IMessage message) { }
        public void LogSentLowLevel(IMessage message) { }
        public void LogSentLowLevel(byte[] bytes) { }
        public void LogReceivedLowLevel(string message)
        {
        }

        public void LogReceivedLowLevel(byte[] availableBytes)
        {
            if (_rawSocketWriter == null)
            {
                return;
            }

            try
            {
                DateTime timestamp = DateTime.Now;
                TimeSpan deltaFromPrevious;
                timestamp = DateTime.Now;
                deltaFromPrevious = timestamp.Subtract(_lastRawTimestamp);

                // Only the byte count is logged, not the content; for example, 64 bytes read 250
                // ms after the previous read give "Delta from previous: 250ms; ReadByteFromStream:
                // 64".
                string output = $"DateTime: {timestamp.ToString("hhmmss")}; Delta from previous: {deltaFromPrevious.TotalMilliseconds}ms; ReadByteFromStream: {availableBytes.Count()}";
                _rawSocketWriter.WriteLine(output);
                _lastRawTimestamp = timestamp;
            }
            catch (Exception)
            {
                // A write error drops the writer, turning raw tracing off until InitTracing runs
                // again.
                _rawSocketWriter = null;
            }
        }

        public void LogDecoded(IMessage msg)
        {
            // Skip all normal messages.
            if (_parsedMessagesWriter == null)
            {
                return;
            }

            try
            {
                DateTime timestamp = DateTime.Now;
                TimeSpan deltaFromPrevious;
                timestamp = DateTime.Now;
                deltaFromPrevious = timestamp.Subtract(_lastMsgTimestamp);

                string output = $"DateTime: {timestamp.ToString("hhmmss")}; Delta from previous: {deltaFromPrevious.TotalMilliseconds.ToString()}ms; Message: {MessageToString(msg)}";
                _lastMsgTimestamp = timestamp;
                _parsedMessagesWriter.WriteLine(output);
            }
            catch (Exception)
            {
                // A write error drops the writer, turning decoded-message tracing off until
                // InitTracing runs again.
                _parsedMessagesWriter = null;
            }
        }
        public void LogNotified<DataReceiveType>(DataReceiveType msg)
        { }
    }
}
