/*
 * Tooltip row control that fills one header label and four checkable cells from its constructor
 * arguments; this code sets them once and never updates them.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.ToolTipDaliDiagnostic
{
  /// <summary>
  /// Interaction logic for TooltipDetailsDaliDiagnosticValuesV4.xaml
  /// </summary>
  public partial class TooltipDetailsDaliDiagnosticValuesV4 : UserControl
  {
    public TooltipDetailsDaliDiagnosticValuesV4(string daliHeader, bool daliLampFailure, bool daliNetworkShorted, bool daliStatusOfBallast, bool daliBallastNoAnswer)
    {
      // InitializeComponent must run first because it creates lblCol0 to lblCol4 from the XAML.
      InitializeComponent();

      lblCol0.Content = daliHeader;
      lblCol1.IsChecked = daliLampFailure;
      lblCol2.IsChecked = daliNetworkShorted;
      lblCol3.IsChecked = daliStatusOfBallast;
      lblCol4.IsChecked = daliBallastNoAnswer;
    }
  }
}
