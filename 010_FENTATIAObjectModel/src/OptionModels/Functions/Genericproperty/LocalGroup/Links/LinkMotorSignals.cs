using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{

    /// <summary>
    /// Defines the <see cref="LinkMotorSignals" />
    /// </summary>
    public class LinkMotorSignals : BaseLink
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkMotorSignals"/> class.
        /// </summary>
        public LinkMotorSignals()
            : base()
        {
            // All three flags start false and have no ShouldSerialize method, so "Sig0", "Sig100"
            // and "Mov" are always written, even when false.
            Sig0 = false;
            Sig100 = false;
            Movement = false;
        }

        /// <summary>
        /// Gets or sets the Sig0
        /// </summary>
        [JsonProperty("Sig0")]
        public bool Sig0 { get; set; }

        /// <summary>
        /// Gets or sets the Sig100
        /// </summary>
        [JsonProperty("Sig100")]
        public bool Sig100 { get; set; }

        /// <summary>
        /// Gets or sets the Movement
        /// </summary>
        [JsonProperty("Mov")]
        public bool Movement { get; set; }
    }
}
