using DevExpress.Xpf.Core;
using System.ComponentModel;
using System.Windows.Input;
using FENTATIA.UI.Controls.IntelligentLlpAddressing;

namespace FENTATIA.UI.Windows.IntelligentLlpAddressing {
    /// <summary>
    /// Interaction logic for IntelligentLlpAddressingWindow.xaml
    /// </summary>

    public partial class IntelligentLlpAddressingWindow : DXWindow {
        public IntelligentLlpAddressingWindow() {
            InitializeComponent();
            // Bindings at window level resolve against the embedded control's view model.
            DataContext = ucIntelligentLlpAddressing.ViewModel;

            //sometimes the Mouse is locked in a busy state, this will fix it
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Closing is refused while the view model reports that work is in progress.
        /// </summary>
        private void DXWindow_Closing(object sender, CancelEventArgs e) {
            e.Cancel = ucIntelligentLlpAddressing.ViewModel.IsWorking;
        }

        #region Properties
        public UcIntelligentLlpAddressingViewModel ViewModel => ucIntelligentLlpAddressing.ViewModel;
        #endregion
    }
}
