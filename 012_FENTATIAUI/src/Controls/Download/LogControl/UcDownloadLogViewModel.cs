/*
 * Log view model for the download control. Outside the designer it registers with the shared
 * LogViewModelManager. It wraps each published NLog event in a UcDownloadLogEventInfoViewModel and
 * keeps only events whose Tags contain " :Download;", the text the format call builds.
 */
using System.ComponentModel;
using System.Windows;
using NLog;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Controls.Download.LogControl
{
    public class UcDownloadLogViewModel : BaseUserControlViewModel<UcDownloadLogEventInfoViewModel>
    {
        public UcDownloadLogViewModel()
        {
            Name = "DownloadProjectLogView";

            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                LogViewModelManager.Instance.AddObserver(this);
            }
        }

        protected override UcDownloadLogEventInfoViewModel GetItemViewModel(LogEventInfo logItemToPublish)
        {
            return new UcDownloadLogEventInfoViewModel(logItemToPublish);
        }

        protected override bool TagsMatch(UcDownloadLogEventInfoViewModel vm)
        {
            return vm.Tags.Contains(string.Format(" :{0};", "Download"));
        }

        public override void Dispose()
        {
            // Unregisters before the base cleanup, so the manager stops publishing to this
            // instance.
            LogViewModelManager.Instance.RemoveObserver(this);
            base.Dispose();
        }
    }
}
