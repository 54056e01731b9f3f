/*
 * Defines an event that carries a ProgressScan snapshot, and the ProgressScan shape itself. The
 * event passes its static Name to BaseEventModel and leaves CmdToDo at 0 unless a caller sets it.
 * ProgressScan is a plain set of integer counters. Its JsonProperty attributes bind two-letter
 * keys, so a JSON progress report can be deserialized directly into it.
 */
using Newtonsoft.Json;
using FENTATIA.Events;

namespace FENTATIA.Model.CtrlManager.Dali2Scan.Events
{
    public class Dali2ScanEvent : BaseEventModel
    {
        public ProgressScan Scan;

        public Dali2ScanEvent(ProgressScan scan)
            : base(Name)
        {
            Scan = scan;
        }

        public int CmdToDo { get; set; }

        public static string Name = "UWP.Model.CtrlManager.Dali2.Events.Dali2ScanEvent";
    }

    /// <summary>
    /// A key missing from the JSON leaves its counter at 0, so an absent value cannot be told apart
    /// from a real zero.
    /// </summary>
    public class ProgressScan
    {
        [JsonProperty("st")]
        public int State { get; set; }

        [JsonProperty("ct")]
        public int CycleTotal { get; set; }

        [JsonProperty("cg")]
        public int CycleGear { get; set; }

        [JsonProperty("cd")]
        public int CycleDev { get; set; }

        [JsonProperty("fg")]
        public int FoundGear { get; set; }

        [JsonProperty("fd")]
        public int FoundDev { get; set; }

        [JsonProperty("fi")]
        public int FoundInst { get; set; }

        [JsonProperty("ff")]
        public int FoundFeat { get; set; }

        [JsonProperty("ig")]
        public int InfoGear { get; set; }

        [JsonProperty("id")]
        public int InfoDev { get; set; }

        [JsonProperty("ii")]
        public int InfoInst { get; set; }

        [JsonProperty("if")]
        public int InfoFeat { get; set; }

        [JsonProperty("bv")]
        public int GwBusVoltage { get; set; }

        [JsonProperty("bc")]
        public int GwBusCurrent { get; set; }        
    }
}
