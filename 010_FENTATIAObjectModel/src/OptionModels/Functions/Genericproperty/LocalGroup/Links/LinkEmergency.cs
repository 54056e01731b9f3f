/*
 * Adds one emergency flag, serialized as es, that starts true rather than false.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
	public class LinkEmergency : BaseLink
	{
		public LinkEmergency()
		{
			EmergencyState = true;
		}

		[JsonProperty("es")]
		public bool EmergencyState { get; set; }
	}
}
