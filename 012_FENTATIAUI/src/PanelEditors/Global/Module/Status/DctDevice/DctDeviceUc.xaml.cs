/*
 * Code-behind for the DCT device status control. A left mouse press on the element wired to
 * Live_PreviewMouseLeftButtonDown flips the view model's LiveIsCollapsed flag.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.DctDevice;

public partial class DctDeviceUc : UserControl
{
    #region Properties
    private DctDeviceViewModel ViewModel => DataContext as DctDeviceViewModel;
    #endregion
    
    #region Constructor
        
    public DctDeviceUc()
    {
        InitializeComponent();
    }
    #endregion
    
    #region Methods

    /// <summary>
    /// As a preview event, this runs while the press travels down the tree, before child elements
    /// handle it. ViewModel is null when DataContext is not a DctDeviceViewModel.
    /// </summary>
    private void Live_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        ViewModel.LiveIsCollapsed  = !ViewModel.LiveIsCollapsed;
    }

    #endregion
}
