/*
 * Carries LoraSignal settings for Json.NET under short keys: vk for VarKey, hi, ha, hmi, hma and
 * hc for the five headers, dt for DataType and mu for Multiplier.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Lora
{
	public class LoraSignalJson : JSonParameter
	{
		public LoraSignalJson(string sysName, int ownerId, int uId): base(sysName, ownerId, uId)
		{

		}

        [JsonProperty("vk")]
        public string VarKey { get; set; }

        /// <summary>
        /// Renaming any of these keys changes the JSON written for every LoraSignal.
        /// </summary>
        [JsonProperty("hi")]
        public int HeaderIns { get; set; }
        [JsonProperty("ha")]
        public int HeaderAvg { get; set; }
        [JsonProperty("hmi")]
        public int HeaderMin { get; set; }
        [JsonProperty("hma")]
        public int HeaderMax { get; set; }
        [JsonProperty("hc")]
        public int HeaderCnt { get; set; }
        [JsonProperty("dt")]
        public string DataType { get; set; }
        [JsonProperty("mu")]
        public double Multiplier { get; set; }


	}
}
