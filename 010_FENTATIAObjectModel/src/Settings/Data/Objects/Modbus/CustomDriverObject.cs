/*
 * Holds a fixed table of ten custom driver slots. Each slot has three id and version pairs, A to
 * C, with each id starting at 0 and each version at the text "0.0". The table is kept as an array,
 * so its size stays at ten unless the whole array is replaced.
 */
namespace FENTATIA.ObjectModel.Settings.Data.Objects.Modbus
{
    public class CustomDriverElement
    {
        public CustomDriverElement()
        {
            IdA = 0;
            // Versions are kept as text, so they are compared as strings, not as numbers.
            VeA = "0.0";
            IdB = 0;
            VeB = "0.0";
            IdC = 0;
            VeC = "0.0";
        }
        public long IdA { get; set; }
        public string VeA { get; set; }
        public long IdB { get; set; }
        public string VeB { get; set; }
        public long IdC { get; set; }
        public string VeC { get; set; }
    }

    public class CustomDriverObject
    {
        public CustomDriverObject()
        {
            CustomDriverList = new CustomDriverElement[10];
            // Each slot gets an instance of its own, so the drivers are configured independently.
            for (var ii = 0; ii < 10; ii++)
            {
                CustomDriverList[ii] = new CustomDriverElement();
            }
        }

        public CustomDriverElement[] CustomDriverList { get; set; }
    }
}
