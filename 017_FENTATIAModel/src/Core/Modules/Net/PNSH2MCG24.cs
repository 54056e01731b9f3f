/*
 * Describes a wired Smart Dupline master generator module. Its hooks set part number, family,
 * network family and Wired mode, build properties from the SH2MCG24 object type, and create one
 * status signal of the matching status type.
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
	internal class PNSH2MCG24 : BaseNet
	{
		public static PNSH2MCG24 GetInstance(int? restoreId, bool? temp)
		{
			return new PNSH2MCG24(restoreId, temp);
		}

		public PNSH2MCG24(int? restoredUid, bool? temp)
			: base(restoredUid, temp)
		{
		}

		protected override void OnInitModule()
		{
			base.PartNumber = "SH2MCG24";
			base.Family = ElementFamilies.Module__MasterGenerator;
			base.NetFamily = NetworkFamilies.SmartDupline;
			base.Mode = SubMasterModes.Wired;
		}

		protected override void OnInitProperties()
		{
			// Shares the SmartMcg template and the StatusSmartSubmaster name with SBP2MCG324. Only
			// the object type passed here distinguishes the two.
			ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SH2MCG24, "StatusSmartSubmaster", "SmartMcg", null, null);
		}

		protected override void OnInitGroupAndSignals(bool? temp)
		{
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SH2MCG24Status, null, null, 1, null);
		}
	}
}
