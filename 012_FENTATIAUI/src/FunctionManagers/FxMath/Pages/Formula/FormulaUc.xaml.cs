/*
 * Shows, in the chart's crosshair header, the X under the mouse and the Y the formula gives for
 * it. On each mouse move the screen position becomes a diagram coordinate; X is rounded to one
 * decimal, the view model computes Y, and both are kept in fields. The crosshair drawing handler
 * only reads those fields, so its header shows the values from the last mouse move. Off the
 * diagram, both values fall back to 0.
 */
using DevExpress.Xpf.Charts;
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.FxMath.Pages.Formula
{
    public partial class FormulaUc
    {
        private double _Xinput;
        private double _Yresult;

        public FormulaUc()
        {
            InitializeComponent();
        }

        private FormulaViewModel Vm { get { return DataContext as FormulaViewModel; } }

        public DevExpress.Xpf.Editors.TextEdit GetTextEdit()
        {
            return TextEditFormula;
        }
        
        private void OnChartControlMouseMove(object sender, MouseEventArgs e)
        {
            if (LinChart.Diagram is XYDiagram2D diagram)
            {
                var screenPoint = e.GetPosition(LinChart);
                DiagramCoordinates coordinates = diagram.PointToDiagram(screenPoint);
                if (!coordinates.IsEmpty)
                {
                    // Math.Round uses round-half-to-even, so 2.34 becomes 2.3 and 2.25 becomes
                    // 2.2.
                    _Xinput = Math.Round(coordinates.NumericalArgument, 1);
                    _Yresult = Math.Round(Vm.CalculateXY(_Xinput), 1);
                }
                else
                {
                    _Xinput = 0;
                    _Yresult = 0;
                }
            }
            else
            {
                _Xinput = 0;
                _Yresult = 0;
            }
        }

        private void OnCustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs e)
        {
            foreach (var group in e.CrosshairElementGroups)
            {
                var header = group.HeaderElement;
                // For example, X 2.3 and Y 5.3 give "X=2.3 --> Y=5.3", using the current culture's
                // decimal separator.
                header.Text = "X=" + _Xinput.ToString() + " --> Y=" + _Yresult.ToString();
                header.FontSize = 10;
            }
        }
    }
}
