/*
 * Code-behind whose constructor just loads the control's XAML-defined content via
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.ProjectItems.FlyOut.Address;

public partial class FlyOutAddressUc : UserControl
{
    public FlyOutAddressUc() => this.InitializeComponent();
}
