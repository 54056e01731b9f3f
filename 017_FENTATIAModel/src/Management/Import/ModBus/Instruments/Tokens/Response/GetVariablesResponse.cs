/*
 * Returns a list of variables along with the request it answers; only this assembly can replace
 * the list.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response
{
    public class GetVariablesResponse : TokenResponse
    {
        public IList<Variable> Variables { get; internal set; }

        public GetVariablesResponse(TokenRequest request, IList<Variable> variables) : base(request)
        {
            Variables = variables;
        }
    }
}
