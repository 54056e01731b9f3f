using System.IO;

namespace FENTATIA.Model.Management.Import.Network.Tokens.Request
{
    /// <summary>
    /// Reads and checks the modules, signals and locations of an import spreadsheet.
    /// </summary>
    public class ImportFileRequest : TokenRequest
    {
        public ImportFileRequest(FileInfo fileToImport)
        {
            FileToImport = fileToImport;
        }

        public FileInfo FileToImport { get; }
    }
}
