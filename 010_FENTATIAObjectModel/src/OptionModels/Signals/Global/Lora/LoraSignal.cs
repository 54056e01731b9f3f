/*
 * Models a LoraSignal option as eight named assets: a string key, five integer headers, a data
 * type string and a double multiplier. The constructor registers them, and the properties fetch
 * each one by name with an as cast. OnGetSerializedParameter copies their values into a
 * LoraSignalJson. The Keys alias points at FENTATIA.Localization.Keys and is used only for the
 * VarKey localization key.
 */
using FENTATIA.Assets;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Lora
{
	public class LoraSignal : SignalOptionBase
	{
		#region PrimaryAsset Constants
		public const string AssetVarKey = "VarKey";
        public const string AssetHeaderIns = "HeaderIns";
        public const string AssetHeaderAvg = "HeaderAvg";
        public const string AssetHeaderMin = "HeaderMin";
        public const string AssetHeaderMax = "HeaderMax";
        public const string AssetHeaderCnt = "HeaderCnt";
        public const string AssetDataType = "DataType";
        public const string AssetMultiplier = "Multiplier";
		#endregion


		#region PrimaryAsset Properties
		public AssetString VarKey => GetManagedAsset(AssetVarKey) as AssetString;
        public AssetInt HeaderIns => GetManagedAsset(AssetHeaderIns) as AssetInt;
        public AssetInt HeaderAvg => GetManagedAsset(AssetHeaderAvg) as AssetInt;
        public AssetInt HeaderMin => GetManagedAsset(AssetHeaderMin) as AssetInt;
        public AssetInt HeaderMax => GetManagedAsset(AssetHeaderMax) as AssetInt;
        public AssetInt HeaderCnt => GetManagedAsset(AssetHeaderCnt) as AssetInt;
        public AssetString DataType => GetManagedAsset(AssetDataType) as AssetString;
        public AssetDouble Multiplier => GetManagedAsset(AssetMultiplier) as AssetDouble;
		#endregion

		public LoraSignal(int id, int ownerId) : base(id, ownerId, "LoraSignal", "")
		{
			// VarKey is the only asset here given a localization key; DataType and all the integer
			// and double assets pass null.
			AssetString aVarKey = new AssetString(AssetVarKey, true, true, "", Keys.Module.Lora.VarKey);
            // The five header assets share identical arguments: 0, 0 and -1 with the KeepRange
            // format, unlike the ExcludeMin format used by the DaliT8 and dimmer options. Named
            // arguments fill uiDefinition and key.
            AssetInt aHeaderIns = new AssetInt(AssetHeaderIns, true, true, 0, 0, -1, FormatEnum.KeepRange, uiDefinition: "", key: null);
            AssetInt aHeaderAvg = new AssetInt(AssetHeaderAvg, true, true, 0, 0, -1, FormatEnum.KeepRange, uiDefinition: "", key: null);
            AssetInt aHeaderMin = new AssetInt(AssetHeaderMin, true, true, 0, 0, -1, FormatEnum.KeepRange, uiDefinition: "", key: null);
            AssetInt aHeaderMax = new AssetInt(AssetHeaderMax, true, true, 0, 0, -1, FormatEnum.KeepRange, uiDefinition: "", key: null);
            AssetInt aHeaderCnt = new AssetInt(AssetHeaderCnt, true, true, 0, 0, -1, FormatEnum.KeepRange, uiDefinition: "", key: null);
            AssetString aDataType = new AssetString(AssetDataType, true, true, "", null);
            // Multiplier uses the Engineering3 format with 0 for all three numeric arguments.
            AssetDouble aMultiplier = new AssetDouble(AssetMultiplier, true, true, 0, 0, 0, FormatEnum.Engineering3, "", null);


			AddManagedAsset(aVarKey);
            AddManagedAsset(aHeaderIns);
            AddManagedAsset(aHeaderAvg);
            AddManagedAsset(aHeaderMin);
            AddManagedAsset(aHeaderMax);
            AddManagedAsset(aHeaderCnt);
            AddManagedAsset(aDataType);
            AddManagedAsset(aMultiplier);


		}

		protected override void Init()
		{

		}

		protected override JSonParameter OnGetSerializedParameter()
		{
			// VarKey and DataType are passed as strings and Multiplier as a double. If any asset
			// lookup returns null, reading its Value throws here.
			return new LoraSignalJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
				{
					VarKey = VarKey.Value,
					HeaderIns = HeaderIns.Value,
					HeaderAvg = HeaderAvg.Value,
					HeaderMin = HeaderMin.Value,
					HeaderMax = HeaderMax.Value,
					HeaderCnt = HeaderCnt.Value,
					DataType = DataType.Value,
					Multiplier = Multiplier.Value
				};
		}

		protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
		{

		}


	}

}
