/*
 * Event reporting import progress as processed items against a total; ExcelManager.BuildDevices
 * publishes one per row, e.g. 3 of 10.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.Excel.Events
{
        public class ExcelProgressEvent : BaseEventModel
        {
            public static string Name = "FENTATIA.Model.Excel.Events.ExcelProgressEvent";
            public ExcelProgressEvent(int actual, int max) : base(Name)
            {
                Actual = actual;
                Max = max;
            }

            public int Actual { get; set; }
            public int Max { get; set; }
        } 
}
