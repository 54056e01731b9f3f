/*
 * Defines an RS485 Modbus RTU master generator module on COM2, built the same way as the COM1
 * variant but using the B object types. When the software-development flag is set in the module's
 * used status, its status signal is additionally flagged for smart-feature diagnostics.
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
	internal class PNRS485COM2MASTER : BaseNet
	{
		public static PNRS485COM2MASTER GetInstance(int? restoreId, bool? temp)
		{
			return new PNRS485COM2MASTER(restoreId, temp);
		}

		public PNRS485COM2MASTER(int? restoredUid, bool? temp)
			: base(restoredUid, temp)
		{
		}

		protected override void OnInitModule()
		{
			base.PartNumber = "RS485COM2SLAVE";
			base.Family = ElementFamilies.Module__MasterGenerator;
			base.NetFamily = NetworkFamilies.ModbusRTU;
			base.Mode = SubMasterModes.ModbusCom2MasterRTU;
		}

		protected override void OnInitProperties()
		{
			ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.DCTMASTERRS485B, "StatusDctBus", "DctBus", null, null);
		}

		protected override void OnInitGroupAndSignals(bool? temp)
		{
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.DCTMASTERRS485BStatus, null, null, 1, null);
		}

		protected override void OnSetUsedForDiagnosticSignals()
		{
			// HasFlag tests only this bit, so any other bits set in the used status make no
			// difference.
			if (GetUsedStatus().HasFlag(UsedEnum.UsedForSwDevelopment))
			{
				// The status signal is found by object type, not by dictionary key. If no such
				// signal exists, the default pair gives a null Value.
				ISignal signal = base.SignalList.FirstOrDefault((KeyValuePair<string, ISignal> o) => o.Value.ObjectType == ObjectTypes.ObjEnum.DCTMASTERRS485BStatus).Value;
				ElementHelper.UpdateUsedFlag(signal, UsedEnum.OptSmartFeatureDiagnostic, true);
			}
		}
	}
}
