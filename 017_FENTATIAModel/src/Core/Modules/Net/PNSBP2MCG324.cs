/*
 * Describes a wired Smart Dupline master generator module. OnInitModule sets its part number,
 * family, network family and Wired mode. OnInitProperties builds its properties from the
 * SBP2MCG324 object type, and OnInitGroupAndSignals creates its single status signal.
 */
using static FENTATIA.Common.Used;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.OptionModels.Signals;

namespace FENTATIA.Model.Core.Modules.Net
{
	internal class PNSBP2MCG324 : BaseNet
	{
		public static PNSBP2MCG324 GetInstance(int? restoreId, bool? temp)
		{
			return new PNSBP2MCG324(restoreId, temp);
		}

		public PNSBP2MCG324(int? restoredUid, bool? temp)
			: base(restoredUid, temp)
		{
		}

		protected override void OnInitModule()
		{
			base.PartNumber = "SBP2MCG324";
			base.Family = ElementFamilies.Module__MasterGenerator;
			base.NetFamily = NetworkFamilies.SmartDupline;
			base.Mode = SubMasterModes.Wired;
		}

		protected override void OnInitProperties()
		{
			// Uses the same SmartMcg template name as SH2MCG24, so only the object type passed
			// here tells the two apart.
			ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBP2MCG324, "StatusSmartSubmaster", "SmartMcg", null, null);
		}

		protected override void OnInitGroupAndSignals(bool? temp)
		{
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBP2MCG324Status, null, null, 1, null);
		}
	}
}
