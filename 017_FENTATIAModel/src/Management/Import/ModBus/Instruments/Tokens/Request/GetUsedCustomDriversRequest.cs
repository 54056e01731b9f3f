/*
 * Wraps the module driver infos for the used-custom-drivers query; the sequence is stored as
 * passed, so a deferred query is not run by this constructor.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Modules;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Request
{
    public class GetUsedCustomDriversRequest : TokenRequest
    {
        public IEnumerable<ModuleDctDriverInfo> ModuleDctDriverInfos;

        public GetUsedCustomDriversRequest(IEnumerable<ModuleDctDriverInfo> moduleDctDriverInfos)
        {
            ModuleDctDriverInfos = moduleDctDriverInfos;
        }
    }
}
