/*
 * Sends a system image to the controller: the target file name, an erase flag, and then the whole
 * image file read from disk as a byte collection.
 */
using System;
using System.IO;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_SystemUpgrade : ControllerBase
    {
        public bool EraseConfigurationsButActual { get; private set; }
        public string FileNameToSave { get; private set; }
        public string ImageFile { get; private set; }

        /// <summary>
        /// Leaves ImageFile null, and File.ReadAllBytes throws ArgumentNullException on null, so
        /// this instance cannot be serialized as it stands.
        /// </summary>
        public Controller_SystemUpgrade()
            : base(ConfiguratorCommands.Controller_SystemUpgrade)
        {
        }

        public Controller_SystemUpgrade(string fileName, string imageFile)
            : base(ConfiguratorCommands.Controller_SystemUpgrade)
        {
            this.FileNameToSave = fileName;
            this.ImageFile = imageFile;
            // The two-argument form sets the erase flag to true; the three-argument form overrides
            // it.
            EraseConfigurationsButActual = true;
        }

        public Controller_SystemUpgrade(string fileName, string imageFile, bool eraseAllButActive)
            : this(fileName, imageFile)
        {
            this.EraseConfigurationsButActual = eraseAllButActive;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            formatter.WriteObjectAs(FileNameToSave);
            formatter.WriteObjectAs(EraseConfigurationsButActual);
            // The file is read in full into memory at serialization time, so a missing file throws
            // here and not at construction.
            byte[] imageiFileContentInBytes = File.ReadAllBytes(ImageFile);
            formatter.WriteCollectionOf(imageiFileContentInBytes);
        }
    }
}
