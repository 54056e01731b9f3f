using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    /// <summary>
    /// Reply to a create request with the new driver, or null and the notifications.
    /// </summary>
    public class CreateNewDriverItemResponse : TokenResponse
    {
        public CreateNewDriverItemResponse(TokenRequest request, DriverItem driverData, List<NotifyMessage> notify) : base(request)
        {
            DriverData = driverData;
            Notify = notify;
        }

        public DriverItem DriverData { get; private set; }

        public List<NotifyMessage> Notify { get; private set; }
    }
}
