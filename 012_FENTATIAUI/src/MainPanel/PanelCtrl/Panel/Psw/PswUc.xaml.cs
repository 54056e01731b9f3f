/*
 * Code-behind for a password user control; it only loads its XAML-defined layout.
 */
#region Using Directives

using System.Windows.Controls;

#endregion

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Psw
{
  #region Class PswUc

  public partial class PswUc : UserControl
  {
    #region Construction

    public PswUc()
    {
      InitializeComponent();
    }

    #endregion

  }

  #endregion
}
