using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkOutputType" />
    /// </summary>
    public class LinkOutputType : BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkOutputType"/> class.
        /// </summary>
        public LinkOutputType()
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
        public bool ShouldSerializeOutputType()
        {
            // OutputType is left out when it is 0 or negative. A negative type is dropped from the
            // JSON and reads back as 0.
            return this.OutputType > 0;
        }

        /// <summary>
        /// Conditionally serialize
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool ShouldSerializeInverted()
        {
            // Only a true value is written, so "Inv" is absent when false.
            return this.Inverted == true;
        }
    }
}
