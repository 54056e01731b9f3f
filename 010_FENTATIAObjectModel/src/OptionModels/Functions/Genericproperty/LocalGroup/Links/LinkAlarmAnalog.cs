/*
 * Holds the settings of an analog alarm link and maps each one to a short JSON key through
 * Newtonsoft attributes. The constructor gives every property a starting value, so a new link is
 * complete before any value is loaded.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
	public class LinkAlarmAnalog : BaseLink
	{
		public LinkAlarmAnalog()
		{
			Mode = 0;
            Resolution  = 0;
            // High starts at 1 while every other numeric setting starts at 0, so a new link has
            // High above Low.
            High        = 1;
            Low         = 0;
            HighHys     = 0;
            LowHys      = 0;
            DelayOn     = 0;
            DelayOff    = 0;
		}

		[JsonProperty("Mode")]
		public int Mode { get; set; }
		[JsonProperty("Res")]
		public int Resolution { get; set; }
		[JsonProperty("Hi")]
		public double High { get; set; }
		[JsonProperty("Lo")]
		public double Low { get; set; }
		[JsonProperty("HiY")]
		public double HighHys { get; set; }
		[JsonProperty("LoY")]
		public double LowHys { get; set; }
		[JsonProperty("Dn")]
		public int DelayOn { get; set; }
		[JsonProperty("Df")]
		public int DelayOff { get; set; }
	}
}
