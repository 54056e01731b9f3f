/*
 * Reply carrying the fetched DriverItem as DriverData with a Notify message list; the constructor
 * stores both unchecked and private setters keep them fixed afterwards.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    public class GetDriverItemResponse : TokenResponse
    {
        public GetDriverItemResponse(TokenRequest request, DriverItem driverData, List<NotifyMessage> notify) : base(request)
        {
            DriverData = driverData;
            Notify = notify;
        }

        public DriverItem DriverData { get; private set; }

        public List<NotifyMessage> Notify { get; private set; }
    }
}
