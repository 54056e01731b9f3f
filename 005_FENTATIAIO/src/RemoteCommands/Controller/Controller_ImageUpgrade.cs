/*
 * Builds the image upgrade command, which sends a file name followed by a configuration erase
 * flag.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_ImageUpgrade : ControllerBase
    {
        public bool EraseConfigurationsButActual { get; set; }
        public string FileNameSaved { get; set; }

        /// <summary>
        /// Defaults to an empty file name and a false erase flag.
        /// </summary>
        public Controller_ImageUpgrade() : this(string.Empty, false)
        {
        }

        public Controller_ImageUpgrade(string fileName, bool eraseConfigs) : base(ConfiguratorCommands.Controller_ImageUpgarde)
        {
            this.FileNameSaved = fileName;
            this.EraseConfigurationsButActual = eraseConfigs;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // The name is written first and the flag second; this order is the payload layout.
            formatter.WriteObjectAs<string>(this.FileNameSaved);
            formatter.WriteObjectAs<bool>(this.EraseConfigurationsButActual);
        }
    }
}
