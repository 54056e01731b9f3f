/*
 * Reply carrying system variables as an IEnumerable in SysVarLst plus Notify messages; the
 * sequence is stored without being enumerated, so any deferred query runs when a caller iterates
 * it.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    public class SysElectricVariableResponse : TokenResponse
    {
        public SysElectricVariableResponse(TokenRequest request, IEnumerable<SystemVariable> sysVarLst, List<NotifyMessage> notify) : base(request)
        {
            SysVarLst = sysVarLst;
            Notify = notify;
        }

        public IEnumerable<SystemVariable> SysVarLst { get; private set; }

        public List<NotifyMessage> Notify { get; private set; }
    }
}
