using System.Collections.Generic;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset
{
	/// <summary>
	/// A DALI-2 control gear as a scan reports it; GearObj tells a standard gear from a colour
	/// temperature (type 8) one, whose records are RecordGearStd and RecordGearTc. Its settings are
	/// the gear's: 16 scene levels, the group bits (bit n = group n+1), the levels and the fades.
	/// The keys beyond gs, ga, sa and cnts are chosen: no file names them.
	/// </summary>
	public class RecordGearBase
	{
		[JsonProperty("gs")]
		public int GwSin { get; set; }

		[JsonProperty("ga")]
		public int GwSa { get; set; }

		[JsonProperty("sa")]
		public int DaliSa { get; set; }

		[JsonProperty("rdn")]
		public int DaliRdn { get; set; }

		[JsonProperty("ty")]
		public IList<int> Types { get; set; } = new List<int>();

		[JsonProperty("gr")]
		public int Groups { get; set; }

		[JsonProperty("sc")]
		public IList<int> Scenes { get; set; } = new List<int>();

		[JsonProperty("pmi")]
		public int PhyMin { get; set; }

		[JsonProperty("mi")]
		public int Min { get; set; }

		[JsonProperty("ma")]
		public int Max { get; set; }

		[JsonProperty("po")]
		public int PowerOn { get; set; }

		[JsonProperty("sf")]
		public int System { get; set; }

		[JsonProperty("ft")]
		public int FadeTime { get; set; }

		[JsonProperty("fr")]
		public int FadeRate { get; set; }

		[JsonProperty("cnts")]
		public IList<int> Cnts { get; set; }

		[JsonIgnore]
		public GearObjEnum GearObj { get; set; }
	}

	public class RecordGearStd : RecordGearBase
	{
	}

	/// <summary>
	/// A colour temperature gear: its colour type bits and its colour temperature limits and levels.
	/// </summary>
	public class RecordGearTc : RecordGearBase
	{
		[JsonProperty("ct")]
		public int ColorType { get; set; }

		[JsonProperty("tpmi")]
		public int TcPhyMin { get; set; }

		[JsonProperty("tpma")]
		public int TcPhyMax { get; set; }

		[JsonProperty("tmi")]
		public int TcMin { get; set; }

		[JsonProperty("tma")]
		public int TcMax { get; set; }

		[JsonProperty("tpo")]
		public int TcPowerOn { get; set; }

		[JsonProperty("tsf")]
		public int TcSystem { get; set; }
	}
}
