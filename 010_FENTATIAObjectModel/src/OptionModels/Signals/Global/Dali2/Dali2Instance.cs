/*
 * Holds the option of a DALI-2 input instance as eight name-keyed assets and writes them out as a
 * Dali2InstanceJson. Besides the addressing assets it shares with the gear option, it keeps an
 * index, an offset, a multiplier and a data format, each with its own range set in the
 * constructor. The typed properties fetch the assets by the names they were registered under.
 * OnGetSerializedParameter copies every value, plus the instance record, into the JSON object.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2
{
	/// <summary>
	/// Option of the signal of a DALI-2 input instance: its index on the device, whether a signal is
	/// linked to it, the gateway and short address it is reached by, how its value is scaled and the
	/// instance's scan record.
	/// </summary>
	public class Dali2Instance : SignalOptionBase
	{
		public const string AssetProjectIndex = "ProjectIndex";
		public const string AssetSigLinked = "SigLinked";
		public const string AssetGwSin = "GwSin";
		public const string AssetDaliSa = "DaliSa";
		public const string AssetOffset = "Offset";
		public const string AssetMultiplier = "Multiplier";
		public const string AssetDataFormat = "DataFormat";
		public const string AssetInstance = "Instance";

		public AssetInt ProjectIndex => GetManagedAsset(AssetProjectIndex) as AssetInt;
		public AssetBool SigLinked => GetManagedAsset(AssetSigLinked) as AssetBool;
		public AssetInt GwSin => GetManagedAsset(AssetGwSin) as AssetInt;
		public AssetInt DaliSa => GetManagedAsset(AssetDaliSa) as AssetInt;
		public AssetInt Offset => GetManagedAsset(AssetOffset) as AssetInt;
		public AssetDouble Multiplier => GetManagedAsset(AssetMultiplier) as AssetDouble;
		/// <summary>
		/// 0 unsigned, 1 signed.
		/// </summary>
		public AssetInt DataFormat => GetManagedAsset(AssetDataFormat) as AssetInt;
		public AssetDali2Record<RecordInstBase> Instance => GetManagedAsset(AssetInstance) as AssetDali2Record<RecordInstBase>;

		public Dali2Instance(int id, int ownerId) : base(id, ownerId, "GwDali2Instance", "")
		{
			// ProjectIndex is limited to 0 to 31, which gives thirty-two slots, and starts at 0.
			AddManagedAsset(new AssetInt(AssetProjectIndex, true, false, 0, 31, 0, FormatEnum.KeepRange));
			AddManagedAsset(new AssetBool(AssetSigLinked, true, true, false));
			AddManagedAsset(new AssetInt(AssetGwSin, true, false, 0, 0, 0, FormatEnum.KeepRange));
			AddManagedAsset(new AssetInt(AssetDaliSa, true, false, 0, 63, -1, FormatEnum.KeepRange));
			// The offset range, -32768 to 32767, is exactly the range of a signed 16-bit integer.
			// It starts at 0.
			AddManagedAsset(new AssetInt(AssetOffset, true, true, -32768, 32767, 0, FormatEnum.KeepRange));
			// The multiplier may be negative, from -1000 to 1000. It starts at 1 and is shown with
			// the Engineering3 format.
			AddManagedAsset(new AssetDouble(AssetMultiplier, true, true, -1000, 1000, 1, FormatEnum.Engineering3));
			AddManagedAsset(new AssetInt(AssetDataFormat, true, true, 0, 1, 0, FormatEnum.KeepRange));
			AddManagedAsset(new AssetDali2Record<RecordInstBase>(AssetInstance, true));
		}

		protected override void Init()
		{
		}

		protected override JSonParameter OnGetSerializedParameter()
		{
			// All eight values are taken at the moment of the call. The record goes in as the
			// object Instance.Record returns.
			return new Dali2InstanceJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
			{
				ProjectIndex = ProjectIndex.Value,
				SigLinked = SigLinked.Value,
				GwSin = GwSin.Value,
				DaliSa = DaliSa.Value,
				Offset = Offset.Value,
				Multiplier = Multiplier.Value,
				DataFormat = DataFormat.Value,
				Instance = Instance.Record
			};
		}

		protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
		{
		}
	}

	public class Dali2InstanceJson : JSonParameter
	{
		public Dali2InstanceJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
		{
		}

		/// <summary>
		/// The keys are: idx for the index; lk, gs and sa as in the gear forms; of for offset; mu
		/// for multiplier; df for data format; and inst for the record.
		/// </summary>
		[JsonProperty("idx")]
		public int ProjectIndex { get; set; }
		[JsonProperty("lk")]
		public bool SigLinked { get; set; }
		[JsonProperty("gs")]
		public int GwSin { get; set; }
		[JsonProperty("sa")]
		public int DaliSa { get; set; }
		[JsonProperty("of")]
		public int Offset { get; set; }
		[JsonProperty("mu")]
		public double Multiplier { get; set; }
		[JsonProperty("df")]
		public int DataFormat { get; set; }
		[JsonProperty("inst")]
		public RecordInstBase Instance { get; set; }
	}
}
