using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    /// <summary>
    /// Reply to a driver or element copy request; NewElements holds the copies made.
    /// </summary>
    public class CopyDriverElementResponse : TokenResponse
    {
        public CopyDriverElementResponse(TokenRequest request, bool success, IEnumerable<DriverTreeNode> newElements, List<NotifyMessage> notify) : base(request)
        {
            Success = success;
            NewElements = newElements;
            Notify = notify;
        }

        public bool Success { get; private set; }

        public IEnumerable<DriverTreeNode> NewElements { get; private set; }

        public List<NotifyMessage> Notify { get; private set; }
    }
}
