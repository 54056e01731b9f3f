// Stand-in for DevExpress.Xpf.Charts and DevExpress.Xpf.Gauges (not served by any package registry):
// chart and gauge elements that keep their settings, with only the members the project uses. They
// draw nothing: a point is never over the diagram, and no crosshair is drawn.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevExpress.Xpf.Charts
{
    public class ChartControl : Control
    {
        public static readonly DependencyProperty DiagramProperty = Dp.Reg<ChartControl, Diagram>(nameof(Diagram));
        public Diagram Diagram { get => (Diagram)GetValue(DiagramProperty); set => SetValue(DiagramProperty, value); }

        /// <summary>
        /// Declared but never raised by this stub, whereas the DevExpress chart raises it whenever
        /// it draws its crosshair, so handlers attached here never run.
        /// </summary>
        public event EventHandler<CustomDrawCrosshairEventArgs> CustomDrawCrosshair;
    }

    public abstract class Diagram : FrameworkContentElement { }

    public class DiagramCoordinates
    {
        public bool IsEmpty { get; set; } = true;
        public double NumericalArgument { get; set; }
    }

    public class XYDiagram2D : Diagram
    {
        public static readonly DependencyProperty AxisXProperty = Dp.Reg<XYDiagram2D, AxisX2D>(nameof(AxisX));
        public static readonly DependencyProperty AxisYProperty = Dp.Reg<XYDiagram2D, AxisY2D>(nameof(AxisY));

        public AxisX2D AxisX { get => (AxisX2D)GetValue(AxisXProperty); set => SetValue(AxisXProperty, value); }
        public AxisY2D AxisY { get => (AxisY2D)GetValue(AxisYProperty); set => SetValue(AxisYProperty, value); }
        public ObservableCollection<SecondaryAxisY2D> SecondaryAxesY { get; } = new ObservableCollection<SecondaryAxisY2D>();

        /// <summary>The diagram is not laid out by the stand-in, so every point is outside it.</summary>
        public DiagramCoordinates PointToDiagram(Point point) => new DiagramCoordinates();
    }

    public abstract class Axis2D : FrameworkContentElement { }
    public class AxisX2D : Axis2D { }
    public class AxisY2D : Axis2D { }
    public class SecondaryAxisY2D : AxisY2D { }

    public class CrosshairGroupHeaderElement
    {
        public string Text { get; set; }
        public double FontSize { get; set; }
    }

    public class CrosshairElementGroup
    {
        public CrosshairGroupHeaderElement HeaderElement { get; } = new CrosshairGroupHeaderElement();
        public List<object> IndicatorElements { get; } = new List<object>();
        public List<object> CrosshairElements { get; } = new List<object>();
    }

    public class CustomDrawCrosshairEventArgs : EventArgs
    {
        public List<CrosshairElementGroup> CrosshairElementGroups { get; } = new List<CrosshairElementGroup>();
    }

    public class RangeChangedEventArgs : RoutedEventArgs
    {
    }
}

namespace DevExpress.Xpf.Gauges
{
    [ContentProperty(nameof(Scales))]
    public class CircularGaugeControl : Control
    {
        public ObservableCollection<ArcScale> Scales { get; } = new ObservableCollection<ArcScale>();
    }

    /// <summary>
    /// An empty control in this stub; the DevExpress linear gauge carries its own scales and
    /// settings, which are left out here.
    /// </summary>
    public class LinearGaugeControl : Control { }

    public class ScaleLabelOptions
    {
        public double Offset { get; set; }
    }

    public class ScaleCustomLabel : ContentControl
    {
        public static readonly DependencyProperty ValueProperty = Dp.Reg<ScaleCustomLabel, double>(nameof(Value));
        public static readonly DependencyProperty OffsetProperty = Dp.Reg<ScaleCustomLabel, double>(nameof(Offset));
        public static readonly DependencyProperty VisibleProperty = Dp.Reg<ScaleCustomLabel, bool>(nameof(Visible), true);

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public double Offset { get => (double)GetValue(OffsetProperty); set => SetValue(OffsetProperty, value); }
        public bool Visible { get => (bool)GetValue(VisibleProperty); set => SetValue(VisibleProperty, value); }
    }

    public class ArcScale : FrameworkContentElement
    {
        public static readonly DependencyProperty StartAngleProperty = Dp.Reg<ArcScale, double>(nameof(StartAngle));
        public static readonly DependencyProperty EndAngleProperty = Dp.Reg<ArcScale, double>(nameof(EndAngle));
        public static readonly DependencyProperty StartValueProperty = Dp.Reg<ArcScale, double>(nameof(StartValue));
        public static readonly DependencyProperty EndValueProperty = Dp.Reg<ArcScale, double>(nameof(EndValue), 100d);

        public double StartAngle { get => (double)GetValue(StartAngleProperty); set => SetValue(StartAngleProperty, value); }
        public double EndAngle { get => (double)GetValue(EndAngleProperty); set => SetValue(EndAngleProperty, value); }
        public double StartValue { get => (double)GetValue(StartValueProperty); set => SetValue(StartValueProperty, value); }
        public double EndValue { get => (double)GetValue(EndValueProperty); set => SetValue(EndValueProperty, value); }
        public ScaleLabelOptions LabelOptions { get; } = new ScaleLabelOptions();
        public ObservableCollection<ScaleCustomLabel> CustomLabels { get; } = new ObservableCollection<ScaleCustomLabel>();
        public ObservableCollection<ArcScaleNeedle> Needles { get; } = new ObservableCollection<ArcScaleNeedle>();
    }

    public class ArcScaleNeedle : FrameworkContentElement
    {
        public static readonly DependencyProperty ValueProperty = Dp.Reg<ArcScaleNeedle, double>(nameof(Value));
        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
    }
}
