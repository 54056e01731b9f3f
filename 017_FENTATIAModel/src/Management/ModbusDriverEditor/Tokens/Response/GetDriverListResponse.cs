/*
 * Reply carrying the driver list as an IEnumerable plus Notify messages; the sequence is stored as
 * passed, so a lazy query is evaluated only when a caller enumerates it.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    public class GetDriverListResponse : TokenResponse
    {
        public GetDriverListResponse(TokenRequest request, IEnumerable<DriverItem> driverList, List<NotifyMessage> notify) : base(request)
        {
            DriverList = driverList;
            Notify = notify;
        }

        public IEnumerable<DriverItem> DriverList { get; private set; }

        public List<NotifyMessage> Notify { get; private set; }
    }
}
