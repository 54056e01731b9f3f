/*
 * Defines an RS485 Modbus RTU master generator module on COM1. Its init hooks set the part number,
 * family, network family and COM1 master mode, build properties from the DCTMASTERRS485A object
 * type, and create one status signal. When the module's used status carries the
 * software-development flag, that status signal is also flagged for smart-feature diagnostics.
 */
using System.Collections.Generic;
using System.Linq;
using static FENTATIA.Common.Used;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Signals;

namespace FENTATIA.Model.Core.Modules.Net
{
	internal class PNRS485COM1MASTER : BaseNet
	{
		public static PNRS485COM1MASTER GetInstance(int? restoreId, bool? temp)
		{
			return new PNRS485COM1MASTER(restoreId, temp);
		}

		public PNRS485COM1MASTER(int? restoredUid, bool? temp)
			: base(restoredUid, temp)
		{
		}

		protected override void OnInitModule()
		{
			base.PartNumber = "RS485COM1SLAVE";
			base.Family = ElementFamilies.Module__MasterGenerator;
			base.NetFamily = NetworkFamilies.ModbusRTU;
			base.Mode = SubMasterModes.ModbusCom1MasterRTU;
		}

		protected override void OnInitProperties()
		{
			ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.DCTMASTERRS485A, "StatusDctBus", "DctBus", null, null);
		}

		protected override void OnInitGroupAndSignals(bool? temp)
		{
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.DCTMASTERRS485AStatus, null, null, 1, null);
		}

		protected override void OnSetUsedForDiagnosticSignals()
		{
			// HasFlag tests only this bit, so any other bits set in the used status make no
			// difference.
			if (GetUsedStatus().HasFlag(UsedEnum.UsedForSwDevelopment))
			{
				// The status signal is found by object type, not by dictionary key. If no such
				// signal exists, the default pair gives a null Value.
				ISignal signal = base.SignalList.FirstOrDefault((KeyValuePair<string, ISignal> o) => o.Value.ObjectType == ObjectTypes.ObjEnum.DCTMASTERRS485AStatus).Value;
				ElementHelper.UpdateUsedFlag(signal, UsedEnum.OptSmartFeatureDiagnostic, true);
			}
		}
	}
}
