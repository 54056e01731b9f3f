/*
 * Holds the option of a DALI-2 control gear as five name-keyed assets and writes them out as a
 * Dali2GearSigJson. The constructor registers the assets, and the typed properties fetch them back
 * by the same names. OnGetSerializedParameter copies their values into the JSON object and passes
 * the gear's record over whole.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2
{
	/// <summary>
	/// Option of the signal of a DALI-2 control gear: whether a signal is linked to it, whether it is
	/// reserved, the gateway and short address it is reached by and the gear's scan record.
	/// </summary>
	public class Dali2GearSig : SignalOptionBase
	{
		public const string AssetSigLinked = "SigLinked";
		public const string AssetReserved = "Reserved";
		public const string AssetGwSin = "GwSin";
		public const string AssetDaliSa = "DaliSa";
		public const string AssetGear = "Gear";

		public AssetBool SigLinked => GetManagedAsset(AssetSigLinked) as AssetBool;
		public AssetInt Reserved => GetManagedAsset(AssetReserved) as AssetInt;
		public AssetInt GwSin => GetManagedAsset(AssetGwSin) as AssetInt;
		public AssetInt DaliSa => GetManagedAsset(AssetDaliSa) as AssetInt;
		/// <summary>
		/// The asset is generic over its record type. Here it holds a RecordGearBase, and its
		/// Record is written as one nested object under the key gear, shaped by RecordGearBase
		/// itself.
		/// </summary>
		public AssetDali2Record<RecordGearBase> Gear => GetManagedAsset(AssetGear) as AssetDali2Record<RecordGearBase>;

		public Dali2GearSig(int id, int ownerId) : base(id, ownerId, "GwDali2GearSig", "")
		{
			AddManagedAsset(new AssetBool(AssetSigLinked, true, true, false));
			AddManagedAsset(new AssetInt(AssetReserved, true, true, 0, 1, 0, FormatEnum.KeepRange));
			AddManagedAsset(new AssetInt(AssetGwSin, true, false, 0, 0, 0, FormatEnum.KeepRange));
			// The range 0 to 63 spans the 64 short addresses DALI allows on one bus.
			AddManagedAsset(new AssetInt(AssetDaliSa, true, false, 0, 63, -1, FormatEnum.KeepRange));
			AddManagedAsset(new AssetDali2Record<RecordGearBase>(AssetGear, true));
		}

		protected override void Init()
		{
		}

		protected override JSonParameter OnGetSerializedParameter()
		{
			return new Dali2GearSigJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
			{
				SigLinked = SigLinked.Value,
				Reserved = Reserved.Value,
				GwSin = GwSin.Value,
				DaliSa = DaliSa.Value,
				Gear = Gear.Record
			};
		}

		protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
		{
		}
	}

	public class Dali2GearSigJson : JSonParameter
	{
		public Dali2GearSigJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
		{
		}

		/// <summary>
		/// The keys lk, rs and gs match those of Dali2GearGrpJson, while sa and gear belong to this
		/// form only.
		/// </summary>
		[JsonProperty("lk")]
		public bool SigLinked { get; set; }
		[JsonProperty("rs")]
		public int Reserved { get; set; }
		[JsonProperty("gs")]
		public int GwSin { get; set; }
		[JsonProperty("sa")]
		public int DaliSa { get; set; }
		[JsonProperty("gear")]
		public RecordGearBase Gear { get; set; }
	}
}
