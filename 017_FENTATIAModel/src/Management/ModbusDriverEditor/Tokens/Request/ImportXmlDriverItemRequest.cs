/*
 * Request token carrying only the path of an XML file to import a driver item from.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class ImportXmlDriverItemRequest : TokenRequest
    {
        public string FilePath { get; set; }

        public ImportXmlDriverItemRequest(string filePath)
        {
            FilePath = filePath;
        }
    }
}
