using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    /// <summary>
    /// Reply to an XML import request with the drivers stored, or null and the notifications.
    /// </summary>
    public class ImportXmlDriverItemResponse : TokenResponse
    {
        public ImportXmlDriverItemResponse(TokenRequest request, IEnumerable<DriverItem> driverList, List<NotifyMessage> notify) : base(request)
        {
            DriverList = driverList;
            Notify = notify;
        }

        public IEnumerable<DriverItem> DriverList { get; private set; }

        public List<NotifyMessage> Notify { get; private set; }
    }
}
