using FENTATIA.Model.Configurations;
using FENTATIA.Model.Tasks.V2.ConfigurationDownload;
using FENTATIA.Remote.ReportManager;

namespace FENTATIA.Model
{
    /// <summary>
    /// The controller's report manager, reached with Instance. Its commands go to the controller
    /// through <see cref="CtrlManager.CtrlManager.Send"/>, for the configuration being edited.
    /// What setup and download carry is chosen: no file gives the controller's report messages.
    /// </summary>
    public class ReportManager
    {
        public static ReportManager Instance { get; } = new ReportManager();

        private ReportManager()
        {
        }

        private static string ConfigurationGuid => ConfigurationModel.Instance.CurrentSubProjectSettings.Guid.Value;

        /// <summary>
        /// Sets the report manager up for the current configuration: its id, with no rules.
        /// </summary>
        public void SetupReportManager()
        {
            CtrlManager.CtrlManager.Instance.Send(ReportManagerMessageFactory.GetSetupInputMessage(ConfigurationGuid, null));
        }

        /// <summary>
        /// Sends what the model holds for the reports: the configuration's id with the measuring
        /// unit rules of the published function states.
        /// </summary>
        public void DownloadReportInformation()
        {
            var itemRules = TaskConfigurationDownlodHelper.GetItemRulesFromFunctionState();
            CtrlManager.CtrlManager.Instance.Send(ReportManagerMessageFactory.GetSetupInputMessage(ConfigurationGuid, null, itemRules));
        }
    }
}
