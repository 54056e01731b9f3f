/*
 * Log view model for the import window's grid. Outside the designer it registers with
 * LogViewModelManager to receive log entries, wraps each one as a
 * UcImportModuleSignalLogEventInfoViewModel and keeps only entries whose tags carry the
 * ImportModuleSignal marker. Dispose unregisters it from the manager before the base cleanup.
 */
using System.ComponentModel;
using System.Windows;
using NLog;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Controls.Import.Network.LogControl
{
    public class UcImportModuleSignalLogViewModel : BaseUserControlViewModel<UcImportModuleSignalLogEventInfoViewModel>
    {
        public UcImportModuleSignalLogViewModel() : base()
        {
            Name = "UcImportModuleSignalLogView";
            // A new DependencyObject only serves as a probe for design mode; in the designer no
            // observer is registered.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                LogViewModelManager.Instance.AddObserver(this);
            }
        }

        protected override UcImportModuleSignalLogEventInfoViewModel GetItemViewModel(LogEventInfo logItemToPublish)
        {
            return new UcImportModuleSignalLogEventInfoViewModel(logItemToPublish);
        }

        protected override bool TagsMatch(UcImportModuleSignalLogEventInfoViewModel vm)
        {
            // The text searched for is " :ImportModuleSignal;", with a leading space and colon and
            // a trailing semicolon, so a tag must contain exactly that to match.
            return vm.Tags.Contains(string.Format(" :{0};", "ImportModuleSignal"));
        }

        public void RemoveObserver()
        {
            LogViewModelManager.Instance.RemoveObserver(this);
        }

        public override void Dispose()
        {
            RemoveObserver();
            base.Dispose();
        }
    }
}
