using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.Dali2.SpecificAsset;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Dali2
{
	/// <summary>
	/// Option of a DALI-2 control device under a gateway: the short address the project gives it and
	/// the device's scan record.
	/// </summary>
	public class Dali2Device : ModuleOptionBase
	{
		public const string AssetProjectSa = "ProjectSa";
		public const string AssetDevice = "Device";

		public AssetInt ProjectSa => GetManagedAsset(AssetProjectSa) as AssetInt;
		public AssetDali2Record<RecordDevice> Device => GetManagedAsset(AssetDevice) as AssetDali2Record<RecordDevice>;

		public Dali2Device(int id, int ownerId) : base(id, ownerId, "GwDali2Dev")
		{
			AddManagedAsset(new AssetInt(AssetProjectSa, true, false, 0, 63, -1, FormatEnum.KeepRange));
			AddManagedAsset(new AssetDali2Record<RecordDevice>(AssetDevice, true));
		}

		protected override JSonParameter OnGetSerializedParameter()
		{
			return new Dali2DeviceJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
			{
				ProjectSa = ProjectSa.Value,
				Device = Device.Record
			};
		}
	}

	// The DALI-2 options' keys are chosen: no file names them.
	public class Dali2DeviceJson : JSonParameter
	{
		public Dali2DeviceJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
		{
		}

		[JsonProperty("psa")]
		public int ProjectSa { get; set; }

		[JsonProperty("dev")]
		public RecordDevice Device { get; set; }
	}

	/// <summary>
	/// Option of a DALI-2 control gear under a gateway: the short address the project gives it.
	/// </summary>
	public class Dali2Gear : ModuleOptionBase
	{
		public const string AssetProjectSa = "ProjectSa";

		public AssetInt ProjectSa => GetManagedAsset(AssetProjectSa) as AssetInt;

		public Dali2Gear(int id, int ownerId) : base(id, ownerId, "GwDali2Gear")
		{
			AddManagedAsset(new AssetInt(AssetProjectSa, true, false, 0, 63, -1, FormatEnum.KeepRange));
		}

		protected override JSonParameter OnGetSerializedParameter()
		{
			return new Dali2GearJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value) { ProjectSa = ProjectSa.Value };
		}
	}

	public class Dali2GearJson : JSonParameter
	{
		public Dali2GearJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
		{
		}

		[JsonProperty("psa")]
		public int ProjectSa { get; set; }
	}
}
