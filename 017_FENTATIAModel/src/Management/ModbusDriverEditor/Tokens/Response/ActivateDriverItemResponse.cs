/*
 * Reply to an activation: the originating request goes to the base, and Success plus the Notify
 * message list are fixed after construction by private setters.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    public class ActivateDriverItemResponse : TokenResponse
    {
        public ActivateDriverItemResponse(TokenRequest request, bool success, List<NotifyMessage> notify) : base(request)
        {
            Success = success;
            Notify = notify;
        }

        public bool Success { get; private set; }
        public List<NotifyMessage> Notify { get; private set; }
    }
}
