/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.TestModem
{
  public partial class TestModemUc : UserControl
  {
    public TestModemUc()
    {
      InitializeComponent();
    }
  }
}
