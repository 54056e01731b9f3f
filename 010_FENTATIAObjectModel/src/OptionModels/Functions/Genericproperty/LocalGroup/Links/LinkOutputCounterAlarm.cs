using Newtonsoft.Json;
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkOutputCounterAlarm" />
    /// </summary>
    public class LinkOutputCounterAlarm: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkOutputCounterAlarm"/> class.
        /// </summary>
        public LinkOutputCounterAlarm()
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
            // Only a true value is written, so "Inv" is absent when false. "Typ" is always
            // written, even at 0.
            return this.Inverted == true;
        }
    }
}
