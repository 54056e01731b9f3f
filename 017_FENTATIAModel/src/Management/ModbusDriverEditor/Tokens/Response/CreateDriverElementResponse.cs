using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    /// <summary>
    /// Reply to an element create request with the element added to the driver, or null.
    /// </summary>
    public class CreateDriverElementResponse : TokenResponse
    {
        public CreateDriverElementResponse(TokenRequest request, DriverTreeNode driverElement, List<NotifyMessage> notify) : base(request)
        {
            DriverElement = driverElement;
            Notify = notify;
        }

        public DriverTreeNode DriverElement { get; private set; }

        public List<NotifyMessage> Notify { get; private set; }
    }
}
