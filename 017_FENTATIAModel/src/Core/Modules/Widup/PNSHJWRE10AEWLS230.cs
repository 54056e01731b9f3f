/*
 * Models a WiDupline wireless relay module built on BaseWidup instead of BaseSmart. It sets part
 * number and families, attaches WidupRelay properties, and creates status and relay-output
 * signals. It then builds a Load group and hangs seven metering signals on it, followed by two
 * push-button inputs. It overrides no consumption or bus voltage hook.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.Model.Core.Modules.Widup;

internal class PNSHJWRE10AEWLS230 : BaseWidup
{
	/// <summary>
	/// Returns a new object on every call and keeps no cache.
	/// </summary>
	public static PNSHJWRE10AEWLS230 GetInstance(int? id, bool? temp)
	{
		return new PNSHJWRE10AEWLS230(id, temp);
	}

	public PNSHJWRE10AEWLS230(int? id, bool? temp) : base(id, temp)
	{
	}
	
	protected override void OnInitModule()
	{
		PartNumber = "SHJWRE10AEWLS230";
		Family = ElementFamilies.Module__Wireless;
		NetFamily = NetworkFamilies.WiDupline;
	}

	protected override void OnInitProperties()
	{
		// Uses StatusWidupDevice, whereas the Smart modules pass StatusSmartDevice.
		ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHJWRE10AEWLS230, "StatusWidupDevice", "WidupRelay");
	}

	protected override void OnInitGroupAndSignals(bool? temp)
	{
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWRE10AEWLS230Status);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWRE10AEWLS230DigOutReleDef);
		// Creates the Load group of type GroupType.Load on this module. The metering signals below
		// attach to it through iGrp.
		var grpLoad = ModuleHelper.CreateGroupProperty(this, this, temp, ObjectTypes.ObjEnum.GroupLoad, "Load", 0, 1, GroupType.Load);
		// If no group is returned, the metering signals and both push-button inputs are skipped.
		// Status and relay output are created either way.
		if (grpLoad != null)
		{
			// The seven grouped signals, one per object type, run from DctkWhl1Def through
			// DctPFl1Def.
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWRE10AEWLS230DctkWhl1Def, iGrp: grpLoad);
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWRE10AEWLS230DctkWl1Def, iGrp: grpLoad);
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWRE10AEWLS230DctkVAl1Def, iGrp: grpLoad);
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWRE10AEWLS230Dctkvarl1Def, iGrp: grpLoad);
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWRE10AEWLS230DctVl1nDef, iGrp: grpLoad);
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWRE10AEWLS230DctAl1Def, iGrp: grpLoad);
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWRE10AEWLS230DctPFl1Def, iGrp: grpLoad);
			// The push-button inputs sit inside the null check but pass no iGrp, so they are
			// created only when the group exists, yet are not placed in it.
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWRE10AEWLS230PushButtonIn1, "StdPush");
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWRE10AEWLS230PushButtonIn2, "StdPush");
		}
	}
}
