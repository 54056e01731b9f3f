/*
 * Code-behind for the WidupSubmaster status control; it only loads its XAML.
 */
namespace FENTATIA.UI.PanelEditors.Global.Module.Status.WidupSubmaster
{
    public partial class WidupSubmasterUc
    {
        public WidupSubmasterUc()
        {
            InitializeComponent();
            
        }
    }
}
