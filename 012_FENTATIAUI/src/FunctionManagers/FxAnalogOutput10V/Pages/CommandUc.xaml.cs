/*
 * Page code-behind that only builds the control's XAML-defined content.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxAnalogOutput10V.Pages;

public partial class CommandUc:UserControl
{
    public CommandUc()
    {
        InitializeComponent();
    }
}
