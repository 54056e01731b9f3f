/*
 * Extends the DimmerSmart settings, keeping the same LightOptId and OutputType integers and adding
 * six double point assets. The constructor registers all eight by name and the properties look
 * them up again. OnGetSerializedParameter copies them into a DimmerSmart10VJson under keys p0 to
 * p5.
 */
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Dimmer
{
	public class DimmerSmart10V : SignalOptionBase
	{
		#region PrimaryAsset Constants
		public const string AssetLightOptId = "LightOptId";
		public const string AssetOutputType = "OutputType";
        public const string AssetPointOff = "PointOff";
        public const string AssetPoint10 = "Point10";
        public const string AssetPoint30 = "Point30";
        public const string AssetPoint50 = "Point50";
        public const string AssetPoint70 = "Point70";
        public const string AssetPoint90 = "Point90";
		#endregion


		#region PrimaryAsset Properties
		public AssetInt LightOptId => GetManagedAsset(DimmerSmart10V.AssetLightOptId) as AssetInt;
		public AssetInt OutputType => GetManagedAsset(AssetOutputType) as AssetInt;
		public AssetDouble PointOff => GetManagedAsset(AssetPointOff) as AssetDouble;
        public AssetDouble Point10 => GetManagedAsset(AssetPoint10) as AssetDouble;
        public AssetDouble Point30 => GetManagedAsset(AssetPoint30) as AssetDouble;
        public AssetDouble Point50 => GetManagedAsset(AssetPoint50) as AssetDouble;
        public AssetDouble Point70 => GetManagedAsset(AssetPoint70) as AssetDouble;
        public AssetDouble Point90 => GetManagedAsset(AssetPoint90) as AssetDouble;
		#endregion

		/// <summary>
		/// The system name passed to the base is Dimmer10V, not the class name. DaliT8Group,
		/// DaliT8Signal and DimmerSmart, by contrast, pass their own class names.
		/// </summary>
		public DimmerSmart10V(int id, int ownerId) : base(id, ownerId, "Dimmer10V", "")
		{
			AssetInt lightId = new AssetInt(AssetLightOptId, true, true, 0, 0, 0, FormatEnum.ExcludeMin, "");
			AssetInt outputType = new AssetInt(AssetOutputType, true, true, 0, 0, 0, FormatEnum.ExcludeMin, "");
            // Each point asset gets 0 and 10, followed by a third number. For the numbered points,
            // that number is the one in the asset's name divided by ten: Point30 gets 3 and
            // Point70 gets 7. PointOff gets 1, the same as Point10. All six use the Percentage
            // format and the EngPer string.
            AssetDouble aP0 = new AssetDouble(AssetPointOff, true, true, 0, 10, 1, FormatEnum.Percentage, "EngPer", null);
            AssetDouble aP1 = new AssetDouble(AssetPoint10, true, true, 0, 10, 1, FormatEnum.Percentage, "EngPer", null);
            AssetDouble aP2 = new AssetDouble(AssetPoint30, true, true, 0, 10, 3, FormatEnum.Percentage, "EngPer", null);
            AssetDouble aP3 = new AssetDouble(AssetPoint50, true, true, 0, 10, 5, FormatEnum.Percentage, "EngPer", null);
            AssetDouble aP4 = new AssetDouble(AssetPoint70, true, true, 0, 10, 7, FormatEnum.Percentage, "EngPer", null);
            AssetDouble aP5 = new AssetDouble(AssetPoint90, true, true, 0, 10, 9, FormatEnum.Percentage, "EngPer", null);


            



			AddManagedAsset(lightId);
			AddManagedAsset(outputType);
            AddManagedAsset(aP0);
			AddManagedAsset(aP1);
			AddManagedAsset(aP2);
			AddManagedAsset(aP3);
			AddManagedAsset(aP4);
			AddManagedAsset(aP5);

		}

		protected override void Init()
		{

		}

		protected override JSonParameter OnGetSerializedParameter()
		{
			// Each point's double value is copied as it is, with no conversion applied in this
			// method. Any unregistered point asset would make its property null and .Value throw
			// here.
			return new DimmerSmart10VJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
			{
				LightOptId = LightOptId.Value,
				OutputType = OutputType.Value,
				PointOff = PointOff.Value,
				Point10 = Point10.Value,
				Point30 = Point30.Value,
				Point50 = Point50.Value,
				Point70 = Point70.Value,
				Point90 = Point90.Value
			};
		}

		protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
		{

		}
	}
}
