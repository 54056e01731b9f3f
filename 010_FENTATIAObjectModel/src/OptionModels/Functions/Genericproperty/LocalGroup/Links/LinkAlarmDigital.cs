/*
 * Holds the settings of a digital alarm link and uses Newtonsoft's ShouldSerialize naming
 * convention to leave some of them out of the written JSON depending on Pulse. Delays are written
 * only outside pulse mode, the pulse window only inside it, and each only when greater than its
 * constructor default.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
	public class LinkAlarmDigital : BaseLink
	{
		public LinkAlarmDigital()
		{
            Inverted = false;
			Pulse       = false;
            DelayOn     = 0;
            DelayOff    = 0;
            PulseNumber = 1;
            PulseWindow = 1;
		}

        [JsonProperty("Pul")]
        public bool Pulse { get; set; }
		[JsonProperty("Dn")]
		public int DelayOn { get; set; }
		[JsonProperty("Df")]
		public int DelayOff { get; set; }
        [JsonProperty("Pn")]
        public int PulseNumber { get; set; }
        [JsonProperty("Pw")]
        public int PulseWindow { get; set; }
        [JsonProperty("Inv")]
        public bool Inverted { get; set; }

        /// <summary>
        /// A zero delay is dropped the same way as one hidden by pulse mode, so a missing Dn does
        /// not show which case applied.
        /// </summary>
        public bool ShouldSerializeDelayOn()
        {
            return !Pulse && DelayOn > 0;
        }

        public bool ShouldSerializeDelayOff()
        {
            return !Pulse && DelayOff > 0;
        }

        public bool ShouldSerializeProbePulseNumber()
        {
            return Pulse && PulseNumber > 1;
        }

        public bool ShouldSerializePulseWindow()
        {
            return Pulse && PulseWindow > 1;
        }

        /// <summary>
        /// Inverted is written only when true, since false is its constructor default.
        /// </summary>
        public bool ShouldSerializeInverted()
        {
            return Inverted;
        }
    }
}
