/*
 * Code-behind for a dialog window that uses its embedded control's view model as its own
 * DataContext and exposes it through ViewModel. The constructor also clears any cursor override.
 */
using System.Windows.Input;

namespace FENTATIA.UI.Windows.IndicatorModeAddressingDialog
{
    /// <summary>
    /// Interaction logic for IndicatorModeAddressingDialog.xaml
    /// </summary>
    public partial class IndicatorModeAddressingDialogWindow
    {
        public IndicatorModeAddressingDialogWindow()
        {
            InitializeComponent();
            this.DataContext = this.ucIndicatorModeAddressingDialog.ViewModel;

            Mouse.OverrideCursor = null;
        }

        public Controls.IndicatorModeAddressingDialog.UcIndicatorModeAddressingDialogViewModel ViewModel => this.ucIndicatorModeAddressingDialog.ViewModel;
    }
}
