using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkTxtCmds" />
    /// </summary>
    public class LinkTxtCmds: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkTxtCmds"/> class.
        /// </summary>
        public LinkTxtCmds()
            : base()
        {
            // The texts start empty. Act starts null and has no ShouldSerialize method, so it is
            // written as "Act": null when unset.
            FrontText = "";
            PostText = "";
            Act = null;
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
        /// Gets or sets the Act
        /// </summary>
        [JsonProperty("Act")]
        public BaseAction Act { get; set; }
    }
}
