/*
 * Supplies the firmware log control with its entries. At run time the constructor registers with
 * the shared LogViewModelManager; in the designer it skips this step. Each event is wrapped in a
 * UcFirmwareLogEventInfoViewModel, and TagsMatch accepts only those tagged for firmware. Dispose
 * unregisters after the base cleanup.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NLog;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Tasks.FirmwareUpdate.FirmwareLogControl
{
    public class UcFirmwareLogViewModel : BaseUserControlViewModel<UcFirmwareLogEventInfoViewModel>
    {

        public UcFirmwareLogViewModel()
        {
            this.Name = "FirmwareLogTaskView";

            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                LogViewModelManager.Instance.AddObserver(this);

        }


        protected override UcFirmwareLogEventInfoViewModel GetItemViewModel(LogEventInfo logItemToPublish)
        {
            return new UcFirmwareLogEventInfoViewModel(logItemToPublish);
        }

        protected override bool TagsMatch(UcFirmwareLogEventInfoViewModel vm)
        {
            // The format yields " :Firmware;", so the tags must contain that exact text, including
            // the leading space and colon.
            return vm.Tags.Contains(string.Format(" :{0};", "Firmware"));
        }

        public override void Dispose()
        {
            base.Dispose();
            LogViewModelManager.Instance.RemoveObserver(this);
        }
    }
}
