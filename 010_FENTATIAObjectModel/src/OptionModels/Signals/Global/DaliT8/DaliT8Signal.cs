/*
 * Models a single DaliT8 signal option as four named assets, one of which, DaliT8, wraps a
 * DaliT8Record rather than a scalar value. The constructor registers them, and
 * OnGetSerializedParameter copies them into a DaliT8SignalJson.
 */
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8.SpecificAsset;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8
{
	public class DaliT8Signal : SignalOptionBase
	{
		#region PrimaryAsset Constants
		public const string AssetEnable = "Enable";
		public const string AssetDaliT8 = "DaliT8";
		public const string AssetSa = "Sa";
		public const string AssetBooked = "Booked";
		#endregion


		#region PrimaryAsset Properties
		public AssetBool Enable => GetManagedAsset(AssetEnable) as AssetBool;
		public AssetDaliT8Signal DaliT8 => GetManagedAsset(AssetDaliT8) as AssetDaliT8Signal;
		public AssetInt Sa => GetManagedAsset(AssetSa) as AssetInt;
		public AssetInt Booked => GetManagedAsset(AssetBooked) as AssetInt;
		#endregion

		public DaliT8Signal(int id, int ownerId) : base(id, ownerId, "DaliT8Signal", "")
		{
			AssetBool aEnable = new AssetBool(AssetEnable, true, true);
			AssetDaliT8Signal aDaliT8 = new AssetDaliT8Signal(AssetDaliT8, true, true);
			// Sa gets -1 in the argument position where Booked, below, gets 0.
			AssetInt aSa = new AssetInt(AssetSa, true, true, 0, 0, -1, FormatEnum.ExcludeMin, "");
			AssetInt aBooked = new AssetInt(AssetBooked, true, true, 0, 0, 0, FormatEnum.ExcludeMin, "");

			AddManagedAsset(aEnable);
			AddManagedAsset(aDaliT8);
			AddManagedAsset(aSa);
			AddManagedAsset(aBooked);
		}

		protected override void Init()
		{

		}

		protected override JSonParameter OnGetSerializedParameter()
		{
			// The record object itself is handed to the JSON model, so it is serialized as a
			// nested value under the t8 key. A missing asset would make its property null and
			// .Value throw.
			return new DaliT8SignalJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
				{
					Enable = Enable.Value,
					DaliT8 = DaliT8.Record,
					Sa = Sa.Value,
					Booked = Booked.Value
				};
		}

		protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
		{

		}
	}

}
