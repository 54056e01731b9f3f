using System;

namespace FENTATIA.IO.RemoteCommands.SetCarparkOutdoorStatus
{
    using Dispatcher.Library;
    using DataFormatter;
    using RemoteCommands.BaseCommand;

    /// <summary>
    /// This class is used to send commands to the server to set the carpark outdoor status.
    /// </summary>
    [Serializable()]
    internal class SetCarparkOutdoorStatus : BaseCommand
    {
        /// <summary>
        /// The module network.
        /// </summary>
        private byte _moduleNetwork = 0;

        /// <summary>
        /// The module Sin Address
        /// </summary>
        private string _moduleSinAddress = string.Empty;

        /// <summary>
        /// The status to set
        /// </summary>
        private int _statusToSet = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetCarparkOutdoorStatus"/> class.
        /// </summary>
        public SetCarparkOutdoorStatus() : base(ConfiguratorCommands.Set_CarparkOutdoorStatus)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetCarparkOutdoorStatus"/> class.
        /// </summary>
        public SetCarparkOutdoorStatus(string moduleSinAddress, byte moduleNetwork, int statusToSet) : this()
        {
            // The default statusToSet of -1 applies only to the parameterless constructor; this
            // constructor overrides it.
            this._moduleSinAddress = moduleSinAddress;
            this._moduleNetwork = moduleNetwork;
            this._statusToSet = statusToSet;
        }

        /// <summary>
        /// Only derived classes know about the special needed fields to serialize.
        /// </summary>
        /// <param name="formatter">The memory object where the command will be serialized.</param>
        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // The field order is address string, network byte (Unsigned8), then status as a 4-byte
            // Int32. The receiver decodes them in this order.
            formatter.WriteObjectAs(this._moduleSinAddress);
            formatter.WriteObjectAs(this._moduleNetwork);
            formatter.WriteObjectAs(this._statusToSet);
        }

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns>Command to string.</returns>
        public override string ToString()
        {
            // Unlike the other commands, this text ends with a trailing newline.
            return base.ToString() + Environment.NewLine +
                ">> " + "Module Sin Address: " + this._moduleSinAddress + Environment.NewLine +
                ">> " + "Module Network: " + this._moduleNetwork + Environment.NewLine +
                ">> " + "Status To Set: " + this._statusToSet + Environment.NewLine;
        }
    }
}
