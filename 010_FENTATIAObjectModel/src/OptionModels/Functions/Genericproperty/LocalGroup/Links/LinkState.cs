using Newtonsoft.Json;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkState" />
    /// </summary>
    public class LinkState: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkState"/> class.
        /// </summary>
        public LinkState()
            : base()
        {
            // Actions starts as an empty dictionary, so "Actions" is written as {} rather than
            // null. The dictionary keys are ints, and each maps to one action.
            Actions = new Dictionary<int, BaseAction>();
        }

        /// <summary>
        /// Gets or sets the List of Actions
        /// </summary>
        [JsonProperty("Actions")]
        public IDictionary<int, BaseAction> Actions { get; set; }
    }
}
