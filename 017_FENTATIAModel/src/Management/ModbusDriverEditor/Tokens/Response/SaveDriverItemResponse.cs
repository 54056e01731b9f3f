/*
 * Reply to a save reporting Success and a Notify message list; the originating request is passed
 * to the base and both values are fixed by private setters.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    public class SaveDriverItemResponse : TokenResponse
    {
        public SaveDriverItemResponse(TokenRequest request, bool success, List<NotifyMessage> notify) : base(request)
        {
            Success = success;
            Notify = notify;
        }

        public bool Success { get; private set; }
        public List<NotifyMessage> Notify { get; private set; }
    }
}
