/*
 * Code-behind for a user control whose constructor only loads its XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.ModuleTemplates.Flyout.Filter
{
    public partial class FlayoutFilterUc : UserControl
    {
        public FlayoutFilterUc()
        {
            InitializeComponent();
        }
    }
}
