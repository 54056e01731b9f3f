/*
 * Models a smart dimmer option with two integer assets, LightOptId and OutputType. Both are
 * registered in the constructor and copied into a DimmerSmartJson on serialization.
 */
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Dimmer
{
	public class DimmerSmart : SignalOptionBase
	{
		#region PrimaryAsset Constants
		public const string AssetLightOptId = "LightOptId";
		public const string AssetOutputType = "OutputType";

		#endregion


		#region PrimaryAsset Properties
		/// <summary>
		/// DimmerSmart.AssetLightOptId is the same constant as the unqualified AssetLightOptId;
		/// both resolve to the string LightOptId.
		/// </summary>
		public AssetInt LightOptId => GetManagedAsset(DimmerSmart.AssetLightOptId) as AssetInt;
		public AssetInt OutputType => GetManagedAsset(AssetOutputType) as AssetInt;
		#endregion

		public DimmerSmart(int id, int ownerId) : base(id, ownerId, "DimmerSmart", "")
		{
			AssetInt lightId = new AssetInt(AssetLightOptId, true, true, 0, 0, 0, FormatEnum.ExcludeMin, "");
			AssetInt outputType = new AssetInt(AssetOutputType, true, true, 0, 0, 0, FormatEnum.ExcludeMin, "");



			AddManagedAsset(lightId);
			AddManagedAsset(outputType);
		}

		protected override void Init()
		{

		}

		protected override JSonParameter OnGetSerializedParameter()
		{
			// Both assets must be registered under these names. A missing one makes its property
			// null, and reading .Value then throws here.
			return new DimmerSmartJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
			{
				LightOptId = LightOptId.Value,
				OutputType = OutputType.Value
			};
		}

		protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
		{

		}
	}
}
