/*
 * Draws a simple line graph on a canvas: each call clears it, writes a localized angle caption and
 * a percent sign, draws a horizontal axis 10 units above the bottom and a vertical axis at x = 10,
 * then adds a blue polyline through the given points.
 */
namespace FENTATIA.UI.Controls
{
    #region Using directives

    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Extensions;

    #endregion

    public partial class GraphUserControl : UserControl
    {
        #region Constructor

        public GraphUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each key is scaled by 3.5 horizontally and each value is measured upward from the
        /// horizontal axis; points keep the list order, and an empty list draws just the axes and
        /// captions.
        /// </summary>
        public void UpdateGraph(List<KeyValuePair<int, int>> graphPoints)
        {
            // Clearing first stops repeated calls from stacking old drawings.
            canGraph.Children.Clear();
            var xOffset = 10;
            var width = this.canGraph.Width;
            var height = this.canGraph.Height;

            // For a 300 by 200 canvas these are 290 and 190, the right edge used for the percent
            // sign and the height of the horizontal axis.
            var widthIndex = width - 10;
            var heightIndex = height - 10;

            TextBlock angleText = new TextBlock();
            angleText.Text = UILabels.Angle.Localize();
            Canvas.SetLeft(angleText, 20);
            Canvas.SetTop(angleText, 5);
            canGraph.Children.Add(angleText);

            TextBlock percentageText = new TextBlock();
            percentageText.Text = "%";
            Canvas.SetLeft(percentageText, widthIndex - 7);
            Canvas.SetTop(percentageText, heightIndex - 20);
            canGraph.Children.Add(percentageText);

            GeometryGroup myLines = new GeometryGroup();
            myLines.Children.Add(new LineGeometry(new Point(0, heightIndex), new Point(this.canGraph.Width, heightIndex)));
            Path horizontalPath = new Path();
            horizontalPath.StrokeThickness = 1;
            horizontalPath.Stroke = Brushes.Black;
            horizontalPath.Data = myLines;
            canGraph.Children.Add(horizontalPath);

            GeometryGroup myVerticalLines = new GeometryGroup();
            myVerticalLines.Children.Add(new LineGeometry(new Point(xOffset, 0), new Point(xOffset, this.canGraph.Height)));
            Path verticalPath = new Path();
            verticalPath.StrokeThickness = 1;
            verticalPath.Stroke = Brushes.Black;
            verticalPath.Data = myVerticalLines;
            canGraph.Children.Add(verticalPath);

            Brush graphLineColor = Brushes.Blue;
            PointCollection polyLinePoints = new PointCollection();

            // Canvas y grows downward, so values are subtracted from the axis height: on a 200
            // high canvas, point (10, 50) lands at x = 35, y = 190 - 50 - 1 = 139.
            foreach (var graphPoint in graphPoints)
            {
                //Graph horizontal density point*3.5 to draw elements
                polyLinePoints.Add(new Point(graphPoint.Key * 3.5, heightIndex - graphPoint.Value - 1));
            }

            Polyline myPolyline = new Polyline();
            myPolyline.StrokeThickness = 1;
            myPolyline.Stroke = graphLineColor;
            myPolyline.Points = polyLinePoints;
            canGraph.Children.Add(myPolyline);
        }

        #endregion
    }
}
