/*
 * Parameterless shell command that supplies its own help text and overrides OnExecute for the base
 * command flow.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Installation;

namespace FENTATIA.Model.Shell.Commands
{
    public class GetObjects : BaseShellCommand
    {
        public GetObjects(string cmdParamsStr = null) : base(cmdParamsStr)
        {
        }

        public override string HelpString()
        {
            return "getobjects(): enumerate all the stored objects properties";
        }

        protected override void OnExecute()
        {
        }
    }
}
