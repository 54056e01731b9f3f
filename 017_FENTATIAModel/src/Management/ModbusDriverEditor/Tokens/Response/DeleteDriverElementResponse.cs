/*
 * Reply to a delete of a driver tree node, keeping the originating request in the base and
 * exposing Success and the Notify list read-only from outside.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    public class DeleteDriverElementResponse : TokenResponse
    {
        public DeleteDriverElementResponse(TokenRequest request, bool success, List<NotifyMessage> notify) : base(request)
        {
            Success = success;
            Notify = notify;
        }

        public bool Success { get; private set; }
        public List<NotifyMessage> Notify { get; private set; }
    }
}
