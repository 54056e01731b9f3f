/*
 * Code-behind for a user control whose content comes entirely from its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Components.CopyDrvElement;

public partial class CopyDrvElementUc : UserControl
{
    public CopyDrvElementUc() => InitializeComponent();
}
