/*
 * Models a DaliT8 group option as seven named assets, registered in the constructor and read back
 * through properties that look each one up by its constant name. OnGetSerializedParameter copies
 * the current asset values into a DaliT8GroupJson, so every asset must be registered before
 * serialization is requested.
 */
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8.SpecificAsset;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8
{
	public class DaliT8Group : SignalOptionBase
	{
		#region PrimaryAsset Constants
		public const string AssetEnable = "Enable";
		public const string AssetBooked = "Booked";
		public const string AssetLevelMin = "LevelMin";
		public const string AssetLevelMax = "LevelMax";
		public const string AssetTcMin = "TcMin";
		public const string AssetTcMax = "TcMax";
		public const string AssetSignals = "AssetSignals";
		#endregion


		#region PrimaryAsset Properties
		/// <summary>
		/// Each property fetches its asset by name and casts it with as. A name that was never
		/// registered, or one registered under a different asset type, yields null instead of
		/// throwing here.
		/// </summary>
		public AssetInt Booked => GetManagedAsset(AssetBooked) as AssetInt;
		public AssetBool Enable => GetManagedAsset(AssetEnable) as AssetBool;
		public AssetInt LevelMin => GetManagedAsset(AssetLevelMin) as AssetInt;
		public AssetInt LevelMax => GetManagedAsset(AssetLevelMax) as AssetInt;
		public AssetInt TcMin => GetManagedAsset(AssetTcMin) as AssetInt;
		public AssetInt TcMax => GetManagedAsset(AssetTcMax) as AssetInt;
		public AssetGroupList Signals => GetManagedAsset(AssetSignals) as AssetGroupList;
		#endregion

		public DaliT8Group(int id, int ownerId) : base(id, ownerId, "DaliT8Group", "")
		{
			AssetInt aBooked = new AssetInt(AssetBooked, true, true, 0, 0, 0, FormatEnum.ExcludeMin, "");
			AssetBool aEnable = new AssetBool(AssetEnable, true, true);
			AssetInt aLevelMin = new AssetInt(AssetLevelMin, true, true, 1, 254, 50, FormatEnum.ExcludeMin, "");
			AssetInt aLevelMax = new AssetInt(AssetLevelMax, true, true, 1, 254, 254, FormatEnum.ExcludeMin, "");
			AssetInt aTcMin = new AssetInt(AssetTcMin, true, true, 0, 1000000, 1000, FormatEnum.ExcludeMin, "");
			AssetInt aTcMax = new AssetInt(AssetTcMax, true, true, 0, 1000000, 5000, FormatEnum.ExcludeMin, "");



			// Signals holds the group's member ids as a List<int>, which is serialized as the Ids
			// field.
			AssetGroupList aGroupList = new AssetGroupList(AssetSignals, true, true);

			AddManagedAsset(aBooked);
			AddManagedAsset(aEnable);
			AddManagedAsset(aLevelMin);
			AddManagedAsset(aLevelMax);
			AddManagedAsset(aTcMin);
			AddManagedAsset(aTcMax);
			AddManagedAsset(aGroupList);
		}

		protected override void Init()
		{

		}

		protected override JSonParameter OnGetSerializedParameter()
		{
			// Ids receives the Signals list itself, not a copy. FadeRate and FadeTime on the JSON
			// object are never set, so they are written as 0. If any property returned null
			// because its asset is missing, reading .Value throws here.
			return new DaliT8GroupJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
			{
				Booked = Booked.Value,
				Enable = Enable.Value,
				LevelMin = LevelMin.Value,
				LevelMax = LevelMax.Value,
				TcMin = TcMin.Value,
				TcMax = TcMax.Value,
				Ids = Signals.Ids
			};
		}

		protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
		{

		}
	}



}
