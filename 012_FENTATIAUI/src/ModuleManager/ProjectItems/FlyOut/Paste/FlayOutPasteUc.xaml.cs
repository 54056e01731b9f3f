/*
 * Code-behind for the FlayOutPasteUc user control, whose constructor only loads its XAML layout
 * through InitializeComponent.
 */
namespace FENTATIA.UI.ModuleManager.ProjectItems.FlyOut.Paste
{
    using System.Windows.Controls;

    public partial class FlayOutPasteUc : UserControl
    {
        public FlayOutPasteUc()
        {
            InitializeComponent();
        }
    }
}
