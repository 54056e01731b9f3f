using Newtonsoft.Json;
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkTriggerState" />
    /// </summary>
    public class LinkTriggerState: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkTriggerState"/> class.
        /// </summary>
        public LinkTriggerState()
            : base()
        {
            // StateList starts empty, so "StateList" is written as [] rather than null. Nothing
            // here stops duplicate entries.
            StateList = new List<int>();
        }

        /// <summary>
        /// Gets or sets the List of States of the StateActions
        /// </summary>
        [JsonProperty("StateList")]
        public IList<int> StateList { get; set; }
    }
}
