/*
 * Adds one integer input type to the base link, serialized as Typ and defaulting to 0.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
	public class LinkComparatorInputs : BaseLink
	{
		public LinkComparatorInputs()
		{
			InputType = 0;
		}

		[JsonProperty("Typ")]
		public int InputType { get; set; }
	}
}
