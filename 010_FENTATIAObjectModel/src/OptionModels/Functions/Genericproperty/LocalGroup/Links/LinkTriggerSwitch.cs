using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkTriggerSwitch" />
    /// </summary>
    public class LinkTriggerSwitch: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkTriggerSwitch"/> class.
        /// </summary>
        public LinkTriggerSwitch()
            : base()
        {
            // inverted False
            Inverted = false;
            // Rising False
            Rising = false;
            // Falling False
            Falling = false;
        }

        /// <summary>
        /// Gets or sets the Rising
        /// </summary>
        [JsonProperty("Rising")]
        public bool Rising { get; set; }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeRising()
        {
            // "Rising" is written only when true; a missing key means false.
            return this.Rising == true;
        }

        /// <summary>
        /// Gets or sets the Falling
        /// </summary>
        [JsonProperty("Falling")]
        public bool Falling { get; set; }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeFalling()
        {
            // "Falling" is written only when true.
            return this.Falling == true;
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
            // Only a true value is written, so "Inv" is absent when false.
            return this.Inverted == true;
        }
    }
}
