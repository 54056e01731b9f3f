/*
 * Code-behind for the remote-server panel. A left click on its layout group flips that section's
 * collapsed flag on the bound view model.
 */
#region Using Directives

using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.RemoteServer;

#endregion

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.RemoteServer
{
  

  #region Class RemoteServerUc

  public partial class RemoteServerUc : UserControl
  {
     #region Public

    /// <summary>
    /// This is null when DataContext is not a CtrlViewModel, so the click handler requires that
    /// binding to be in place.
    /// </summary>
    public CtrlViewModel ViewModel => DataContext as CtrlViewModel;

    #endregion

    #region Construction

    public RemoteServerUc()
    {
      InitializeComponent();
    }

    #endregion
    
    #region Event handling

    private void LayoutGroup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      ViewModel.RemoteServer.RemoteServerIsCollapsed = !ViewModel.RemoteServer.RemoteServerIsCollapsed;
    }

    #endregion
  }

  #endregion
}
