/*
 * Adds a group number and an inversion flag, serialized as Group and Inv, which start at 0 and
 * false.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
	public class LinkGroups : BaseLink
    {
		public LinkGroups()
        {
            Group = 0;
            Inverted = false;
        }

        [JsonProperty("Group")]
		public int Group { get; set; }
        [JsonProperty("Inv")]
        public bool Inverted { get; set; }
    }
}
