/*
 * Log list view model for module discovery: outside the designer it registers with the shared
 * LogViewModelManager, wraps each published NLog entry in UcDiscoveryLogEventInfoViewModel and
 * keeps only entries whose Tags contain " :Discovery;". Dispose unregisters it, so an undisposed
 * instance stays an observer.
 */
using NLog;
using System.ComponentModel;
using System.Windows;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Tasks.ModulesDiscovery.DiscoveryLogControl
{
    public class UcDiscoveryLogViewModel : BaseUserControlViewModel<UcDiscoveryLogEventInfoViewModel>
    {
        public UcDiscoveryLogViewModel()
        {
            this.Name = "DiscoveryLogTaskView";

            // A new DependencyObject is enough to ask whether the designer is running; in design
            // mode nothing is registered.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                LogViewModelManager.Instance.AddObserver(this);
            }
        }

        #region BaseUserControlViewModel<UcDiscoveryLogEventInfoViewModel> Members

        protected override UcDiscoveryLogEventInfoViewModel GetItemViewModel(LogEventInfo logItemToPublish)
        {
            return new UcDiscoveryLogEventInfoViewModel(logItemToPublish);
        }

        protected override bool TagsMatch(UcDiscoveryLogEventInfoViewModel vm)
        {
            return vm.Tags.Contains(string.Format(" :{0};", "Discovery"));
        }

        public override void Dispose()
        {
            base.Dispose();
            LogViewModelManager.Instance.RemoveObserver(this); 
        }

        #endregion
    } 
}
