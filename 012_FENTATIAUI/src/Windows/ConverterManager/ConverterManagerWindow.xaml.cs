/*
 * Hosts the converter manager control with its view model as data context and refuses to close
 * while that view model is working or disallows add, confirm and cancel.
 */
using DevExpress.Xpf.Core;
using System.ComponentModel;

namespace FENTATIA.UI.Windows.ConverterManager
{
    /// <summary>
    /// Interaction logic for ConverterManagerWindow.xaml
    /// </summary>
    public partial class ConverterManagerWindow : DXWindow
    {
        public ConverterManagerWindow()
        {
            InitializeComponent();
            this.DataContext = this.ucConverterManager.ViewModel;
        }

        private void DXWindow_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = !ucConverterManager.ViewModel.IsCanAddOrConfirmOrCancel || 
                ucConverterManager.ViewModel.IsWorking;
        }
    }
}
