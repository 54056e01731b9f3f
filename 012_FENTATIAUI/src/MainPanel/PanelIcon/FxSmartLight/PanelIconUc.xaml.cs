/*
 * Code-behind for a WPF user control that only loads its XAML-defined layout.
 */
using System.Windows.Controls;
namespace FENTATIA.UI.MainPanel.PanelIcon.FxSmartLight;

public partial class PanelIconUc : UserControl
{
   public PanelIconUc()
   {
      InitializeComponent();
   }
}
