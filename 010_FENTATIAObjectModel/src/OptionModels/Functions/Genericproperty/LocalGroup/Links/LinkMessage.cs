using Newtonsoft.Json;
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkMessage" />
    /// </summary>
    public class LinkMessage: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkMessage"/> class.
        /// </summary>
        public LinkMessage()
            : base()
        {
            // Texts start empty rather than null, so "ft" and "pt" are always written as strings.
            // None of the fields here have a ShouldSerialize method, so defaults are written too.
            FrontText = "";
            PostText = "";
            Val = false;
            Lc = false;
            Ordinal = 0;
        }

        /// <summary>
        /// Gets or sets the FrontText
        /// </summary>
        [JsonProperty("ft")]
        public string FrontText { get; set; }

        /// <summary>
        /// Gets or sets the PostText
        /// </summary>
        [JsonProperty("pt")]
        public string PostText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Val
        /// </summary>
        [JsonProperty("val")]
        public bool Val { get; set; }

        /// <summary>
        /// Gets or sets the Lc
        /// </summary>
        [JsonProperty("lc")]
        public bool Lc { get; set; }

        /// <summary>
        /// Gets or sets the Ordinal
        /// </summary>
        [JsonProperty("o")]
        public int Ordinal { get; set; }
    }
}
