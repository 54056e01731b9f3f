/*
 * Sends an update file name and a server IP string, both given at construction.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_Upgrade : ControllerBase
    {
        public string UpdateFile { get; private set; }
        public string ServerIP { get; private set; }

        public Controller_Upgrade(string fileName, string serverIp)
            : base(ConfiguratorCommands.Controller_Upgrade)
        {
            this.UpdateFile = fileName;
            this.ServerIP = serverIp;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // The file name goes before the server address; that order is the payload layout.
            formatter.WriteObjectAs<string>(UpdateFile);
            formatter.WriteObjectAs<string>(ServerIP);
        }
    }
}
