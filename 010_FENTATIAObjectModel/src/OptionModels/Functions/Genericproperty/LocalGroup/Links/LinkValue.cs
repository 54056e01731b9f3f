using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkValue" />
    /// </summary>
    public class LinkValue: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkValue"/> class.
        /// </summary>
        public LinkValue()
            : base()
        {
            // high 1
            High = 1;
            // low 0
            Low = 0;
            // rising null
            Rising = null;
            // falling null
            Falling = null;
        }

        /// <summary>
        /// Gets or sets the Rising
        /// </summary>
        [JsonProperty("ValueRising")]
        public BaseAction Rising { get; set; }

        /// <summary>
        /// Gets or sets the Falling
        /// </summary>
        [JsonProperty("ValueFalling")]
        public BaseAction Falling { get; set; }

        /// <summary>
        /// Gets or sets the High
        /// </summary>
        [JsonProperty("High")]
        public double High { get; set; }

        /// <summary>
        /// Gets or sets the Low
        /// </summary>
        [JsonProperty("Low")]
        public double Low { get; set; }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeRising()
        {
            // "ValueRising" is written only when an action is set. High and Low are always
            // written, and nothing here checks that High is at least Low.
            return this.Rising != null;
        }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeFalling()
        {
            // "ValueFalling" is written only when an action is set.
            return this.Falling != null;
        }
    }
}
