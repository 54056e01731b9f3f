using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkPush" />
    /// </summary>
    public class LinkPush: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkPush"/> class.
        /// </summary>
        public LinkPush()
            : base()
        {
            // inverted False
            Inverted = false;
            // A null action means that press kind has no action. Each ShouldSerialize method below
            // drops a null action from the JSON rather than writing null.
            Rising = null;
            Click = null;
            Long = null;
            VeryLong = null;
        }

        /// <summary>
        /// Gets or sets the Rising
        /// </summary>
        [JsonProperty("PushRising")]
        public BaseAction Rising { get; set; }

        /// <summary>
        /// Gets or sets the Click
        /// </summary>
        [JsonProperty("PushClick")]
        public BaseAction Click { get; set; }

        /// <summary>
        /// Gets or sets the Long
        /// </summary>
        [JsonProperty("PushLong")]
        public BaseAction Long { get; set; }

        /// <summary>
        /// Gets or sets the VeryLong
        /// </summary>
        [JsonProperty("PushVeryLong")]
        public BaseAction VeryLong { get; set; }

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
            // "PushRising" is written only when an action is set.
            return this.Rising != null;
        }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeClick()
        {
            // "PushClick" is written only when an action is set.
            return this.Click != null;
        }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeLong()
        {
            // "PushLong" is written only when an action is set.
            return this.Long != null;
        }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeVeryLong()
        {
            // "PushVeryLong" is written only when an action is set.
            return this.VeryLong != null;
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
