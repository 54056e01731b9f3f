/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.DctBus;

public partial class DctBusUc : UserControl
{
    #region Constructor

    public DctBusUc()
    {
        InitializeComponent();
    }
    #endregion
}
