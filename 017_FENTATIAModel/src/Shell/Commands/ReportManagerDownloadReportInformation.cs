
/*
 * Parameterless shell command that tells the ReportManager singleton to download report
 * information and prints nothing of its own.
 */
namespace FENTATIA.Model.Shell.Commands
{
    public class ReportManagerDownloadReportInformation : BaseShellCommand
    {
        public ReportManagerDownloadReportInformation(string cmdParams = null) : base(cmdParams)
        {
        }

        public override string HelpString()
        {
            return "ReportManagerDownloadReportInformation(): invia le informazioni presenti nel model al report manager";
        }

        protected override void OnExecute()
        {
            ReportManager.Instance.DownloadReportInformation();
        }
    }
}
