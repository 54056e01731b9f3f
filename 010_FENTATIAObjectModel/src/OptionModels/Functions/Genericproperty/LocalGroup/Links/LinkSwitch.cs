using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkSwitch" />
    /// </summary>
    public class LinkSwitch: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkSwitch"/> class.
        /// </summary>
        public LinkSwitch()
            : base()
        {
            // inverted False
            Inverted = false;
            // A null action means that edge has no action. The methods below leave null actions
            // out of the JSON.
            Rising = null;
            Falling = null;
        }

        /// <summary>
        /// Gets or sets the Rising
        /// </summary>
        [JsonProperty("SwitchRising")]
        public BaseAction Rising { get; set; }

        /// <summary>
        /// Gets or sets the Falling
        /// </summary>
        [JsonProperty("SwitchFalling")]
        public BaseAction Falling { get; set; }

        /// <summary>
        /// Gets or sets the Inverted
        /// </summary>
        [JsonProperty("Inv")]
        public bool Inverted { get; set; }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeRising()
        {
            // "SwitchRising" is written only when an action is set.
            return this.Rising != null;
        }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeFalling()
        {
            // "SwitchFalling" is written only when an action is set.
            return this.Falling != null;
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
