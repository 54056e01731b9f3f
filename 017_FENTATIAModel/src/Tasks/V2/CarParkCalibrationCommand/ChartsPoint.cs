namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand
{
    /// <summary>
    /// One point of a car-park sensor's echo chart: the distance of the echo, in metres, and its power.
    /// </summary>
    public class ChartsPoint
    {
        public double Distance { get; set; }

        public double Power { get; set; }
    }
}
