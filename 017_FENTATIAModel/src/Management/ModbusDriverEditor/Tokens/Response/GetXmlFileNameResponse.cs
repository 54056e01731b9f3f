/*
 * Reply carrying the FilePath found for a driver item's XML file and a Notify message list, both
 * stored without checks and read-only outside the constructor.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    public class GetXmlFileNameResponse : TokenResponse
    {
        public GetXmlFileNameResponse(TokenRequest request, string filePath, List<NotifyMessage> notify) : base(request)
        {
            FilePath = filePath;
            Notify = notify;
        }

        public string FilePath { get; private set; }

        public List<NotifyMessage> Notify { get; private set; }
    }
}
