using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset
{
	/// <summary>
	/// A DALI-2 control gear as a scan reports it; GearObj tells a standard gear from a colour
	/// temperature (type 8) one, whose records are RecordGearStd and RecordGearTc.
	/// </summary>
	public class RecordGearBase
	{
		[JsonProperty("gs")]
		public int GwSin { get; set; }

		[JsonProperty("ga")]
		public int GwSa { get; set; }

		[JsonProperty("sa")]
		public int DaliSa { get; set; }

		[JsonIgnore]
		public GearObjEnum GearObj { get; set; }
	}

	public class RecordGearStd : RecordGearBase
	{
	}

	public class RecordGearTc : RecordGearBase
	{
	}
}
