/*
 * Resets the ConfigurationCompileManager singleton by calling its Reset method directly, with no
 * token and no progress output. GetLastCompiledAddress queries this same manager for its compiled
 * addresses.
 */
using FENTATIA.Model.Management.ConfigurationCompile;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses;

namespace FENTATIA.Model.Shell.Commands
{
    public class ResetLastCompiledAddress : BaseShellCommand
    {
        public ResetLastCompiledAddress(string cmdParams = null) : base(cmdParams)
        {
        }

        public override string HelpString()
        {
            return "ResetLastCompiledAddress(): effettua il reset degli address";
        }

        protected override void OnExecute()
        {
            var man = ConfigurationCompileManager.Instance;
            man.Reset();
        }
    }
}
