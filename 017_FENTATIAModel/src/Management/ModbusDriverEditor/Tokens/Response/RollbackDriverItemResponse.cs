/*
 * Reply to a rollback carrying the DriverItem it returns as DriverData and a Notify list; the
 * request goes to the base and private setters fix both values after construction.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    public class RollbackDriverItemResponse : TokenResponse
    {
        public RollbackDriverItemResponse(TokenRequest request, DriverItem driverData, List<NotifyMessage> notify) : base(request)
        {
            DriverData = driverData;
            Notify = notify;
        }

        public DriverItem DriverData { get; private set; }

        public List<NotifyMessage> Notify { get; private set; }
    }
}
