/*
 * Drives the wireless log panel. At runtime it registers itself as an observer of the
 * LogViewModelManager singleton, wraps each published NLog event in
 * UcWirelessLogEventInfoViewModel, and keeps only events whose tags carry the wireless marker;
 * Dispose unregisters it.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Tasks.ConfigurationWireless.WirelessLogControl
{
    public class UcWirelessLogViewModel : BaseUserControlViewModel<UcWirelessLogEventInfoViewModel>
    {
        public UcWirelessLogViewModel()
        {
            Name = "WirelessLogTaskView";

            // Registration is skipped in the designer, so the singleton is not touched from design
            // surfaces.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                LogViewModelManager.Instance.AddObserver(this);
        }

        protected override UcWirelessLogEventInfoViewModel GetItemViewModel(NLog.LogEventInfo logItemToPublish)
        {
            return new UcWirelessLogEventInfoViewModel(logItemToPublish);
        }

        protected override bool TagsMatch(UcWirelessLogEventInfoViewModel vm)
        {
            // The format builds " :Wireless;", and the test is a plain substring match, so the
            // leading space, colon and semicolon must all be present in the tag text.
            return vm.Tags.Contains(string.Format(" :{0};", "Wireless"));
        }

        public override void Dispose()
        {
            base.Dispose();
            // Removing the observer stops the manager from pushing further events to this disposed
            // instance.
            Logs.LogViewModelManager.Instance.RemoveObserver(this);
        }
    }
}
