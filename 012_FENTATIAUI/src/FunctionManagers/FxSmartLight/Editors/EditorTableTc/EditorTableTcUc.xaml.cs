/*
 * Shows, in the chart's crosshair header, the value the view model computes for the point under
 * the mouse. Each mouse move turns the pointer into a rounded chart argument and stores it with
 * its rounded result in two fields. The crosshair draw handler only reads those fields, so the
 * header shows whatever the last mouse move stored.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorTableTc
{
    using DevExpress.Xpf.Charts;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Logica di interazione per EditorTableTcUc.xaml
    /// </summary>
    public partial class EditorTableTcUc : UserControl
    {
        private double _Xinput;
        private double _Yresult;

        public EditorTableTcUc()
        {
            InitializeComponent();
        }

        private EditorTableTcViewModel Vm
        {
            get { return this.DataContext as EditorTableTcViewModel; }
        }

        private void OnChartControlMouseMove(object sender, MouseEventArgs e)
        {
            XYDiagram2D diag = LinChart.Diagram as XYDiagram2D;
            // If the diagram is not a 2D XY diagram, or the pointer is outside the plot, both
            // fields reset to 0 and the header reads 00:00:00 --> 0.
            if (diag == null)
            {
                _Xinput = 0;
                _Yresult = 0;
                return;
            }

            Point mousePosition = e.GetPosition(LinChart);
            DiagramCoordinates diagramCoord = diag.PointToDiagram(mousePosition);
            if (!diagramCoord.IsEmpty)
            {
                // Math.Round rounds halves to even by default, so 12.5 becomes 12. The result is
                // computed from this rounded argument.
                _Xinput = Math.Round(diagramCoord.NumericalArgument);
                _Yresult = Math.Round(this.Vm.CalculateXy(_Xinput));
            }
            else
            {
                _Xinput = 0;
                _Yresult = 0;
            }
        }

        private void OnCustomDrawCrosshair(object sender , CustomDrawCrosshairEventArgs e)
        {
            // Customize the crosshair label display string. 
            foreach (CrosshairElementGroup group in e.CrosshairElementGroups)
            {
                CrosshairGroupHeaderElement headerElement = group.HeaderElement;// Obtains crosshair header element. 

                // The argument is taken as whole seconds, so 3725 is shown as 01:02:05.
                TimeSpan Ts = new TimeSpan(0, 0, 0, (int)_Xinput);

                headerElement.Text = Ts.ToString() + " --> " + _Yresult.ToString() + "°K";
                headerElement.FontSize = 10;

                // Clearing these elements leaves only the header text visible.
                group.IndicatorElements.Clear();
                group.CrosshairElements.Clear();
            }
        }
    }
}
