/*
 * Holds string constants that name element properties, each value equal to its identifier. The
 * constants are grouped by the kind of element they describe: output, input, primary, entity,
 * location, element and signal properties, networks and notes.
 */
namespace FENTATIA.Model
{
	public class PropertyNames
	{
		public const string UId = "UId";
		public const string Name = "Name";
		public const string SecondaryUId = "SecondaryUId";
		public const string Family = "Family";
		public const string CurrentLinksMap = "CurrentLinksMap";
		public const string CurrentLocationId = "CurrentLocationId";
		public const string PartNumber = "PartNumber";

		#region Output Properties

		public const string OutputCoils = "OutputCoils";

		#endregion

		#region Input Properties

		public const string HoldingRegister = "HoldingRegister";
		public const string InputRegister = "InputRegister";
		public const string InputBit = "InputBit";

		#endregion

		#region Primary Properties

		public const string BusLoad = "BusLoad";

		#endregion

		#region Entity Properties

		public const string Address = "Address";
		public const string FormattedSin = "FormattedSin";
		public const string Revision = "Revision";
		public const string ModuleTypeFamily = "ModuleTypeFamily";
		public const string ModuleTypeSubFamily = "ModuleTypeSubFamily";
		public const string NetFamily = "NetFamily";
		public const string CurrentFwRev = "CurrentFwRev";
		public const string Mode = "Mode";
		public const string EEPromTable = "EEPromTable";

		#endregion

		#region Location Properties

		public const string IsRoot = "IsRoot";
		public const string IsLeaf = "IsLeaf";
		public const string ParentLocationId = "ParentLocationId";
		public const string FormattedLeafs = "FormattedLeafs";

		#endregion

		#region Element Properties

		public const string Visibility = "Visibility";
		public const string ProviderId = "ProviderId";
		public const string UsedTimes = "UsedTimes";

		#endregion

		#region Signal Properties

		public const string Direction = "Direction";
		public const string FormattedCurrentWorkModeOptions = "FormattedCurrentWorkModeOptions";
		public const string FormattedAnalogInfo = "FormattedAnalogInfo";
		public const string MeasureUnit = "MeasureUnit";
		public const string OrdinalCounter = "OrdinalCounter";
		public const string CurrentWorkMode = "CurrentWorkMode";
		public const string FormattedReleatedSignals = "FormattedReleatedSignals";
		public const string RelatedParentSignalId = "RelatedParentSignalId";
		public const string DuplineChannel = "DuplineChannel";
		public const string BacnetInstanceNumber = "BacnetInstanceNumber";
		public const string BacnetObjectIdentifier = "BacnetObjectIdentifier";
		public const string BacnetVisibility = "BacnetVisibility";
		public const string BacnetObjectType = "BacnetObjectType";

		#endregion

		public const string FormattedNetworks = "FormattedNetworks";

		#region Notes

		public const string UserNotes = "UserNotes";
		public const string DeveloperNotes = "DeveloperNotes";

		#endregion
	}
}
