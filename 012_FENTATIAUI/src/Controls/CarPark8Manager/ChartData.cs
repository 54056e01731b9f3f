namespace FENTATIA.UI.Controls.CarPark8Manager
{
    /// <summary>
    /// One point of a V8 sensor chart: the sample's position in its buffer and its value.
    /// </summary>
    public class ChartData
    {
        public int Index { get; set; }

        public int Value { get; set; }
    }
}
