using Newtonsoft.Json;
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkHourCounterOutputs" />
    /// </summary>
    public class LinkHourCounterOutputs: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkHourCounterOutputs"/> class.
        /// </summary>
        public LinkHourCounterOutputs()
            : base()
        {
            // output type 0
            OutputType = 0;
            // inverted False
            Inverted = false;
        }

        /// <summary>
        /// Gets or sets the OutputType
        /// </summary>
        [JsonProperty("Typ")]
        public int OutputType { get; set; }

        /// <summary>
        /// Gets or sets the Inverted
        /// </summary>
        [JsonProperty("Inv")]
        public bool Inverted { get; set; }

        /// <summary>
        /// Conditionally serialize
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool ShouldSerializeInverted()
        {
            // Only a true value is written, so "Inv" is absent from the JSON when false.
            // OutputType has no such method and is always written, even when it is 0.
            return this.Inverted == true;
        }
    }
}
