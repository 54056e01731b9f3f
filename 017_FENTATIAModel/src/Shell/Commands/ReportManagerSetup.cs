
/*
 * Parameterless shell command that forwards straight to the ReportManager singleton's setup call,
 * printing no progress of its own.
 */
namespace FENTATIA.Model.Shell.Commands
{
    public class ReportManagerSetup : BaseShellCommand
    {
        public ReportManagerSetup(string cmdParams = null) : base(cmdParams)
        {
        }

        public override string HelpString()
        {
            return "ReportManagerSetup(): send setup command. Invia il comando di setup al report manager";
        }

        protected override void OnExecute()
        {
            ReportManager.Instance.SetupReportManager();
        }
    }
}
