using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkTriggerValue" />
    /// </summary>
    public class LinkTriggerValue: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkTriggerValue"/> class.
        /// </summary>
        public LinkTriggerValue()
            : base()
        {
            // high 1
            High = 1;
            // low 0
            Low = 0;
            // Rising False
            Rising = false;
            // Falling False
            Falling = false;
        }

        /// <summary>
        /// Gets or sets the High Threshold
        /// </summary>
        [JsonProperty("High")]
        public double High { get; set; }

        /// <summary>
        /// Gets or sets the Low Threshold
        /// </summary>
        [JsonProperty("Low")]
        public double Low { get; set; }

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
            // Only the edge flags are conditional; "High" and "Low" are always written. Nothing
            // here checks that High is at least Low.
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
    }
}
