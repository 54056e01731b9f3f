using Newtonsoft.Json;
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkProbes" />
    /// </summary>
    public class LinkProbes: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkProbes"/> class.
        /// </summary>
        public LinkProbes()
            : base()
        {
            // Heat False
            ProbeHeat = false;
            // Cool False
            ProbeCool = false;
            // The aux, outdoor and room probes also start false, and each is written below only
            // when true.
            ProbeHeatAux = false;
            ProbeCoolAux = false;
            ProbeOutdoor = false;
            ProbeRoom = false;
        }

        /// <summary>
        /// Gets or sets the ProbeHeat
        /// </summary>
        [JsonProperty("Heat")]
        public bool ProbeHeat { get; set; }

        /// <summary>
        /// Gets or sets the ProbeCool
        /// </summary>
        [JsonProperty("Cool")]
        public bool ProbeCool { get; set; }

        /// <summary>
        /// Gets or sets the ProbeHeatAux
        /// </summary>
        [JsonProperty("HeatAux")]
        public bool ProbeHeatAux { get; set; }

        /// <summary>
        /// Gets or sets the ProbeCoolAux
        /// </summary>
        [JsonProperty("CoolAux")]
        public bool ProbeCoolAux { get; set; }

        /// <summary>
        /// Gets or sets the ProbeOutdoor
        /// </summary>
        [JsonProperty("Outdoor")]
        public bool ProbeOutdoor { get; set; }

        /// <summary>
        /// Gets or sets the ProbeRoom
        /// </summary>
        [JsonProperty("Room")]
        public bool ProbeRoom { get; set; }

        /// <summary>
        /// The property is named ProbeHeat but its JSON key is "Heat", the same key the output
        /// links use for their heat flag.
        /// </summary>
        public bool ShouldSerializeProbeHeat()
        {
            // A false probe flag is left out; a reader must treat a missing key as false.
            return this.ProbeHeat == true;
        }

        public bool ShouldSerializeProbeCool()
        {
            return this.ProbeCool == true;
        }

        public bool ShouldSerializeProbeHeatAux()
        {
            return this.ProbeHeatAux == true;
        }

        public bool ShouldSerializeProbeCoolAux()
        {
            return this.ProbeCoolAux == true;
        }

        public bool ShouldSerializeProbeOutdoor()
        {
            // "Outdoor" and "Room" follow the same rule: each is written only when set.
            return this.ProbeOutdoor == true;
        }

        public bool ShouldSerializeProbeRoom()
        {
            return this.ProbeRoom == true;
        }
    }
}
