/*
 * Response type for a discovery status report. It has settable properties for the module address,
 * the task state and the counters, named like those of Dali8DiscoveryStatusNotifyEvent, and it
 * passes "DiscoveryStatus" to the Dali8_Notify constructor.
 */
namespace FENTATIA.Model.Controller.Commands.Responses.Dali8
{
    public class Dali8DiscoveryStatus : Dali8_Notify
    {
        public Dali8DiscoveryStatus() : base("DiscoveryStatus")
        {
            
        }

        /// <summary>
        /// Spelled Subnet here, while BaseRequest uses SubNet.
        /// </summary>
        public int Subnet { get; set; }
        public int Sin0 { get; set; }
        public int Sin1 { get; set; }
        public int Sin2 { get; set; }
        public string TaskState { get; set; }
        public int DiscoveredItems { get; set; }
        public int FullUpdatedItems { get; set; }
        public int TaskCycles { get; set; }
        public int NotifiedItems { get; set; }

        /// <summary>
        /// Has no counterpart in Dali8DiscoveryStatusNotifyEvent.
        /// </summary>
        public bool StatusChanged { get; set; }
    }
}
