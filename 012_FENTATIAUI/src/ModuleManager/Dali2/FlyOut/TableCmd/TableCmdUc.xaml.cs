/*
 * Code-behind for the TableCmd view; it only loads the XAML layout.
 */
using System.Windows.Controls;
namespace FENTATIA.UI.ModuleManager.Dali2.FlyOut.TableCmd;

public partial class TableCmdUc : UserControl
{
    public TableCmdUc()
    {
        InitializeComponent();
    }
}
