using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowGroup
{
    /// <summary>
    /// Side panel of a group row; its view model comes from the XAML-declared DataContext.
    /// </summary>
    public partial class PanelRowGroupUc : UserControl, IPanelRowUc
    {
        public PanelRowGroupUc(DriverEditorRowBase vm)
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
