/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.TestSms
{
  public partial class TestSmsUc : UserControl
  {
    public TestSmsUc()
    {
      InitializeComponent();
    }
  }
}
