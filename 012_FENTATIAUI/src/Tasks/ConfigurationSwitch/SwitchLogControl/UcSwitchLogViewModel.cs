/*
 * View model for the switch log that subscribes to the LogViewModelManager singleton. It builds a
 * UcSwitchLogEventInfoViewModel for each published NLog event. It keeps only the items whose tags
 * contain the load marker. Dispose must be called to end the subscription.
 */
using System.ComponentModel;
using System.Windows;
using DevExpress.Mvvm;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Tasks.ConfigurationSwitch.SwitchLogControl
{
    public class UcSwitchLogViewModel : BaseUserControlViewModel<UcSwitchLogEventInfoViewModel>
    {
        #region Constructors
        public UcSwitchLogViewModel()
        {
            this.Name = "SwitchLogTaskView";
            // Designer mode returns before registering, so the XAML designer never attaches to the
            // live log manager.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject())) return;
            LogViewModelManager.Instance.AddObserver(this);
        }
        #endregion

        #region Override Methods
        protected override UcSwitchLogEventInfoViewModel GetItemViewModel(NLog.LogEventInfo logItemToPublish)
        {
            return new UcSwitchLogEventInfoViewModel(logItemToPublish);
        }
        protected override bool TagsMatch(UcSwitchLogEventInfoViewModel vm)
        {
            // Plain substring test. The leading space, the colon and the semicolon must all match
            // exactly.
            return vm.Tags.Contains(" :Load;");
        }
        public override void Dispose()
        {
            base.Dispose();
            // Unregisters after base cleanup. The owning TaskView calls this when it handles its
            // Dispose command.
            LogViewModelManager.Instance.RemoveObserver(this);
        }
        #endregion
    }
}
