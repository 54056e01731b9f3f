/*
 * Adds a list of feedback items and an inversion flag. The constructor creates an empty list, so a
 * new object writes List as an empty array.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
	public class LinkFeedback : BaseLink
	{
		public LinkFeedback()
		{
            Inverted     = false;
			List = new List<FeedbackItem>();
		}

		[JsonProperty("List")]
		public List<FeedbackItem> List { get; set; }
        [JsonProperty("Inv")]
        public bool Inverted { get; set; }
	}
}
