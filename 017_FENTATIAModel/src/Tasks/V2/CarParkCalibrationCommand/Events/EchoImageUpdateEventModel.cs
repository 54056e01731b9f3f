using FENTATIA.Events;
using System.Collections.Generic;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events
{
    /// <summary>
    /// The echo image read from a sensor: the chart points by echo index and the raw bytes by offset.
    /// </summary>
    public class EchoImageUpdateEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.EchoImageUpdateEventModel";

        public EchoImageUpdateEventModel(Dictionary<int, ChartsPoint> dicChartPoints, Dictionary<int, int> dicChartPointsRaw) : base(Name)
        {
            DicChartPoints = dicChartPoints;
            DicChartPointsRaw = dicChartPointsRaw;
        }

        public Dictionary<int, ChartsPoint> DicChartPoints { get; private set; }

        public Dictionary<int, int> DicChartPointsRaw { get; private set; }
    }
}
