/*
 * Code-behind that only loads the add-variable control's components.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Components.AddVar;

public partial class AddVarUc : UserControl
{
    public AddVarUc() => InitializeComponent();
}
