/*
 * Extension methods that turn an import action into a request token from TokenFactory, pass it to
 * the manager's ProcessToken and return the reply cast to the expected response type.
 */
using System.IO;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Import.Network.Tokens.Response;

namespace FENTATIA.Model.Management.Import.Network
{
    public static class ImportModuleSignalExtensions
    {
        public static ImportFileResponse ProcessImportFile(this ImportModuleSignalManager manager, FileInfo fileInfoToImport)
        {
            var request = TokenFactory.ImportFile(fileInfoToImport);

            // The as cast yields null instead of throwing when the reply is not an
            // ImportFileResponse, so callers must check for null.
            return manager.ProcessToken(request) as ImportFileResponse;
        }

        public static ConfirmResponse ProcessConfirm(this ImportModuleSignalManager manager, IModuleSubMasterBase subMaster)
        {
            var request = TokenFactory.ConfirmRequest(subMaster);

            return manager.ProcessToken(request) as ConfirmResponse;
        }

        public static GetTemplateExcelResponse ProcessGetTemplateExcel(this ImportModuleSignalManager manager, string path)
        {
            var request = TokenFactory.GetTemplateExcelRequest(path);

            return manager.ProcessToken(request) as GetTemplateExcelResponse;
        }
    }
}
