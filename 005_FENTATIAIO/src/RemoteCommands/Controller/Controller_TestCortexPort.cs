/*
 * Sends a port action code to the controller and reads nothing back from the reply.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_TestCortexPort : ControllerBase
    {
        /// <summary>
        /// Implicit values: Close is 0, Open is 1 and Query is 2; PortAction holds one of these as
        /// an int.
        /// </summary>
        public enum PortActions
        {
            Close,
            Open,
            Query
        }

        public int PortAction { get; set; }

        public Controller_TestCortexPort() : base(ConfiguratorCommands.Controller_TestCortexPort)
        {
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            formatter.WriteObjectAs<int>(PortAction);
        }

        /// <summary>
        /// Empty override, so any reply payload is left unread.
        /// </summary>
        protected override void DeserializeOptionalParams(IDataFormatter formatter)
        {
        }
    }
}
