using System.Windows;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.WarningWindow
{
    /// <summary>
    /// The choice asked before calibrating occupied sensors; ShowDialog returns when it closes.
    /// </summary>
    public partial class WarningOccupiedWindow : Window
    {
        public WarningOccupiedWindowViewModel ViewModel => DataContext as WarningOccupiedWindowViewModel;

        public WarningOccupiedWindow()
        {
            InitializeComponent();
        }

        private void OnConfirmClick(object sender, RoutedEventArgs e)
        {
            ViewModel.IsConfirm = true;
            Close();
        }
    }
}
