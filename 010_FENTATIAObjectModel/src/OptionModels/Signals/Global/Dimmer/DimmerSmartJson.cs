using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Dimmer
{
	/// <summary>
	/// Short keys lid and ot are shared with the 10 V JSON form.
	/// </summary>
	public class DimmerSmartJson : JSonParameter
	{
		public DimmerSmartJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
		{

		}

		[JsonProperty("lid")]
		public int LightOptId { get; set; }

		[JsonProperty("ot")]
		public int OutputType { get; set; }
	}
}
