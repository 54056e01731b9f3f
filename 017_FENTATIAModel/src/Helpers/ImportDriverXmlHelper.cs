using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Management.Import.ModBus.Instruments;
using FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response;
using FENTATIA.Model.Management.ModbusDriverEditor;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Imports a driver XML file: first into the tool's custom drivers (validated there), then
    /// into the driver editor's database.
    /// </summary>
    public static class ImportDriverXmlHelper
    {
        /// <summary>
        /// The outcome of one import. IsError: the file was refused as a custom driver (the reason
        /// in DriverDctManagerError when the validation gave one). ModbusDriverEditorErrorLst holds
        /// the editor's notifications when it could not read or store the driver; DrvItemLst the
        /// drivers stored.
        /// </summary>
        public class ImportMessage
        {
            public bool IsError { get; set; }

            public ImportErrorValue DriverDctManagerError { get; set; }

            public List<NotifyMessage> ModbusDriverEditorErrorLst { get; set; }

            public IEnumerable<DriverItem> DrvItemLst { get; set; }
        }

        /// <summary>
        /// Returns null when no file is given.
        /// </summary>
        public static ImportMessage ImportDriverXml(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return null;
            }

            var importMessage = new ImportMessage();

            var dctResponse = DriverDctManager.Instance.ProcessToken(TokenFactory.ImportCustomInstrumentsRequest(new List<string> { filePath }, true, true)) as ImportCustomInstrumentsResponse;
            if (dctResponse == null || dctResponse.DicErrorValidation.Any())
            {
                importMessage.IsError = true;
                importMessage.DriverDctManagerError = dctResponse?.DicErrorValidation.Values.FirstOrDefault();
                return importMessage;
            }

            var editorResponse = ModbusDriverEditorManager.Instance.ProcessImportXmlDriverItem(filePath);
            importMessage.DrvItemLst = editorResponse.DriverList;
            if (editorResponse.DriverList == null)
            {
                importMessage.ModbusDriverEditorErrorLst = editorResponse.Notify;
            }

            return importMessage;
        }
    }
}
