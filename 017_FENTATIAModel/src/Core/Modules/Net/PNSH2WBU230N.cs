/*
 * Describes a wireless master generator module for the WiDupline network family. Its hooks set
 * identity and Wireless mode, build properties from the SH2WBU230N object type with the
 * WidupSubmaster template, and create one status signal.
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
	internal class PNSH2WBU230N : BaseNet
	{
		public static PNSH2WBU230N GetInstance(int? restoreId, bool? temp)
		{
			return new PNSH2WBU230N(restoreId, temp);
		}

		public PNSH2WBU230N(int? restoredUid, bool? temp)
			: base(restoredUid, temp)
		{
		}

		protected override void OnInitModule()
		{
			base.PartNumber = "SH2WBU230N";
			base.Family = ElementFamilies.Module__MasterGenerator;
			base.NetFamily = NetworkFamilies.WiDupline;
			// Unlike the wired Dupline generators, this module uses Wireless mode, matching its
			// WiDupline network family.
			base.Mode = SubMasterModes.Wireless;
		}

		protected override void OnInitProperties()
		{
			ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SH2WBU230N, "StatusWidupSubmaster", "WidupSubmaster", null, null);
		}

		protected override void OnInitGroupAndSignals(bool? temp)
		{
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SH2WBU230NStatus, null, null, 1, null);
		}
	}
}
