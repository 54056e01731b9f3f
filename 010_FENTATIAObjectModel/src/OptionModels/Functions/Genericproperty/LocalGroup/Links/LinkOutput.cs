using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkOutput" />
    /// </summary>
    public class LinkOutput: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkOutput"/> class.
        /// </summary>
        public LinkOutput()
            : base()
        {
            // inverted False
            Inverted = false;
        }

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
            // Only a true value is written; a reader must treat a missing "Inv" as false.
            return this.Inverted == true;
        }
    }
}
