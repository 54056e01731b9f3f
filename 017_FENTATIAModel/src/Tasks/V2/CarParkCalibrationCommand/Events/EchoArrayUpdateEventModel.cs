using FENTATIA.Events;
using System.Collections.Generic;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events
{
    /// <summary>
    /// The echo array read from a sensor: the chart points by echo index and the raw bytes by offset.
    /// </summary>
    public class EchoArrayUpdateEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.EchoArrayUpdateEventModel";

        public EchoArrayUpdateEventModel(Dictionary<int, ChartsPoint> dicChartPoints, Dictionary<int, int> dicGraphValueRaw) : base(Name)
        {
            DicChartPoints = dicChartPoints;
            DicGraphValueRaw = dicGraphValueRaw;
        }

        public Dictionary<int, ChartsPoint> DicChartPoints { get; private set; }

        public Dictionary<int, int> DicGraphValueRaw { get; private set; }
    }
}
