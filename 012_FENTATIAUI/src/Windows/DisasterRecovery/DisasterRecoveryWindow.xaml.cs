/*
 * Hosts the disaster-recovery edit control and shuts down its background activity when the window
 * closes. The Close button first calls the view model's BeforeClose and then closes the window,
 * which raises the Closing handler. That handler stops the backup and log panel timers, clears the
 * backup panel's InsideDisasterPage flag and unsubscribes ControllerGetInfo. Each of these steps
 * is skipped when its object is null. Closing the window any other way runs only the Closing
 * handler, not BeforeClose.
 */
using System.Windows;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace FENTATIA.UI.Windows.DisasterRecovery
{

    [ExcludeFromCodeCoverage]
    public partial class DisasterRecoveryWindow
    {
        public DisasterRecoveryWindow()
        {
            InitializeComponent();
        }

        private void OnButtonCloseClick(object sender, RoutedEventArgs e)
        {
            UcDisasterRecoveryEdit.ViewModel.BeforeClose();
            Close();
        }
    
        private void UcDisasterRecovery_Closing(object sender, CancelEventArgs e)
        {
            if (UcDisasterRecoveryEdit.ViewModel.PnlBackupViewModel != null)
            {
                UcDisasterRecoveryEdit.ViewModel.PnlBackupViewModel.timer.Stop();
                UcDisasterRecoveryEdit.ViewModel.PnlBackupViewModel.InsideDisasterPage = false;
            }
            
            if (UcDisasterRecoveryEdit.ViewModel.PnlLogsViewModel != null)
            {
                UcDisasterRecoveryEdit.ViewModel.PnlLogsViewModel.timer.Stop();
            }

            if (UcDisasterRecoveryEdit.ViewModel.ControllerGetInfo != null)
            {
                UcDisasterRecoveryEdit.ViewModel.ControllerGetInfo.Unsubscribe();
            }
        }
    }
}
