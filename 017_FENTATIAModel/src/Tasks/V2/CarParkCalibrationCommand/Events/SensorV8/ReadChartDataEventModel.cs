using FENTATIA.Events;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8
{
    /// <summary>
    /// The requested charts of a V8 sensor were read and stored in its options.
    /// </summary>
    public class ReadChartDataEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ReadChartDataEventModel";

        public ReadChartDataEventModel(IModule chartDataRead) : base(Name)
        {
            ChartDataRead = chartDataRead;
        }

        public IModule ChartDataRead { get; private set; }
    }
}
