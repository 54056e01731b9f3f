/*
 * Collects entries for the import log control. Outside design mode it registers with the shared
 * LogViewModelManager when constructed, wraps each NLog event in the item view model, and keeps
 * only entries whose tags carry the ImportModuleLoRaSignal source marker. Dispose unregisters
 * before the base cleanup runs.
 */
using System;
using FENTATIA.UI.Logs;
using System.ComponentModel;
using DevExpress.Mvvm;
using FENTATIA.Events;

namespace FENTATIA.UI.Controls.Import.LoRa.LogControl
{
    public class UcImportModuleLoRaSignalLogViewModel : BaseUserControlViewModel<UcImportModuleLoRaSignalLogEventInfoViewModel>
    {
        public UcImportModuleLoRaSignalLogViewModel()
            : base()
        {
            Name = "UcImportModuleLoRaSignalLogView";

            // A throwaway DependencyObject is used only to query design mode, so the designer
            // never registers an observer.
            if (!DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject()))
            {
                LogViewModelManager.Instance.AddObserver(this);
            }
        }

        protected override UcImportModuleLoRaSignalLogEventInfoViewModel GetItemViewModel(NLog.LogEventInfo logItemToPublish)
        {
            return new UcImportModuleLoRaSignalLogEventInfoViewModel(logItemToPublish);
        }       

        protected override bool TagsMatch(UcImportModuleLoRaSignalLogEventInfoViewModel vm)
        {
            return vm.Tags.Contains($" :{SourceLogThumbPrint.ImportModuleLoRaSignal.ToString()};");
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
