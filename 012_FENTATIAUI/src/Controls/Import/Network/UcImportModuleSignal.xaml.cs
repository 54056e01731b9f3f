/*
 * Code-behind of the import window's main control. After the XAML loads, it hands the log grid's
 * view model to the main view model so that ImportFileCommand can reset the log.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Controls.Import.Network.LogControl;

namespace FENTATIA.UI.Controls.Import.Network
{
    public partial class UcImportModuleSignal : UserControl
    {
        public ImportModuleSignalViewModel ViewModel => this.DataContext as ImportModuleSignalViewModel;
        public UcImportModuleSignalLogViewModel LogViewModel => UcLogView.ViewModel;

        #region Constructor(s)

        public UcImportModuleSignal()
        {
            InitializeComponent();
            // DataContext must already hold an ImportModuleSignalViewModel once
            // InitializeComponent returns; otherwise ViewModel is null at this point.
            ViewModel.LogViewModel = LogViewModel;
        }

        #endregion
    }
}
