using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    /// <summary>
    /// Reply to an export request with the file written, or an empty path when nothing was written.
    /// </summary>
    public class ExportXmDriverItemResponse : TokenResponse
    {
        public ExportXmDriverItemResponse(TokenRequest request, string filePath, List<NotifyMessage> notify) : base(request)
        {
            FilePath = filePath;
            Notify = notify;
        }

        public string FilePath { get; private set; }

        public List<NotifyMessage> Notify { get; private set; }
    }
}
