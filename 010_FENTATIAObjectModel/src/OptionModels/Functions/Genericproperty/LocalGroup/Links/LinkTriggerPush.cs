using Newtonsoft.Json;
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkTriggerPush" />
    /// </summary>
    public class LinkTriggerPush: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkTriggerPush"/> class.
        /// </summary>
        public LinkTriggerPush()
            : base()
        {
            // inverted False
            Inverted = false;
            // These flags use the same keys as LinkPush ("PushRising" and so on), but here they
            // hold bools rather than actions.
            Rising = false;
            Click = false;
            Long = false;
            VeryLong = false;
        }

        /// <summary>
        /// Gets or sets the Rising
        /// </summary>
        [JsonProperty("PushRising")]
        public bool Rising { get; set; }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeRising()
        {
            // Each trigger flag is written only when true.
            return this.Rising == true;
        }

        /// <summary>
        /// Gets or sets the Click
        /// </summary>
        [JsonProperty("PushClick")]
        public bool Click { get; set; }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeClick()
        {
            // "PushClick" is left out when false.
            return this.Click == true;
        }

        /// <summary>
        /// Gets or sets the Long
        /// </summary>
        [JsonProperty("PushLong")]
        public bool Long { get; set; }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeLong()
        {
            // "PushLong" is left out when false.
            return this.Long == true;
        }

        /// <summary>
        /// Gets or sets the VeryLong
        /// </summary>
        [JsonProperty("PushVeryLong")]
        public bool VeryLong { get; set; }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeVeryLong()
        {
            // "PushVeryLong" is left out when false.
            return this.VeryLong == true;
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
