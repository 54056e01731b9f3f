/*
 * Code-behind that builds the control's XAML tree, then gives the main grid's view model
 * references to the view models of four child panels: backup, recover, server and logs.
 */
namespace FENTATIA.UI.Controls.DisasterRecovery
{
    /// <summary>
    /// Логика взаимодействия для UcDisasterRecovery.xaml
    /// </summary>
    public partial class UcDisasterRecovery
    {
        public UcDisasterRecovery()
        {
            InitializeComponent();

            // This works only after InitializeComponent, which creates the panels and the grid's
            // DataContext; if that DataContext is not a UcDisasterRecoveryViewModel, ViewModel is
            // null and these assignments throw.
            ViewModel.PnlBackupViewModel = PnlBackup.ViewModel;
            ViewModel.PnlRecoverViewModel = PnlRecover.ViewModel;
            ViewModel.PnlServerViewModel = PnlServer.ViewModel;
            ViewModel.PnlLogsViewModel = PnlLogs.ViewModel;
        }

        /// <summary>
        /// The `as` cast returns null instead of throwing when the DataContext is missing or of
        /// another type.
        /// </summary>
        public UcDisasterRecoveryViewModel ViewModel => GridMain.DataContext as UcDisasterRecoveryViewModel;

        private void PnlServer_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

        }
    }
}
