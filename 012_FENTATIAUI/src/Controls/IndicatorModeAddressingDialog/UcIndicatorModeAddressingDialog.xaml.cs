/*
 * Code-behind for the addressing dialog: it builds the XAML content and exposes its DataContext as
 * the typed view model, or null when the DataContext is anything else.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.IndicatorModeAddressingDialog
{
    public partial class UcIndicatorModeAddressingDialog : UserControl
    {
        protected Events.IEventService EvtService => Events.FactoryEventService.GetEventService();

        public UcIndicatorModeAddressingDialog()
        {
            InitializeComponent();
        }

        public UcIndicatorModeAddressingDialogViewModel ViewModel => DataContext as UcIndicatorModeAddressingDialogViewModel;
    }
}
