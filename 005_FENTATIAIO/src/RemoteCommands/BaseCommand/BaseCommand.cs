/*
 * Base for configurator commands sent as binary frames. Each instance takes a counter from a
 * shared static counter. SendTo writes a header of counter, type and revision, plus the subclass
 * fields, through a DataFormatter into a memory stream and hands it to a socket client.
 * ReadReplyFrom parses a reply and ignores replies for other counters. It then records state,
 * revision and result, and lets the subclass read its extra fields.
 */
using System;
using System.IO;
using System.Threading;
using NLog;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.Errors;
using FENTATIA.Remote.Networking;

namespace FENTATIA.IO.RemoteCommands.BaseCommand
{
    /// <summary>
    /// Holds the same three fields, in the same order, that SerializeTo writes at the start of
    /// every command.
    /// </summary>
    public class CommandHeader
    {
        public uint CommandCounter;
        public int CommandRevision;
        public ConfiguratorCommands CommandType = ConfiguratorCommands.UnknownCommand;
    }

    [Serializable]
    public class BaseCommand : IBaseCommand
    {
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared by all command instances. It starts at 1, so the first numbered command gets
        /// counter 1.
        /// </summary>
        private static int m_LastCmdCounter = 1;

        // Private class variables
        private uint m_CommandCounter = 1;
        private ConfiguratorCommands m_CommandType = ConfiguratorCommands.UnknownCommand;
        private CommandState m_CommandState;
        /// <summary>
        /// Stays AlreadyExecuting until a matching reply has been read.
        /// </summary>
        private CommandResult m_ExecutionResult = CommandResult.AlreadyExecuting; // Wait the reply...

        public uint CommandCounter
        {
            get
            {
                return m_CommandCounter;
            }
            private set
            {
                m_CommandCounter = value;
            }
        }

        public ConfiguratorCommands CommandType
        {
            get
            {
                return m_CommandType;
            }
            private set
            {
                m_CommandType = value;
            }
        }

        public CommandState CommandState
        {
            get
            {
                return m_CommandState;
            }
            private set
            {
                m_CommandState = value;
            }
        }

        public CommandResult ExecutionResult
        {
            get
            {
                return m_ExecutionResult;
            }
            private set
            {
                m_ExecutionResult = value;
            }
        }

        public int CommandRevision { get; set; }

        protected BaseCommand(ConfiguratorCommands cmd)
        {
            // Interlocked.Increment returns the new value atomically, and subtracting 1 gives the
            // value before the increment. Concurrent constructors therefore get distinct counters:
            // 1, then 2, and so on. Notify_DownloadPercentage takes 0 and uses up no counter
            // value.
            if (cmd != ConfiguratorCommands.Notify_DownloadPercentage)
            {
                // O especifico id notifcaciones no siguen el protocolo para responder (fire-forget)
                CommandCounter = (uint)(Interlocked.Increment(ref m_LastCmdCounter) - 1);
            }
            else
            {
                CommandCounter = 0;
            }
            CommandType = cmd;
            CommandRevision = 0; // Commands v1 (as default)
        }

        /// <summary>
        /// Wire order is counter (uint32), type (int32), revision (int32), then the subclass
        /// fields. An exception is logged and gives false, and anything already written stays in
        /// the stream.
        /// </summary>
        private bool SerializeTo(IDataFormatter formatter)
        {
            try
            {
                formatter.WriteObjectAs<UInt32>(this.CommandCounter);
                formatter.WriteObjectAs<Int32>((int)this.CommandType);
                formatter.WriteObjectAs<Int32>(CommandRevision);

                SerializeOptionalParams(formatter);
            }
            catch (Exception exc)
            {
                Logger.Error(exc.ToString());
                return false;
            }

            return true;
        }

        protected virtual void SerializeOptionalParams(IDataFormatter formatter)
        {
        }

        /// <summary>
        /// The command is serialized even when no socket is given. State becomes Executing once the
        /// stream is handed to Send, or NotSent when there is no socket.
        /// </summary>
        public void SendTo(ISocketClient s)
        {
            MemoryStream ms = new MemoryStream();
            DataFormatter.DataFormatter formatter = new DataFormatter.DataFormatter(ms);

            this.SerializeTo(formatter);

            if (s != null)
            {
                s.Send(ms);
                CommandState = CommandState.Executing;
            }
            else
            {
                Logger.Warn("Unable to send Cmd[{0}] socket unavailable", CommandCounter);
                CommandState = CommandState.NotSent;
            }
        }

        /// <summary>
        /// Reads the three header fields in SerializeTo's order without comparing the counter
        /// against any command.
        /// </summary>
        public static CommandHeader ReadCommandHeaderFrom(byte[] buffer, int bufLen)
        {
            DataFormatter.DataFormatter formatter = new DataFormatter.DataFormatter(buffer, bufLen);
            return new CommandHeader
            {
                CommandCounter = formatter.ReadObjectAs<uint>(),
                CommandType = (ConfiguratorCommands)formatter.ReadObjectAs<int>(),
                CommandRevision = formatter.ReadObjectAs<int>()
            };
        }

        public void ReadReplyFrom(byte[] buffer, int bufLen)
        {
            DataFormatter.DataFormatter formatter = new DataFormatter.DataFormatter(buffer, bufLen);

            uint commandCounter = formatter.ReadObjectAs<uint>();
            // Counter 0 is accepted as well as this command's own counter. Example: a command with
            // counter 5 processes replies numbered 5 or 0 and ignores one numbered 6.
            if (commandCounter != CommandCounter && commandCounter != 0)
                return;     // Not processed...

            // The echoed command type is read only to move past it.
            formatter.ReadObjectAs<int>();
            CommandRevision = formatter.ReadObjectAs<int>();
            CommandState = CommandState.Executed;
            // Replies carry a result code after the header, a field that requests do not carry.
            ExecutionResult = (CommandResult)formatter.ReadObjectAs<int>();

            DeserializeOptionalParams(formatter);
        }

        protected virtual void DeserializeOptionalParams(IDataFormatter formatter)
        {
        }

        public override string ToString()
        {
            return string.Format("Command #{0}: {1} [{2}]", CommandCounter, CommandType, CommandState);
        }

        /// <summary>
        /// Deep copy made by a DataContractSerializer round trip through memory. Any failure is
        /// logged and gives null.
        /// </summary>
        public BaseCommand GetFullClone()
        {
            try
            {
                System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(this.GetType());
                using (MemoryStream ms = new MemoryStream())
                {
                    serializer.WriteObject(ms, this);
                    ms.Position = 0;
                    return (BaseCommand)serializer.ReadObject(ms);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            return null;
        }
    }
}
