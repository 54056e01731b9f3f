/*
 * Holds the option of a DALI-2 gear group as five assets, which the base class keeps by name, and
 * writes them out as a Dali2GearGrpJson. The constructor registers each asset under its name
 * constant. Each typed property looks the asset up again by that name on every read, so the
 * constants, the registrations and the properties must stay in step. OnGetSerializedParameter
 * copies the current values into the JSON object and turns the Signals group list into its ids.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8.SpecificAsset;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2
{
	/// <summary>
	/// Option of the signal of a DALI-2 gear group: the group's index (0 to 15), whether a signal is
	/// linked to it, whether it is reserved, the gateway it is reached by and the ids of its gears' signals.
	/// </summary>
	public class Dali2GearGrp : SignalOptionBase
	{
		public const string AssetGrpIndex = "GrpIndex";
		public const string AssetSigLinked = "SigLinked";
		public const string AssetReserved = "Reserved";
		public const string AssetGwSin = "GwSin";
		public const string AssetSignals = "Signals";

		/// <summary>
		/// The lookup ends in an as cast. If the asset registered under the name were of another
		/// type, the property would give null instead of throwing.
		/// </summary>
		public AssetInt GrpIndex => GetManagedAsset(AssetGrpIndex) as AssetInt;
		public AssetBool SigLinked => GetManagedAsset(AssetSigLinked) as AssetBool;
		public AssetInt Reserved => GetManagedAsset(AssetReserved) as AssetInt;
		public AssetInt GwSin => GetManagedAsset(AssetGwSin) as AssetInt;
		public AssetGroupList Signals => GetManagedAsset(AssetSignals) as AssetGroupList;

		public Dali2GearGrp(int id, int ownerId) : base(id, ownerId, "GwDali2GearGrp", "")
		{
			// The index asset and the Reserved asset are the only ones here with a range wider
			// than a single value. Reserved runs from 0 to 1 and starts at 0.
			AddManagedAsset(new AssetInt(AssetGrpIndex, true, false, 0, 15, 0, FormatEnum.KeepRange));
			AddManagedAsset(new AssetBool(AssetSigLinked, true, true, false));
			AddManagedAsset(new AssetInt(AssetReserved, true, true, 0, 1, 0, FormatEnum.KeepRange));
			AddManagedAsset(new AssetInt(AssetGwSin, true, false, 0, 0, 0, FormatEnum.KeepRange));
			AddManagedAsset(new AssetGroupList(AssetSignals, true, true));
		}

		protected override void Init()
		{
		}

		protected override JSonParameter OnGetSerializedParameter()
		{
			// The Identifier's system name and owner and ParameterId.Value go to the JSON base.
			// Signals.Ids writes only the ids of the listed signals, not the signals themselves.
			return new Dali2GearGrpJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
			{
				GrpIndex = GrpIndex.Value,
				SigLinked = SigLinked.Value,
				Reserved = Reserved.Value,
				GwSin = GwSin.Value,
				Signals = Signals.Ids
			};
		}

		protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
		{
		}
	}

	public class Dali2GearGrpJson : JSonParameter
	{
		public Dali2GearGrpJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
		{
		}

		/// <summary>
		/// The keys lk, rs and gs are spelled the same in the gear and instance forms, so the three
		/// DALI-2 options share the names of their common fields.
		/// </summary>
		[JsonProperty("gi")]
		public int GrpIndex { get; set; }
		[JsonProperty("lk")]
		public bool SigLinked { get; set; }
		[JsonProperty("rs")]
		public int Reserved { get; set; }
		[JsonProperty("gs")]
		public int GwSin { get; set; }
		[JsonProperty("sig")]
		public List<int> Signals { get; set; }
	}
}
