using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Components.AddGroup;

/// <summary>
/// Interaction logic for AddGroupUc.
/// </summary>
public partial class AddGroupUc : UserControl
{
    /// <summary>
    /// Code-behind only builds the view.
    /// </summary>
    public AddGroupUc() => InitializeComponent();
}
