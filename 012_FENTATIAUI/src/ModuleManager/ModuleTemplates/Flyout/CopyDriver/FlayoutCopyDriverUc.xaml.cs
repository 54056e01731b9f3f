/*
 * Code-behind for the copy-driver flyout; it only loads its XAML.
 */
namespace FENTATIA.UI.ModuleManager.ModuleTemplates.Flyout.CopyDriver
{
    public partial class FlayoutCopyDriverUc
    {
        public FlayoutCopyDriverUc()
        {
            InitializeComponent();
        }
    }
}
