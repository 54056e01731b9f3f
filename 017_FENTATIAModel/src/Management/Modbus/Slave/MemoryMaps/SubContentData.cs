/*
 * Holds descriptive fields for one sub-item of mapped content; a new instance starts digital with
 * Multiplier 1 and Min and Max both 0, while Offset and NumOfWords stay 0 until set.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.MemoryMaps
{
    public class SubContentData : ISubContentData
    {
        public SubContentData()
        {
            Multiplier = 1;
            Min = 0;
            Max = 0;
            IsDigital = true;
        }

        public bool IsDigital { get; set; }

        public int Min { get; set; }

        public int Max { get; set; }

        public int Offset { get; set; }

        public string SystemName { get; set; }

        public int NumOfWords { get; set; }

        public string Name { get; set; }

        public string EngUnit { get; set; }

        public string DataType { get; set; }

        public double Multiplier { get; set; }
    }
}
