using Newtonsoft.Json;
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkTemdis" />
    /// </summary>
    public class LinkTemdis: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkTemdis"/> class.
        /// </summary>
        public LinkTemdis()
            : base()
        {
            // Mode has no ShouldSerialize method, so "Mode" is always written, even when it is 0.
            Mode = 0;
        }

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>
        /// The mode.
        /// </value>
        [JsonProperty("Mode")]
        public int Mode { get; set; }
    }
}
