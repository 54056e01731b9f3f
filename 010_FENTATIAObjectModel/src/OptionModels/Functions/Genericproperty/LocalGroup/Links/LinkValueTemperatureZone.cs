using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkValueTemperatureZone" />
    /// </summary>
    public class LinkValueTemperatureZone: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkValueTemperatureZone"/> class.
        /// </summary>
        public LinkValueTemperatureZone()
            : base()
        {
            // AnalogMode 0
            AnalogMode = 0;
            // SpSelected 0
            SpSelected = 0;
            // High 1
            High = 1;
            // low 0
            Low = 0;
            // rising null
            Rising = null;
            // falling null
            Falling = null;
        }

        /// <summary>
        /// Gets or sets the AnalogMode
        /// </summary>
        [JsonProperty("AnalogMode")]
        public int AnalogMode { get; set; }

        /// <summary>
        /// Gets or sets the SpSelected
        /// </summary>
        [JsonProperty("SpSelected")]
        public int SpSelected { get; set; }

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
            // Only the actions are conditional. AnalogMode, SpSelected, High and Low are always
            // written, even at their defaults.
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
