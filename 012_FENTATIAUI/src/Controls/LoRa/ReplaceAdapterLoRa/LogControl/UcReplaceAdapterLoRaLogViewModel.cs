/*
 * Log panel view model for the replace-adapter screen. It registers itself with the
 * LogViewModelManager singleton at construction, except in the XAML designer. It wraps each
 * published NLog event in an item view model and keeps only events whose Tags contain the import
 * marker. Dispose unregisters it before base disposal.
 */
using System.ComponentModel;
using System.Windows;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa.LogControl
{
    public class UcReplaceAdapterLoRaLogViewModel : BaseUserControlViewModel <UcReplaceAdapterLoRaLogEventInfoViewModel>
    {
        public UcReplaceAdapterLoRaLogViewModel() 
        {
            Name = "UcImportModuleLoRaSignalLogView";
            // A new DependencyObject is used only to ask whether the designer is running. In the
            // designer the constructor returns early, so nothing registers with the manager.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;
            LogViewModelManager.Instance.AddObserver(this);
        }

        protected override UcReplaceAdapterLoRaLogEventInfoViewModel GetItemViewModel(NLog.LogEventInfo logItemToPublish)
        {
            return new UcReplaceAdapterLoRaLogEventInfoViewModel(logItemToPublish);
        }

        protected override bool TagsMatch(UcReplaceAdapterLoRaLogEventInfoViewModel vm)
        {
            // This is a substring match that must include the leading space and the trailing
            // semicolon; events without that exact text are filtered out.
            return vm.Tags.Contains(" :ImportModuleLoRaSignal;");
        }

        public void RemoveObserver()
        {
            LogViewModelManager.Instance.RemoveObserver(this);
        }

        public override void Dispose()
        {
            // The observer is unregistered before base disposal, so the manager can no longer
            // publish to a disposed instance.
            RemoveObserver();
            base.Dispose();
        }
    }
}
