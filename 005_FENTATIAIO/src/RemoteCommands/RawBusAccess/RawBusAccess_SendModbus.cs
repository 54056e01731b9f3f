using System;
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.IO.RemoteCommands.RawBusAccess
{
    using Dispatcher.Library;
    using DataFormatter;
    using RemoteCommands.BaseCommand;

    /// <summary>
    /// This class is used to send commands to the server to perform a RawBus access to a module supporting Smart-Dupline.
    /// </summary>
    [Serializable()]
    public class RawBusAccess_SendModbus : BaseCommand
    {
        /// <summary>
        /// The byte length of a Smart-Dupline command structure.
        /// </summary>
        private const int SMART_DUPLINE_COMMAND_BYTE_LENGHT = 5;

        /// <summary>
        /// Initializes a new instance of the <see cref="RawBusAccess_SendModbus"/> class.
        /// </summary>
        public RawBusAccess_SendModbus() : base(ConfiguratorCommands.RawBusAccess_SendModbus)
        {
            // The list starts empty; with no messages, only the base parameters are serialized.
            this.MessagesList = new List<ModubusMsg>();
        }

        /// <summary>
        /// Gets the messages list.
        /// </summary>
        /// <value>The messages list.</value>
        public List<ModubusMsg> MessagesList { get; internal set; }

        /// <summary>
        /// Adds the message.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        public void AddMessage(ModubusMsg msg)
        {
            this.MessagesList.Add(msg);
        }

        /// <summary>
        /// Only derived classes know about the special needed fields to serialize.
        /// </summary>
        /// <param name="formatter">The memory object where the command will be serialized.</param>
        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // The messages follow the base parameters, one after another with no count in front.
            // The receiver must find the end from the stream length.
            base.SerializeOptionalParams(formatter);
            foreach (var msg in this.MessagesList)
            {
                // Each message is written as an Int32 module id, a UInt16 start address, then an
                // array of UInt16 words.
                formatter.WriteObjectAs(msg.ModuleUId);
                formatter.WriteObjectAs(msg.StartAddress);
                // An empty word list writes only the array header with a count of 0. A list longer
                // than 65535 words switches to a BigArray header.
                formatter.WriteCollectionOf(msg.ToWordArray());
            }
        }

        /// <summary>
        /// This class represents a Modbus message composed by:
        ///  - The module unique identifier and the start address
        ///  - The modubus register value list.
        /// </summary>
        [Serializable()]
        public class ModubusMsg
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ModubusMsg"/> class.
            /// </summary>
            /// <param name="moduleUniqueId">The module unique identifier.</param>
            public ModubusMsg(int moduleUniqueId)
            {
                // The words are not checked against SMART_DUPLINE_COMMAND_BYTE_LENGHT; any number
                // can be added.
                this.ModuleUId = moduleUniqueId;
                this.ModbusWordsList = new List<ushort>();
            }

            /// <summary>
            /// Gets the module unique identifier.
            /// </summary>
            /// <value>The module unique identifier.</value>
            public int ModuleUId { get; internal set; }

            /// <summary>
            /// Gets or sets the start address.
            /// </summary>
            /// <value>The start address.</value>
            public ushort StartAddress { get; set; }

            /// <summary>
            /// Gets the modbus words list.
            /// </summary>
            /// <value>The modbus words list.</value>
            public List<ushort> ModbusWordsList { get; internal set; }

            /// <summary>
            /// Adds the modbus work.
            /// </summary>
            /// <param name="wrd">The WRD.</param>
            public void AddModbusWork(ushort wrd)
            {
                this.ModbusWordsList.Add(wrd);
            }

            /// <summary>
            /// Modbuses to ushort array.
            /// </summary>
            /// <returns>The modbus register array.</returns>
            public ushort[] ToWordArray()
            {
                // This returns a copy, so changes to the array do not affect ModbusWordsList.
                return this.ModbusWordsList.ToArray();
            }
        }
    }
}
