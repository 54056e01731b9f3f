/*
 * Builds the three requests of the module and signal import: reading a file, confirming the import
 * onto a sub-master, and saving the template to a path.
 */
using System.IO;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Import.Network
{
    /// <summary>
    /// The requests of the module and signal import.
    /// </summary>
    public static class TokenFactory
    {
        public static TokenRequest ImportFile(FileInfo fileToImport)
        {
            return new Tokens.Request.ImportFileRequest(fileToImport);
        }

        public static TokenRequest ConfirmRequest(IModuleSubMasterBase subMaster)
        {
            return new Tokens.Request.ConfirmRequest(subMaster);
        }

        public static TokenRequest GetTemplateExcelRequest(string path)
        {
            return new Tokens.Request.GetTemplateExcelRequest(path);
        }
    }
}
