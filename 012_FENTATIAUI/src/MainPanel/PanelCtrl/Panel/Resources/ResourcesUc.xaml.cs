/*
 * Code-behind for the resources panel; it only loads its XAML layout.
 */
namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Resources;

public partial class ResourcesUc : System.Windows.Controls.UserControl
{
    public ResourcesUc()
    {
        InitializeComponent();
    }
}
