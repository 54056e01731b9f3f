using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkOutputTemperatureSystem" />
    /// </summary>
    public class LinkOutputTemperatureSystem: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkOutputTemperatureSystem"/> class.
        /// </summary>
        public LinkOutputTemperatureSystem()
            : base()
        {
            // Heat False
            Heat = false;
            // Cool False
            Cool = false;
            // Inverted False
            Inverted = false;
        }

        /// <summary>
        /// Gets or sets the Heat
        /// </summary>
        [JsonProperty("Heat")]
        public bool Heat { get; set; }

        /// <summary>
        /// Gets or sets the Cools
        /// </summary>
        [JsonProperty("Cool")]
        public bool Cool { get; set; }

        /// <summary>
        /// Gets or sets the Inverted
        /// </summary>
        [JsonProperty("Inv")]
        public bool Inverted { get; set; }

        /// <summary>
        /// Each flag is written only when true, so a link with all flags false serializes with none
        /// of "Heat", "Cool" or "Inv".
        /// </summary>
        public bool ShouldSerializeHeat()
        {
            // A false Heat is left out, and a reader must treat a missing "Heat" as false.
            return this.Heat == true;
        }

        public bool ShouldSerializeCool()
        {
            return this.Cool == true;
        }

        /// <summary>
        /// Only a true value is written; a missing "Inv" means false.
        /// </summary>
        public bool ShouldSerializeInverted()
        {
            return this.Inverted == true;
        }
    }
}
