/*
 * Variant of GetObject that dumps the properties of a fixed element instead of taking an id from
 * the user.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;

namespace FENTATIA.Model.Shell.Commands
{
    class GetNetworks : GetObject
    {
        public GetNetworks(string cmdParamsStr = null) : base(cmdParamsStr)
        {
            // Overwrites any parameter text given to the constructor with "-11000", discarding the
            // caller's argument.
            CmdParamsString = (-11000).ToString();
        }

        public override string HelpString()
        {
            return "getnetworks(): enumerate all subnets with address states";
        }
    }
}
