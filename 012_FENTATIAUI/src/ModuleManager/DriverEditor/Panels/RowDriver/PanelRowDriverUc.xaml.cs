using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver
{
    /// <summary>
    /// Side panel of a driver row; its view model comes from the XAML-declared DataContext.
    /// </summary>
    public partial class PanelRowDriverUc : UserControl, IPanelRowUc
    {
        public PanelRowDriverUc(DriverEditorRowBase vm)
        {
            InitializeComponent();

            GetViewModel().SetModuleManagerViewModel(vm);
        }

        public PanelRowViewModel GetViewModel()
        {
            return DataContext as PanelRowViewModel;
        }
    }
}
