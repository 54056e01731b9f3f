/*
 * Describes a wired master generator module for the SimpleDupline network family. Its hooks set
 * identity and Wired mode, build properties from the SH2DUG24 object type with the SinSimple
 * template, and create one status signal.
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
	internal class PNSH2DUG24 : BaseNet
	{
		public static PNSH2DUG24 GetInstance(int? restoreId, bool? temp)
		{
			return new PNSH2DUG24(restoreId, temp);
		}

		public PNSH2DUG24(int? restoredUid, bool? temp)
			: base(restoredUid, temp)
		{
		}

		protected override void OnInitModule()
		{
			base.PartNumber = "SH2DUG24";
			base.Family = ElementFamilies.Module__MasterGenerator;
			base.NetFamily = NetworkFamilies.SimpleDupline;
			base.Mode = SubMasterModes.Wired;
		}

		protected override void OnInitProperties()
		{
			// Uses the StatusSmartSubmaster status name, the same one the Smart Dupline generators
			// use, even though its network family is SimpleDupline.
			ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SH2DUG24, "StatusSmartSubmaster", "SinSimple", null, null);
		}

		protected override void OnInitGroupAndSignals(bool? temp)
		{
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SH2DUG24Status, null, null, 1, null);
		}
	}
}
