/*
 * Progress event carrying the current step and the maximum, both set at construction and both
 * writable afterwards.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.Lora.Events
{
    public class LoraProgressEvent : BaseEventModel
    {
        public static string Name = "UWP.Model.Lora.Events.LoraProgressEvent";

        public LoraProgressEvent(int actual, int max) : base(Name)
        {
            Actual = actual;
            Max = max;
        }

        public int Actual { get; set; }

        public int Max { get; set; }
    }
}
